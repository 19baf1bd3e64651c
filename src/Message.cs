/*
 * Dialog that puts the title in its caption, the text in label1 and the sender in label2. Its
 * button closes it and, as the AcceptButton, also answers Enter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace win8startmenu
{
	/// <summary>
	/// 管理员推送的消息窗口(标题、内容、发送者)，其他提示窗口也由它显示
	/// </summary>
	public class Message : Form
	{
		private Label label1;

		private Label label2;

		private Button button1;

		public Message(string title, string text, string sender)
		{
			this.InitializeComponent();
			this.Text = title;
			this.label1.Text = text;
			this.label2.Text = sender;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.button1 = new Button();
			base.SuspendLayout();
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(260, 80);
			this.label2.Location = new Point(12, 96);
			this.label2.Name = "label2";
			this.label2.Size = new Size(260, 20);
			this.label2.TextAlign = ContentAlignment.MiddleRight;
			this.button1.Location = new Point(197, 124);
			this.button1.Name = "button1";
			this.button1.Text = "确定";
			this.button1.Click += new EventHandler(this.button1_Click);
			base.AcceptButton = this.button1;
			base.ClientSize = new Size(284, 159);
			base.Controls.Add(this.button1);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Message";
			base.StartPosition = FormStartPosition.CenterScreen;
			base.TopMost = true;
			base.ResumeLayout(false);
		}
	}
}
