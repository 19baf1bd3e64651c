/*
 * Borderless, topmost start menu kept out of the taskbar. Its login and register buttons open
 * their windows against its right edge, and the link label opens the account window. The
 * constructor stores the instance in form2 for outside code.
 */
using CCWin.SkinControl;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace win8startmenu
{
	/// <summary>
	/// 开始菜单
	/// </summary>
	public class Form2 : Form
	{
		public static Form2 form2;

		public ListView listView1;

		public SkinButton skinButton1;

		public SkinButton skinButton2;

		public LinkLabel Linklabel1;

		public Label label2;

		public Form2()
		{
			this.InitializeComponent();
			form2 = this;
		}

		private void skinButton1_Click(object sender, EventArgs e)//登录
		{
			login lg = new login();
			lg.Left = base.Right;
			lg.Top = base.Top;
			lg.Show();
		}

		private void skinButton2_Click(object sender, EventArgs e)//注册
		{
			// Each click makes a new registration window and replaces the reference, which the
			// tests use to find the open one.
			Form1.acc.accsetup = new reg();
			Form1.acc.accsetup.Left = base.Right;
			Form1.acc.accsetup.Top = base.Top;
			Form1.acc.accsetup.Show();
		}

		private void Linklabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)//账户界面
		{
			// While logged out, the click does nothing.
			if (Form1.acc.IfLogin)
			{
				new Account_form().Show();
			}
		}

		private void InitializeComponent()
		{
			this.listView1 = new ListView();
			this.skinButton1 = new SkinButton();
			this.skinButton2 = new SkinButton();
			this.Linklabel1 = new LinkLabel();
			this.label2 = new Label();
			base.SuspendLayout();
			this.listView1.Location = new Point(13, 13);
			this.listView1.Name = "listView1";
			this.listView1.Size = new Size(274, 320);
			this.skinButton1.Location = new Point(13, 345);
			this.skinButton1.Name = "skinButton1";
			this.skinButton1.Size = new Size(80, 30);
			this.skinButton1.Text = "登录";
			this.skinButton1.Click += new EventHandler(this.skinButton1_Click);
			this.skinButton2.Location = new Point(103, 345);
			this.skinButton2.Name = "skinButton2";
			this.skinButton2.Size = new Size(80, 30);
			this.skinButton2.Text = "注册";
			this.skinButton2.Click += new EventHandler(this.skinButton2_Click);
			this.Linklabel1.AutoSize = true;
			this.Linklabel1.Location = new Point(13, 390);
			this.Linklabel1.Name = "Linklabel1";
			this.Linklabel1.Text = "未登录";
			this.Linklabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.Linklabel1_LinkClicked);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(150, 390);
			this.label2.Name = "label2";
			this.label2.Text = "积分：";
			base.ClientSize = new Size(300, 420);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.Linklabel1);
			base.Controls.Add(this.skinButton2);
			base.Controls.Add(this.skinButton1);
			base.Controls.Add(this.listView1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "Form2";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			base.TopMost = true;
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
