/*
 * xUnit tests that share one App fixture: a single running program and a loopback server whose
 * account table the tests fill directly. Every action goes through App's helpers, which call a
 * control's protected On methods on the UI thread, poll with Until, find visible forms with Wait
 * and read message boxes. Private fields such as timer2, socket and Client_timer are reached by
 * reflection. Since the program instance is shared, tests that move the window, change the server
 * or shorten a timer set them back before they end.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CCWin.SkinControl;
using server;
using win8startmenu;
using win8startmenu.Properties;
using Xunit;
using static tests.App;

namespace tests
{
    /// <summary>One test a job of the program, each started the way a user starts it.</summary>
    public class Jobs : IClassFixture<App>
    {
        /// <summary>
        /// The same fixture instance is handed to every test in this class.
        /// </summary>
        readonly App app;

        static Form2 Menu => Form2.form2;

        /// <summary>
        /// The program's button is the PictureBox named pictureBox1 on the host form.
        /// </summary>
        static PictureBox Button => Find<PictureBox>(host, "pictureBox1");

        public Jobs(App app)
        {
            this.app = app;
        }

        [Fact]
        public void Start_PutsTheButtonBottomLeftOnTop()
        {
            Assert.True(host.TopMost);
            // E.g. a working area 1040 high puts the button at (0, 993).
            Assert.Equal(new Point(0, SystemInformation.WorkingArea.Height - 47), host.Location);
        }

        [Fact]
        public void Button_ShowsItsImageForHoverAndPress()
        {
            // Tells the images apart by their top-left pixel alone.
            Func<Bitmap, bool> shows = b => UI(() => ((Bitmap)Button.Image).GetPixel(0, 0) == b.GetPixel(0, 0));
            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            Call(Button, "OnMouseEnter", EventArgs.Empty);
            Assert.True(shows(Resources.winb2));
            Call(Button, "OnMouseDown", press);
            Assert.True(shows(Resources.winb3));
            Call(Button, "OnMouseUp", press);
            Assert.True(shows(Resources.winb2));
            Call(Button, "OnMouseLeave", EventArgs.Empty);
            Assert.True(shows(Resources.winb1));
        }

        [Fact]
        public void Click_SlidesTheMenuUpThenDown()
        {
            Click(Button);
            // Waits until the menu shows and its list has moved right of its designed left edge of
            // 13.
            Until(() => Menu.Visible && Menu.listView1.Left > 13);
            // The whole menu must sit above the button's top edge.
            Assert.True(Menu.Top < SystemInformation.WorkingArea.Height - 47 - Menu.Height);
            Click(Button);
            Until(() => !Menu.Visible);
        }

        [Fact]
        public void DoubleClick_TogglesFollowingTheMouse()
        {
            System.Windows.Forms.Timer timer2 = (System.Windows.Forms.Timer)host.GetType().GetField("timer2", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host);
            // A click count of 2 stands for a double click.
            MouseEventArgs twice = new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0);
            Call(Button, "OnMouseDoubleClick", twice);
            Assert.True(host.move && timer2.Enabled);
            UI(() => Cursor.Position = new Point(400, 300));
            // Following centres the window on the cursor; e.g. a 50×47 window reaches (375, 277),
            // since 47 / 2 is 23 in integer division.
            Until(() => host.Location == new Point(400 - host.Width / 2, 300 - host.Height / 2));
            Call(Button, "OnMouseDoubleClick", twice);
            Assert.False(host.move || timer2.Enabled);
            // Puts the window back where the start test expects it.
            UI(() => host.Location = new Point(0, SystemInformation.WorkingArea.Height - 47));
        }

        [Fact]
        public void Greeting_WelcomesTheFirstStartAndWelcomesBackLaterOnes()
        {
            // The fixture set firsttime to true before starting, so the first greeting must be
            // welcome.
            Assert.IsType<welcome>(app.FirstGreeting);
            // Reads firsttime through a new Settings instance rather than the shared Default.
            Assert.False(new Settings().firsttime);
            // A second domain with the same setup runs Program.Main again with fresh statics, as a
            // later launch.
            AppDomain later = AppDomain.CreateDomain(AppDomain.CurrentDomain.FriendlyName, null, AppDomain.CurrentDomain.SetupInformation);
            later.DoCallBack(LaterStart);
            // Only the type name comes back, as a string stored in the domain's data.
            Assert.Equal(nameof(welcome2), later.GetData("greeting"));
        }

        static void LaterStart() => AppDomain.CurrentDomain.SetData("greeting", Start().GetType().Name);

        [Fact]
        public void Link_ReconnectsToARestartedServerAndReportsANewVersion()
        {
            // A server whose latest version is 2017 makes the program show the update message and
            // open the download link.
            Restart(2017);
            Assert.Equal("发现有新版本，我们强烈建议更新以获得更好的体验！", MessageBoxText());
            Until(() => app.Opened.Contains("http://localhost/win8startmenu/2017"));
            // Restores 2016 so that later reconnections report no update.
            Restart(2016);
        }

        /// <summary>
        /// Stops the server and, after the program has tried in vain for a while, starts a new one
        /// with the same accounts; waits until the program has linked to it.
        /// </summary>
        void Restart(int latest)
        {
            // A different Socket object in Form1's private static field shows that the program has
            // reconnected.
            Func<Socket> link = () => (Socket)typeof(Form1).GetField("socket", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Socket old = link();
            Server next = new Server(latest);
            // The same Account objects move over, so test data survives the restart.
            app.server.Accounts.ToList().ForEach(a => next.Accounts.Add(a.Key, a.Value));
            app.server.Stop();
            Thread.Sleep(200);
            (app.server = next).Start();
            // Waits for a new socket that is also connected.
            Until(() => link() != old && link().Connected);
        }

        [Fact]
        public void Register_CreatesANewNameAndRefusesATakenOne()
        {
            reg window = OpenReg();
            SkinTextBox name = Find<SkinTextBox>(window, "skinTextBox1"), password = Find<SkinTextBox>(window, "skinTextBox2");
            // The name box starts with text and label1 showing; typing a name must hide label1.
            Until(() => name.Text != "");
            Assert.True(Find<Label>(window, "label1").Visible);
            UI(() => name.Text = "bob");
            Assert.False(Find<Label>(window, "label1").Visible);
            Click(Find<SkinButton>(window, "skinButton1"));
            // With the password still empty, both boxes turn red.
            Assert.Equal(new[] { Color.Red, Color.Red }, new[] { name.BackColor, password.BackColor });
            UI(() => password.Text = "pw");
            Click(Find<SkinButton>(window, "skinButton1"));
            // A successful registration closes the window, and the server then holds bob with
            // password pw.
            Until(() => window.IsDisposed);
            Assert.Equal("pw", app.server.Accounts["bob"].Password);
            window = OpenReg();
            UI(() => Find<SkinTextBox>(window, "skinTextBox1").Text = "bob");
            UI(() => Find<SkinTextBox>(window, "skinTextBox2").Text = "other");
            Click(Find<SkinButton>(window, "skinButton1"));
            // Registering a taken name gives this message box.
            Assert.Equal("相同的用户名已经注册了，请换一个尝试！", MessageBoxText());
            UI(window.Close);
        }

        static reg OpenReg()
        {
            reg old = Form1.acc.accsetup;
            Click(Menu.skinButton2);
            // Waits for a new window, told apart from the last one by the changed accsetup
            // reference.
            Until(() => Form1.acc.accsetup != old && Form1.acc.accsetup.Visible && Form1.acc.accsetup.Height > 159);
            return Form1.acc.accsetup;
        }

        [Fact]
        public void LogIn_ShowsTheNameAndPointsAndFailsOnAWrongPassword()
        {
            app.server.Accounts["carol"] = new Account { Password = "pw" };
            login window = OpenLogin();
            Click(Find<SkinButton>(window, "skinButton1"));
            // With both boxes empty, the password box turns red.
            Assert.Equal(Color.Red, Find<SkinTextBox>(window, "skinTextBox2").BackColor);
            Fill(window, "carol", "bad");
            // A wrong password still closes the window; the failure arrives as a message box.
            Assert.Equal("登录失败了", MessageBoxText());
            Fill(OpenLogin(), "carol", "pw");
            Until(() => Menu.Linklabel1.Text == "carol" && Menu.label2.Text == "积分：0");
            UI(Menu.Show);
            // Once logged in, the menu hides its login and register buttons.
            Assert.False(Menu.skinButton1.Visible || Menu.skinButton2.Visible);
            UI(Menu.Hide);
        }

        static login OpenLogin()
        {
            Click(Menu.skinButton1);
            return (login)Wait(f => f is login);
        }

        static void Fill(login window, string name, string password)
        {
            UI(() => Find<SkinTextBox>(window, "skinTextBox1").Text = name);
            UI(() => Find<SkinTextBox>(window, "skinTextBox2").Text = password);
            Click(Find<SkinButton>(window, "skinButton1"));
            // The login window closes itself on any filled-in input, so this waits for disposal.
            Until(() => window.IsDisposed);
        }

        /// <summary>Logs in as the program does once the login window is filled in.</summary>
        void LogIn(string name, int points)
        {
            // Overwrites any account with this name, so repeated runs start from known points.
            app.server.Accounts[name] = new Account { Password = "pw", Points = points };
            Form1.acc.login(name, "pw");
            Until(() => Menu.Linklabel1.Text == name && Menu.label2.Text == "积分：" + points);
        }

        [Fact]
        public void Points_AreCreditedForTimeOnlineAndRefreshed()
        {
            LogIn("dave", 0);
            System.Timers.Timer credit = (System.Timers.Timer)typeof(Form1).GetField("Client_timer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The credit timer fires every 1800000 ms, which is 30 minutes.
            Assert.Equal(1800000, credit.Interval);
            // At 50 ms the program sends score requests quickly, and the server adds 10 points for
            // each.
            credit.Interval = 50;
            Until(() => app.server.Accounts["dave"].Points >= 10);
            credit.Interval = 1800000;
            // Pauses before the refresh so the refreshed points can be compared with the server.
            Thread.Sleep(200);
            // Calls the refresh handler directly instead of waiting for its timer.
            Call(host, "timer3_Tick", null, EventArgs.Empty);
            Until(() => Menu.label2.Text == "积分：" + app.server.Accounts["dave"].Points);
        }

        static Account_form OpenAccount()
        {
            Account_form old = Account_form.account_form;
            // Clicks the account link with no link object, as the event handler ignores it.
            Call(Menu.Linklabel1, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Until(() => Account_form.account_form != old && Account_form.account_form.skinTabControl1.Enabled);
            return Account_form.account_form;
        }

        [Fact]
        public void AccountWindow_RanksByPointsAndShowsOwnStanding()
        {
            // All other tests' accounts hold far fewer points, so Take(3) sees just these three.
            app.server.Accounts["erin1"] = new Account { Password = "x", Points = 1000 };
            app.server.Accounts["erin3"] = new Account { Password = "x", Points = 800 };
            LogIn("erin2", 900);
            Account_form window = OpenAccount();
            string[] rows = UI(() => window.skinListView1.Items.Cast<ListViewItem>().Take(3)
                .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray());
            Assert.Equal(new[] { "1 erin1 1000 否", "2 erin2 900 否", "3 erin3 800 否" }, rows);
            // Shows the logged-in user's own rank, name, points and membership.
            Assert.Equal("排名：第2名 用户名：erin2 积分：900 会员：否",
                string.Join(" ", window.label_sort.Text, window.label_name.Text, window.label_point.Text, window.skinTextBox1.Text));
            // The progress bar is hidden once the data has been shown.
            Assert.False(window.skinProgressBar1.Visible);
            UI(window.Close);
        }

        [Fact]
        public void AccountWindow_ChangesThePasswordOnlyWithTheOldOne()
        {
            LogIn("frank", 0);
            Account_form window = OpenAccount();
            SkinTextBox old = Find<SkinTextBox>(window, "skinTextBox2"), next = Find<SkinTextBox>(window, "skinTextBox3");
            Click(Find<SkinButton>(window, "skinButton1"));
            Assert.Equal(new[] { Color.Red, Color.Red }, new[] { old.BackColor, next.BackColor });
            UI(() => next.Text = "new");
            UI(() => old.Text = "bad");
            Click(Find<SkinButton>(window, "skinButton1"));
            // A wrong old password is refused by the server.
            Assert.Equal("密码更换失败,请确认旧密码正确。", MessageBoxText());
            UI(() => old.Text = "pw");
            Click(Find<SkinButton>(window, "skinButton1"));
            Assert.Equal("密码更换成功。", MessageBoxText());
            // After a successful change the program stores the new password for later requests.
            Until(() => Form1.acc.password == "new");
            app.server.Accounts["frank"].Points = 30;
            Call(host, "timer3_Tick", null, EventArgs.Empty);
            // The refresh still works after the change, which shows it sends the new password.
            Until(() => Menu.label2.Text == "积分：30");
            UI(window.Close);
        }

        [Fact]
        public void AccountWindow_ExchangesPointsOnlyForVIPsWithEnough()
        {
            LogIn("gina", 150);
            Account_form window = OpenAccount();
            Click(Find<SkinButton>(window, "skinButton2"));
            // Without VIP, exchanging opens a web page instead of spending points.
            Until(() => app.Opened.Contains("http://www.vendor-site.example/col.jsp?id=111"));
            app.server.MakeVIP("gina");
            Click(Find<SkinButton>(window, "skinButton2"));
            Form done = Wait(f => f is Exchange);
            // 150 − 100 leaves 50, and the success notice names the 100 points spent.
            Assert.Contains("100", Find<Label>(done, "label1").Text);
            Click(Find<Button>(done, "button1"));
            Assert.Equal(50, app.server.Accounts["gina"].Points);
            Click(Find<SkinButton>(window, "skinButton2"));
            // With 50 points, below the 100 needed, the program shows Notenough.
            Click(Find<Button>(Wait(f => f is Notenough), "button1"));
            UI(window.Close);
        }

        [Fact]
        public void PushedMessage_ShowsTitleTextAndSender()
        {
            // A pushed message carries title, text and sender as three fields.
            app.server.Broadcast("message&&标题&&内容&&管理员&&");
            Form message = Wait(f => f.GetType() == typeof(win8startmenu.Message));
            Assert.Equal("标题 内容 管理员", string.Join(" ", message.Text, Find<Label>(message, "label1").Text, Find<Label>(message, "label2").Text));
            app.server.Broadcast("message&&又一条&&内容&&管理员&&");
            // The second message gets its own window, found by its title.
            Click(Find<Button>(Wait(f => f.Text == "又一条"), "button1"));
            // The first message is still open and closes on its own button.
            Click(Find<Button>(message, "button1"));
            Until(() => !message.Visible);
        }
    }
}
