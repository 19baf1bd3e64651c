/*
 * Registration dialog: on load it fills the username box with a random number and a background
 * thread grows the form's height in steps, marshalling each change through Invoke. Submitting with
 * both boxes filled passes username and password to Form1.acc.reg; otherwise both boxes turn red.
 */
using CCWin;
using CCWin.SkinClass;
using CCWin.SkinControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace win8startmenu
{
	public class reg : CCSkinMain
	{
		private string pretxt;

		private IContainer components;

		private SkinButton skinButton1;

		private SkinTextBox skinTextBox1;

		private SkinTextBox skinTextBox2;

		private SkinLabel skinLabel1;

		private SkinLabel skinLabel2;

		private Label label1;

		/// <summary>
		/// Stays true until the first username TextChanged, which only clears it, so the random
		/// prefill does not hide the hint label.
		/// </summary>
		private bool load = true;

		public reg()
		{
			this.InitializeComponent();
		}

		private void reg_Load(object sender, EventArgs e)
		{
			base.Height = 0;
			System.Threading.Thread td = new System.Threading.Thread(new System.Threading.ThreadStart(this.open));
			td.Start();
			Random rd = new Random();
			// Next's upper bound is exclusive, so the default username runs from 1000 to 9999998,
			// at most seven digits, within MaxLength 9.
			this.skinTextBox1.Text = rd.Next(1000, 9999999).ToString();
		}

		private void open()
		{
			try
			{
				this.Invoke((MethodInvoker)delegate { base.Height = 0; });
				// From 0, adding 12 every 20 ms stops once height passes 159: fourteen steps end
				// at 168.
				while (base.Height <= 159)
				{
					System.Threading.Thread.Sleep(20);
					this.Invoke((MethodInvoker)delegate { base.Height += 12; });
				}
			}
			catch (InvalidOperationException)//窗口在展开时已关闭
			{
			}
		}

		private void skinButton1_Click(object sender, EventArgs e)
		{
			if (this.skinTextBox1.Text != string.Empty && this.skinTextBox2.Text != string.Empty)
			{
				Form1.acc.reg(this.skinTextBox1.Text, this.skinTextBox2.Text);
				return;
			}
			this.skinTextBox1.BackColor = Color.Red;
			this.skinTextBox2.BackColor = Color.Red;
		}

		private void skinTextBox1_textchange(object sender, EventArgs e)
		{
			if (!this.load)
			{
				this.label1.Hide();
				return;
			}
			this.load = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.skinButton1 = new SkinButton();
			this.skinTextBox1 = new SkinTextBox();
			this.skinTextBox2 = new SkinTextBox();
			this.skinLabel1 = new SkinLabel();
			this.skinLabel2 = new SkinLabel();
			this.label1 = new Label();
			base.SuspendLayout();
			this.skinButton1.BackColor = Color.Transparent;
			this.skinButton1.ControlState = ControlState.Normal;
			this.skinButton1.DownBack = null;
			this.skinButton1.Font = new Font("黑体", 15f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.skinButton1.IsDrawBorder = false;
			this.skinButton1.IsDrawGlass = false;
			this.skinButton1.Location = new Point(24, 116);
			this.skinButton1.MouseBack = null;
			this.skinButton1.Name = "skinButton1";
			this.skinButton1.NormlBack = null;
			this.skinButton1.Radius = 20;
			this.skinButton1.RoundStyle = RoundStyle.All;
			this.skinButton1.Size = new Size(236, 36);
			this.skinButton1.TabIndex = 0;
			this.skinButton1.Text = "注册";
			this.skinButton1.UseVisualStyleBackColor = false;
			this.skinButton1.Click += new EventHandler(this.skinButton1_Click);
			this.skinTextBox1.BackColor = Color.FromArgb(230, 230, 230);
			this.skinTextBox1.BackgroundImageLayout = ImageLayout.None;
			this.skinTextBox1.DownBack = null;
			this.skinTextBox1.Icon = null;
			this.skinTextBox1.IconIsButton = false;
			this.skinTextBox1.IconMouseState = ControlState.Normal;
			this.skinTextBox1.IsPasswordChat = '\0';
			this.skinTextBox1.IsSystemPasswordChar = false;
			this.skinTextBox1.Lines = new string[0];
			this.skinTextBox1.Location = new Point(84, 35);
			this.skinTextBox1.Margin = new System.Windows.Forms.Padding(0);
			this.skinTextBox1.MaxLength = 9;
			this.skinTextBox1.MinimumSize = new System.Drawing.Size(28, 28);
			this.skinTextBox1.MouseBack = null;
			this.skinTextBox1.MouseState = ControlState.Normal;
			this.skinTextBox1.Multiline = false;
			this.skinTextBox1.Name = "skinTextBox1";
			this.skinTextBox1.NormlBack = null;
			this.skinTextBox1.Padding = new System.Windows.Forms.Padding(5);
			this.skinTextBox1.ReadOnly = false;
			this.skinTextBox1.ScrollBars = ScrollBars.None;
			this.skinTextBox1.Size = new Size(176, 28);
			this.skinTextBox1.SkinTxt.BorderStyle = BorderStyle.None;
			this.skinTextBox1.SkinTxt.Dock = DockStyle.Fill;
			this.skinTextBox1.SkinTxt.Font = new Font("微软雅黑", 9.75f);
			this.skinTextBox1.SkinTxt.Location = new Point(5, 5);
			this.skinTextBox1.SkinTxt.MaxLength = 9;
			this.skinTextBox1.SkinTxt.Name = "BaseText";
			this.skinTextBox1.SkinTxt.Size = new Size(166, 18);
			this.skinTextBox1.SkinTxt.TabIndex = 0;
			this.skinTextBox1.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
			this.skinTextBox1.SkinTxt.WaterText = "";
			this.skinTextBox1.TabIndex = 1;
			this.skinTextBox1.TextAlign = HorizontalAlignment.Left;
			this.skinTextBox1.WaterColor = Color.FromArgb(127, 127, 127);
			this.skinTextBox1.WaterText = "";
			this.skinTextBox1.WordWrap = true;
			this.skinTextBox1.TextChanged += new EventHandler(this.skinTextBox1_textchange);
			this.skinTextBox2.BackColor = Color.FromArgb(230, 230, 230);
			this.skinTextBox2.DownBack = null;
			this.skinTextBox2.Icon = null;
			this.skinTextBox2.IconIsButton = false;
			this.skinTextBox2.IconMouseState = ControlState.Normal;
			this.skinTextBox2.IsPasswordChat = '*';
			this.skinTextBox2.IsSystemPasswordChar = false;
			this.skinTextBox2.Lines = new string[0];
			this.skinTextBox2.Location = new Point(84, 82);
			this.skinTextBox2.Margin = new System.Windows.Forms.Padding(0);
			this.skinTextBox2.MaxLength = 9;
			this.skinTextBox2.MinimumSize = new System.Drawing.Size(28, 28);
			this.skinTextBox2.MouseBack = null;
			this.skinTextBox2.MouseState = ControlState.Normal;
			this.skinTextBox2.Multiline = false;
			this.skinTextBox2.Name = "skinTextBox2";
			this.skinTextBox2.NormlBack = null;
			this.skinTextBox2.Padding = new System.Windows.Forms.Padding(5);
			this.skinTextBox2.ReadOnly = false;
			this.skinTextBox2.ScrollBars = ScrollBars.None;
			this.skinTextBox2.Size = new Size(176, 28);
			this.skinTextBox2.SkinTxt.BorderStyle = BorderStyle.None;
			this.skinTextBox2.SkinTxt.Dock = DockStyle.Fill;
			this.skinTextBox2.SkinTxt.Font = new Font("微软雅黑", 9.75f);
			this.skinTextBox2.SkinTxt.Location = new Point(5, 5);
			this.skinTextBox2.SkinTxt.MaxLength = 9;
			this.skinTextBox2.SkinTxt.Name = "BaseText";
			this.skinTextBox2.SkinTxt.PasswordChar = '*';
			this.skinTextBox2.SkinTxt.Size = new Size(166, 18);
			this.skinTextBox2.SkinTxt.TabIndex = 0;
			this.skinTextBox2.SkinTxt.WaterColor = Color.FromArgb(127, 127, 127);
			this.skinTextBox2.SkinTxt.WaterText = "";
			this.skinTextBox2.TabIndex = 2;
			this.skinTextBox2.TextAlign = HorizontalAlignment.Left;
			this.skinTextBox2.WaterColor = Color.FromArgb(127, 127, 127);
			this.skinTextBox2.WaterText = "";
			this.skinTextBox2.WordWrap = true;
			this.skinLabel1.AutoSize = true;
			this.skinLabel1.BackColor = Color.Transparent;
			this.skinLabel1.BorderColor = Color.White;
			this.skinLabel1.Font = new Font("黑体", 15f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.skinLabel1.Location = new Point(12, 39);
			this.skinLabel1.Name = "skinLabel1";
			this.skinLabel1.Size = new Size(69, 20);
			this.skinLabel1.TabIndex = 3;
			this.skinLabel1.Text = "用户名";
			this.skinLabel2.AutoSize = true;
			this.skinLabel2.BackColor = Color.Transparent;
			this.skinLabel2.BorderColor = Color.White;
			this.skinLabel2.Font = new Font("黑体", 15f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.skinLabel2.Location = new Point(12, 85);
			this.skinLabel2.Name = "skinLabel2";
			this.skinLabel2.Size = new Size(49, 20);
			this.skinLabel2.TabIndex = 4;
			this.skinLabel2.Text = "密码";
			this.label1.AutoSize = true;
			this.label1.Font = new Font("方正兰亭超细黑简体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
			this.label1.ForeColor = Color.FromArgb(180, 180, 180);
			this.label1.Location = new Point(82, 65);
			this.label1.Name = "label1";
			this.label1.Size = new Size(179, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "以上是随机的用户名,您可以更改";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(230, 230, 230);
			base.CanResize = false;
			base.ClientSize = new System.Drawing.Size(270, 172);
			base.CloseBoxSize = new System.Drawing.Size(32, 20);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.skinLabel2);
			base.Controls.Add(this.skinLabel1);
			base.Controls.Add(this.skinTextBox2);
			base.Controls.Add(this.skinTextBox1);
			base.Controls.Add(this.skinButton1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MaxSize = new System.Drawing.Size(32, 25);
			base.MinimizeBox = false;
			base.Mobile = MobileStyle.None;
			base.Name = "reg";
			base.ShowDrawIcon = false;
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Special = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "";
			base.Load += new EventHandler(this.reg_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
