/*
 * Keeps a small borderless, topmost button window at the bottom-left of the screen and runs the
 * client's link to a server. Clicking the picture slides Form2 up or down on a worker thread. A
 * static TCP socket carries "&&"-separated text messages: rec reads replies on its own thread and
 * passes each one to the UI thread, where it updates Form2, Account_form or opens a dialog. When a
 * read fails, rec closes the socket and starts recon, which reconnects and starts a new rec, so
 * only one receive loop runs at a time. Timers resend the update request and refresh the points
 * over sendmsg.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.Timers;
using System.Text;
using System.Drawing;



namespace win8startmenu
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// A System.Timers.Timer, so Elapsed runs on a thread-pool thread, not the UI thread; it
        /// stays idle until GetPoint starts it.
        /// </summary>
        private static System.Timers.Timer Client_timer = new System.Timers.Timer();//积分检测计时器
        /// <summary>
        /// Shared by sendmsg, rec and recon; recon assigns a new Socket on every attempt, so
        /// sendmsg always writes to whichever socket was assigned last.
        /// </summary>
        private static Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        public static Thread thnet;
        public static Thread thS;
        /// <summary>
        /// True from the click that raises the menu until the click that lowers it; it is flipped
        /// before the animation thread starts.
        /// </summary>
        public static bool show = false;
        public int point = 0;
        public bool move = false;
        Form2 frm2 = new Form2();
        welcome2 wel2 = new welcome2();

        public Form1()
        {
            InitializeComponent();
            // Turns off the WinForms check that throws when a control is used from a thread other
            // than its creator; rec, recon and the menu threads all run off the UI thread.
            Control.CheckForIllegalCrossThreadCalls = false;
         }
        public static account acc = new account();
        private void Form1_Load(object sender, EventArgs e)
        {
            
            
            this.Left = 0;
            // 47 is pictureBox1's height, so the window sits flush on the working-area bottom: a
            // 1040-pixel working area gives Top 993.
            this.Top = SystemInformation.WorkingArea.Height - 47;
            this.Width = pictureBox1.Width;
            this.Height = pictureBox1.Height;

            //初始化套接字
            IPEndPoint iep;//IP地址端口号建立端点
            // The server setting must be a literal IP address; IPAddress.Parse runs before the
            // try, so any other text throws out of Load.
            iep = new IPEndPoint(IPAddress.Parse(Properties.Settings.Default.server), 56213);
            try{
            
                socket.Connect(iep);
                thnet = new Thread(rec);
                thnet.Start();
                // Sent only after rec is running, so the reply is read.
                sendmsg("mpupdate&&2016&&");
            }
            catch{
            // A failed first connect is handed to recon on its own thread so Load can go on to the
            // welcome dialog.
            Thread recontact = new Thread(recon);//新开线程用于连接
            recontact.Start(iep);
            }
            // The flag is saved right after the first welcome, so every later start shows wel2
            // instead.
            if(Properties.Settings.Default.firsttime){          
            welcome wel = new welcome();
            wel.ShowDialog();
            Properties.Settings.Default.firsttime = false;
            Properties.Settings.Default.Save();
            }
            else{
            wel2.ShowDialog();
            }
          
        }
        /// <summary>
        /// 重新连接服务器
        /// </summary>
        /// <param name="_iep">远程地址(端点)</param>
        private void recon(object _iep)
        {
            EndPoint iep = _iep as EndPoint;

            while (true)
            {
                try
                {
                    // A closed Socket cannot connect again, so each attempt builds a fresh one.
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    socket.Connect(iep);//socket指定远程地址
                    thnet = new Thread(rec);//执行rec方法的进程
                    thnet.Start();       //线程开始
                    sendmsg("mpupdate&&2016&&");
                    break;
                }
                catch
                {
                    socket.Close();
                    Console.WriteLine("重新连接中");

                    // Attempts repeat at once with no pause until one connects.
                    continue;
                }
            }
        }

        private void rec()//用于接收消息
        {
            while (true)
            {
                try
                {
                    byte[] data = new byte[8192];
                    // Receive blocks until data arrives; each chunk it returns is parsed as one
                    // message, and 0 bytes means the server closed the link.
                    int len = socket.Receive(data);
                    if (len == 0) { throw new SocketException(); }//服务器断开连接
                    string ts = Encoding.UTF8.GetString(data, 0, len);
                    // For a password reply only the command word is printed, so the value after it
                    // stays off the console.
                    Console.WriteLine(ts.StartsWith("sflcpwd") ? "sflcpwd" : ts);
                    // "rpt&&120&&" splits into "rpt", "120" and "", so msgs[0] is the command and
                    // the fields follow.
                    string[] msgs = Regex.Split(ts, "&&");
                    // BeginInvoke queues the handlers on the UI thread without waiting, so a modal
                    // dialog does not halt the receive loop; each handler has its own try, so a
                    // missing field stops only that handler.
                    this.BeginInvoke((MethodInvoker)delegate//界面只在界面线程中更改，对话框不阻塞接收
                    {
                    //版本更新信息传回
                    try
                    {
                        // The update check reads the second field, not the first.
                        if (msgs[1] == "update")
                        {
                            MessageBox.Show("发现有新版本，我们强烈建议更新以获得更好的体验！", "美屏");
                            Uri updateUri;
                            // The link in the third field is opened only if it is an absolute http
                            // or https address.
                            if (Uri.TryCreate(msgs[2], UriKind.Absolute, out updateUri)
                                && (updateUri.Scheme == Uri.UriSchemeHttp || updateUri.Scheme == Uri.UriSchemeHttps))
                            {
                                System.Diagnostics.Process.Start(msgs[2]);
                            }
                        }
                    }
                    catch
                    {

                    }
                    
                    try
                    {
                        if (msgs[0] == "OK")
                        {
                            Form2.form2.skinButton1.Hide();
                            Form2.form2.skinButton2.Hide();
                            Form2.form2.Linklabel1.Text = acc.online();
                            refreshpoint();
                        }
                    }
                    catch { }
                    try
                    {
                        if (msgs[0] == "fail")
                        { MessageBox.Show("登录失败了"); }
                    }
                    catch { }
                    try
                    {
                        if (msgs[0] == "exist")
                        {
                            MessageBox.Show("相同的用户名已经注册了，请换一个尝试！");
                        }
                    }
                    catch { }
                    try
                    {
                        //管理员推送消息收取
                        if (msgs[0] == "message")
                        {
                            // Needs three fields after the command; with fewer the index throws
                            // and no dialog appears.
                            Message adm_msg = new Message(msgs[1],msgs[2],msgs[3]);
                            adm_msg.ShowDialog();
                        }
                    }
                    catch { }
                    //积分返回值
                    try
                    {
                        if (msgs[0] == "rpt")
                        {
                            Form2.form2.label2.Text = "积分：" + msgs[1];
                        }
                    }
                    catch { }
                    try
                    {
                        if (msgs[0] == "stOK") { acc.accsetup.Close(); }
                    }
                    catch { }
                    //排序返回
                    try
                    {
                        if (msgs[0] == "sortover")
                        {
                            
                            // "a%%T%%b%%T%%c%%D%%d%%T%%e%%T%%f" gives two rows, numbered 1 and 2,
                            // each with three columns; a row with fewer than three parts ends the
                            // loop, keeping the rows already added.
                            string[] singlesort = Regex.Split(msgs[1], "%%D%%");
                            int i = 1;
                            foreach (string sg in singlesort)
                            {
                                // This runs inside the UI delegate, so each row holds the UI
                                // thread for 100 ms.
                                Thread.Sleep(100);
                                string[] infor = Regex.Split(sg, "%%T%%");
                                ListViewItem lsitem = new ListViewItem();
                                lsitem.Text = i.ToString();
                                ListViewItem.ListViewSubItem SS = new ListViewItem.ListViewSubItem();
                                SS.Text = infor[0];
                                lsitem.SubItems.Add(SS);
                                ListViewItem.ListViewSubItem SS2 = new ListViewItem.ListViewSubItem();
                                SS2.Text = infor[1];
                                lsitem.SubItems.Add(SS2);
                                ListViewItem.ListViewSubItem SS3 = new ListViewItem.ListViewSubItem();
                                SS3.Text = infor[2];
                                lsitem.SubItems.Add(SS3);
                                Account_form.account_form.skinListView1.Items.Add(lsitem);
                                i++;
                                Account_form.account_form.skinProgressBar1.PerformStep();
                            }
                        }
                    }
                    catch { }
                    //个人情况
                    try
                    {
                        // The labels are appended to with +=, so any text they already hold stays
                        // in front of the values.
                        if (msgs[0] == "yoursort")//返回自己的"排名","用户名","积分"
                        {
                            Account_form.account_form.skinProgressBar1.Value = 95;
                            Account_form.account_form.label_sort.Text += ("第"+msgs[1]+"名");
                            Account_form.account_form.label_name.Text += acc.accountname;
                            Account_form.account_form.label_point.Text += msgs[2];
                            Account_form.account_form.skinTextBox1.Text += (msgs[3]);
                            Account_form.account_form.skinProgressBar1.Value = 100;
                            // Holds the full bar for half a second on the UI thread before hiding
                            // it and enabling the tabs.
                            Thread.Sleep(500);
                            Account_form.account_form.skinProgressBar1.Hide();
                            Account_form.account_form.skinTabControl1.Enabled = true;
                        }
                    }
                    catch { }
                    try
                    {
                        //密码更换结果
                        if (msgs[0] == "sflcpwd")
                        {
                            MessageBox.Show("密码更换成功。");
                            // The stored password is replaced only on the success reply.
                            acc.password = msgs[1];
                        }
                        if (msgs[0] == "undonepwd")
                        {
                            MessageBox.Show("密码更换失败,请确认旧密码正确。");
                        }
                    }
                    catch { }
                    try
                    {
                        //VIP状态
                        if (msgs[0] == "notVIP")
                        {
                            Process.Start("http://www.vendor-site.example/col.jsp?id=111");
                        }
                        //积分状态
                        if (msgs[0] == "notenough")
                        {
                            Notenough not_enough = new Notenough();
                            not_enough.ShowDialog();
                        }                   
                        //积分充足
                        if (msgs[0] == "enough")
                        {
                            string sendpoint = msgs[1];//此为返回的积分扣除数
                            Exchange ex = new Exchange(sendpoint);
                            ex.ShowDialog();
                        }
                    }
                    catch { }
                    });


                    
                }
                catch
                {
                    // Any failure, including the zero-byte close, ends up here: the socket is
                    // closed and a recon thread takes over.
                    socket.Close();
                    IPEndPoint ipep;//IP地址端口号建立端点
                    ipep = new IPEndPoint(IPAddress.Parse(Properties.Settings.Default.server), 56213);
                    Thread recontact = new Thread(recon);//新开线程用于连接
                    recontact.Start(ipep);
                    // Leaving the loop ends this thread; recon starts a new rec once it connects.
                    break;
                }
            }
        }
        
 

        /// <summary>
        /// Errors are swallowed, so a message sent while disconnected is dropped with no sign to
        /// the caller.
        /// </summary>
        public static void sendmsg(string msg)
        {
            try{
            byte[] buf = Encoding.UTF8.GetBytes(msg);
            socket.Send(buf);
            }catch{ }
        }
        private void pictureBox1_MouseLeave(object sender, EventArgs e)//图标变化事件
        {
            pictureBox1.Image = Properties.Resources.winb1;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)//图标变化事件
        {
            pictureBox1.Image = Properties.Resources.winb2;
        }

        /// <summary>
        /// The three images mark idle (winb1), hover (winb2) and pressed (winb3); MouseUp returns
        /// to hover since the cursor is still over the picture.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)//MouseDown事件
        {

            pictureBox1.Image = Properties.Resources.winb3;

        }



        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)//MouseUp事件
        {
            pictureBox1.Image = Properties.Resources.winb2;
        }

        private void pictureBox1_Click(object sender, EventArgs e)//弹出\隐藏界面更改
        {
            if (!show)
            {
                frm2.Show();
                frm2.Left = 0;
                // The menu starts just below the working area, out of sight.
                frm2.Top = SystemInformation.WorkingArea.Height;
                thS = new Thread(showmenu);
                thS.Start();
                show = true;
            }
            else
            {
                show = false;
                thS = new Thread(hidemenu); thS.Start();
            }

        }
        private void showmenu()//弹出界面
        {
     
            // The list starts fully off the left edge so it can slide in after the form has risen.
            this.Invoke((MethodInvoker)delegate { frm2.listView1.Left = -frm2.listView1.Width; });
            // Each Invoke lifts the form 2 pixels; with a 1040 working area and a 500-pixel menu,
            // Top steps from 1040 to 492 and then stops.
            while (frm2.Top >= SystemInformation.WorkingArea.Height - 47 - frm2.Height)
            { this.Invoke((MethodInvoker)delegate { frm2.Top -= 2; }); }
            // The list then slides right 2 pixels per step until its Left passes 13.
            while (frm2.listView1.Left <= 13)
            { this.Invoke((MethodInvoker)delegate { frm2.listView1.Left += 2; }); }

        }
        private void hidemenu()//隐藏界面
        {
          
            // Lowers the menu until its top edge is below Form1's bottom edge, then hides it.
            while (frm2.Top <= ((this.Top + this.Height)))
            { this.Invoke((MethodInvoker)delegate { frm2.Top += 2; }); }
            this.Invoke((MethodInvoker)delegate { frm2.Hide(); });
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Repeats the startup update request each timer1 tick, every 100000 ms.
            sendmsg("mpupdate&&2016&&");
        }

        private void pictureBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click toggles between following the cursor and staying put.
            move = !move;
            timer2.Enabled = move;

        }

        private void timer2_Tick(object sender, EventArgs e)//跟随鼠标
        {
        
            // Timer2 ticks every 10 ms and centers the window on the cursor.
            this.Top = Control.MousePosition.Y - this.Height / 2;
            this.Left = Control.MousePosition.X - this.Width / 2;
           
        }

        //积分检测
        public static void GetPoint()
        {
            // Only a stopped timer gets the interval, the handler and Start, so calls while it
            // runs add no extra handlers.
            if(Client_timer.Enabled == false)
            { //每隔30分钟检测一次
                Client_timer.Interval = 1800000;
                Client_timer.Elapsed += new ElapsedEventHandler(Client_timer_Elapsed);
                Client_timer.Start();
            }
        }
        private static void Client_timer_Elapsed(object sender, ElapsedEventArgs e)  
        {
            //检测积分，不返回
            sendmsg("score&&" + acc.GetNameAndPassword() + "&&");
        }
        /// <summary>
        /// The "rpt" reply sets label2 in rec.
        /// </summary>
        private void refreshpoint()
        {
            //刷新积分，返回
            sendmsg("rpt&&" + acc.GetNameAndPassword() + "&&");//打开界面后立刻刷新
        }

        /// <summary>
        /// 每分钟刷新积分
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            // Timer3 ticks every 60000 ms; nothing is sent until the account reports a login.
            if (acc.IfLogin == true)
            {
                refreshpoint();
            }
        }
    }
}
