/*
 * Login window. Both fields must be filled, or both turn red; otherwise it hands them to
 * Form1.acc.login and closes without waiting for a reply.
 */
using CCWin;
using CCWin.SkinControl;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace win8startmenu
{
	/// <summary>
	/// 登录窗口
	/// </summary>
	public class login : CCSkinMain
	{
		private SkinButton skinButton1;

		private SkinTextBox skinTextBox1;

		private SkinTextBox skinTextBox2;

		private SkinLabel skinLabel1;

		private SkinLabel skinLabel2;

		public login()
		{
			this.InitializeComponent();
		}

		private void skinButton1_Click(object sender, EventArgs e)
		{
			if (this.skinTextBox1.Text != string.Empty && this.skinTextBox2.Text != string.Empty)
			{
				// The window is gone before the server answers, so a failed login is reported by a
				// message box instead.
				Form1.acc.login(this.skinTextBox1.Text, this.skinTextBox2.Text);
				base.Close();
				return;
			}
			this.skinTextBox1.BackColor = Color.Red;
			this.skinTextBox2.BackColor = Color.Red;
		}

		private void InitializeComponent()
		{
			this.skinButton1 = new SkinButton();
			this.skinTextBox1 = new SkinTextBox();
			this.skinTextBox2 = new SkinTextBox();
			this.skinLabel1 = new SkinLabel();
			this.skinLabel2 = new SkinLabel();
			base.SuspendLayout();
			this.skinButton1.Font = new Font("黑体", 15f);
			this.skinButton1.Location = new Point(24, 116);
			this.skinButton1.Name = "skinButton1";
			this.skinButton1.Size = new Size(236, 36);
			this.skinButton1.Text = "登录";
			this.skinButton1.Click += new EventHandler(this.skinButton1_Click);
			this.skinTextBox1.Location = new Point(84, 35);
			this.skinTextBox1.MaxLength = 9;
			this.skinTextBox1.Name = "skinTextBox1";
			this.skinTextBox1.Padding = new Padding(5);
			this.skinTextBox1.Size = new Size(176, 28);
			this.skinTextBox1.SkinTxt.Dock = DockStyle.Fill;
			this.skinTextBox2.IsPasswordChat = '*';
			this.skinTextBox2.Location = new Point(84, 82);
			this.skinTextBox2.MaxLength = 9;
			this.skinTextBox2.Name = "skinTextBox2";
			this.skinTextBox2.Padding = new Padding(5);
			this.skinTextBox2.Size = new Size(176, 28);
			this.skinTextBox2.SkinTxt.Dock = DockStyle.Fill;
			this.skinLabel1.AutoSize = true;
			this.skinLabel1.Font = new Font("黑体", 15f);
			this.skinLabel1.Location = new Point(12, 39);
			this.skinLabel1.Name = "skinLabel1";
			this.skinLabel1.Text = "用户名";
			this.skinLabel2.AutoSize = true;
			this.skinLabel2.Font = new Font("黑体", 15f);
			this.skinLabel2.Location = new Point(12, 85);
			this.skinLabel2.Name = "skinLabel2";
			this.skinLabel2.Text = "密码";
			this.BackColor = Color.FromArgb(230, 230, 230);
			base.ClientSize = new Size(270, 172);
			base.Controls.Add(this.skinLabel2);
			base.Controls.Add(this.skinLabel1);
			base.Controls.Add(this.skinTextBox2);
			base.Controls.Add(this.skinTextBox1);
			base.Controls.Add(this.skinButton1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "login";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
