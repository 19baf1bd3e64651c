/*
 * Account window with a ranking tab and a my-account tab. Loading it sends a "sort" request with
 * the stored name and password. The tab control starts disabled, and the tests treat it turning
 * enabled as the sign that the ranking has arrived. The buttons send password-change and exchange
 * requests in the same "&&" format.
 */
using CCWin;
using CCWin.SkinControl;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace win8startmenu
{
	/// <summary>
	/// 账户界面：排行榜、个人情况、修改密码、积分兑换
	/// </summary>
	public class Account_form : CCSkinMain
	{
		/// <summary>
		/// Set by each constructor, so it refers to the newest window; the tests spot a freshly
		/// opened window by this reference changing.
		/// </summary>
		public static Account_form account_form;

		public SkinTabControl skinTabControl1;

		public SkinListView skinListView1;

		public SkinProgressBar skinProgressBar1;

		public Label label_sort;

		public Label label_name;

		public Label label_point;

		public SkinTextBox skinTextBox1;

		private SkinTextBox skinTextBox2;

		private SkinTextBox skinTextBox3;

		private SkinButton skinButton1;

		private SkinButton skinButton2;

		private Label label1;

		private Label label2;

		private TabPage tabPage1;

		private TabPage tabPage2;

		public Account_form()
		{
			this.InitializeComponent();
			account_form = this;
		}

		private void Account_form_Load(object sender, EventArgs e)
		{
			//请求排行榜和个人情况
			Form1.sendmsg("sort&&" + Form1.acc.GetNameAndPassword() + "&&");
		}

		/// <summary>
		/// Both boxes must be filled; otherwise both turn red and nothing is sent.
		/// </summary>
		private void skinButton1_Click(object sender, EventArgs e)//修改密码
		{
			if (this.skinTextBox2.Text != string.Empty && this.skinTextBox3.Text != string.Empty)
			{
				// The old password comes from the box, not from Form1.acc; e.g. frank, pw, new
				// gives "chpwd&&frank&&pw&&new&&".
				Form1.sendmsg("chpwd&&" + Form1.acc.accountname + "&&" + this.skinTextBox2.Text + "&&" + this.skinTextBox3.Text + "&&");
				return;
			}
			this.skinTextBox2.BackColor = Color.Red;
			this.skinTextBox3.BackColor = Color.Red;
		}

		private void skinButton2_Click(object sender, EventArgs e)//积分兑换
		{
			Form1.sendmsg("exchange&&" + Form1.acc.GetNameAndPassword() + "&&");
		}

		private void InitializeComponent()
		{
			this.skinTabControl1 = new SkinTabControl();
			this.tabPage1 = new TabPage();
			this.tabPage2 = new TabPage();
			this.skinListView1 = new SkinListView();
			this.skinProgressBar1 = new SkinProgressBar();
			this.label_sort = new Label();
			this.label_name = new Label();
			this.label_point = new Label();
			this.label1 = new Label();
			this.label2 = new Label();
			this.skinTextBox1 = new SkinTextBox();
			this.skinTextBox2 = new SkinTextBox();
			this.skinTextBox3 = new SkinTextBox();
			this.skinButton1 = new SkinButton();
			this.skinButton2 = new SkinButton();
			base.SuspendLayout();
			this.skinProgressBar1.Location = new Point(12, 12);
			this.skinProgressBar1.Name = "skinProgressBar1";
			this.skinProgressBar1.Size = new Size(396, 10);
			this.skinTabControl1.Controls.Add(this.tabPage1);
			this.skinTabControl1.Controls.Add(this.tabPage2);
			this.skinTabControl1.Enabled = false;
			this.skinTabControl1.Location = new Point(12, 28);
			this.skinTabControl1.Name = "skinTabControl1";
			this.skinTabControl1.Size = new Size(396, 300);
			this.tabPage1.Controls.Add(this.skinListView1);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Text = "排行榜";
			this.skinListView1.Columns.Add("排名", 60);
			this.skinListView1.Columns.Add("用户名", 140);
			this.skinListView1.Columns.Add("积分", 90);
			this.skinListView1.Columns.Add("会员", 60);
			this.skinListView1.Dock = DockStyle.Fill;
			this.skinListView1.Name = "skinListView1";
			this.skinListView1.View = View.Details;
			this.tabPage2.Controls.Add(this.label_sort);
			this.tabPage2.Controls.Add(this.label_name);
			this.tabPage2.Controls.Add(this.label_point);
			this.tabPage2.Controls.Add(this.skinTextBox1);
			this.tabPage2.Controls.Add(this.label1);
			this.tabPage2.Controls.Add(this.skinTextBox2);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.skinTextBox3);
			this.tabPage2.Controls.Add(this.skinButton1);
			this.tabPage2.Controls.Add(this.skinButton2);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Text = "我的账户";
			this.label_sort.AutoSize = true;
			this.label_sort.Location = new Point(12, 12);
			this.label_sort.Name = "label_sort";
			this.label_sort.Text = "排名：";
			this.label_name.AutoSize = true;
			this.label_name.Location = new Point(12, 36);
			this.label_name.Name = "label_name";
			this.label_name.Text = "用户名：";
			this.label_point.AutoSize = true;
			this.label_point.Location = new Point(12, 60);
			this.label_point.Name = "label_point";
			this.label_point.Text = "积分：";
			this.skinTextBox1.Location = new Point(12, 84);
			this.skinTextBox1.Name = "skinTextBox1";
			this.skinTextBox1.ReadOnly = true;
			this.skinTextBox1.Size = new Size(200, 24);
			this.skinTextBox1.Text = "会员：";
			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 136);
			this.label1.Name = "label1";
			this.label1.Text = "旧密码";
			this.skinTextBox2.IsPasswordChat = '*';
			this.skinTextBox2.Location = new Point(70, 132);
			this.skinTextBox2.MaxLength = 9;
			this.skinTextBox2.Name = "skinTextBox2";
			this.skinTextBox2.Padding = new Padding(3);
			this.skinTextBox2.Size = new Size(142, 26);
			this.label2.AutoSize = true;
			this.label2.Location = new Point(12, 170);
			this.label2.Name = "label2";
			this.label2.Text = "新密码";
			this.skinTextBox3.IsPasswordChat = '*';
			this.skinTextBox3.Location = new Point(70, 166);
			this.skinTextBox3.MaxLength = 9;
			this.skinTextBox3.Name = "skinTextBox3";
			this.skinTextBox3.Padding = new Padding(3);
			this.skinTextBox3.Size = new Size(142, 26);
			this.skinButton1.Location = new Point(230, 150);
			this.skinButton1.Name = "skinButton1";
			this.skinButton1.Size = new Size(140, 30);
			this.skinButton1.Text = "修改密码";
			this.skinButton1.Click += new EventHandler(this.skinButton1_Click);
			this.skinButton2.Location = new Point(230, 210);
			this.skinButton2.Name = "skinButton2";
			this.skinButton2.Size = new Size(140, 30);
			this.skinButton2.Text = "积分兑换";
			this.skinButton2.Click += new EventHandler(this.skinButton2_Click);
			base.ClientSize = new Size(420, 340);
			base.Controls.Add(this.skinTabControl1);
			base.Controls.Add(this.skinProgressBar1);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.Name = "Account_form";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "我的账户";
			base.Load += new EventHandler(this.Account_form_Load);
			base.ResumeLayout(false);
		}
	}
}
