using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using server;
using win8startmenu;
using Xunit;
using Settings = win8startmenu.Properties.Settings;

namespace tests
{
    /// <summary>Starts the program through its own Main, against the server stand-in on loopback.</summary>
    public class App
    {
        public static Form1 host;

        public Server server = new Server(2016);

        public Form FirstGreeting;

        /// <summary>
        /// Mono runs a URL given to Process.Start as a program found on PATH: these scripts stand
        /// in for the browser and write down each link they are opened with.
        /// </summary>
        static readonly string Browser = Path.Combine(Path.GetTempPath(), "win8startmenu-browser");

        public string Opened => File.Exists(Browser + "/opened") ? File.ReadAllText(Browser + "/opened") : "";

        public App()
        {
            foreach (string link in new[] { "http:/localhost/win8startmenu/2017", "http:/www.vendor-site.example/col.jsp?id=111" })
            {
                string script = Path.Combine(Browser, link);
                Directory.CreateDirectory(Path.GetDirectoryName(script));
                File.WriteAllText(script, "#!/bin/sh\necho \"$0\" >> " + Browser + "/opened\n");
                Process.Start("chmod", "+x " + script).WaitForExit();
            }
            File.Delete(Browser + "/opened");
            Environment.SetEnvironmentVariable("PATH", Browser + ":" + Environment.GetEnvironmentVariable("PATH"));
            Settings.Default.firsttime = true;
            server.Start();
            FirstGreeting = Start();
            // Form1 turns this check off; on, a control changed off the UI thread fails its test.
            Control.CheckForIllegalCrossThreadCalls = true;
        }

        /// <summary>Runs Program.Main on a UI thread; closes the greeting it shows and returns it.</summary>
        public static Form Start()
        {
            Settings.Default["server"] = "127.0.0.1";
            Thread ui = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Until(() => (host = Application.OpenForms.OfType<Form1>().First()).IsHandleCreated);
            Form greeting = Wait(f => f is win8startmenu.Message);
            Click(Find<Button>(greeting, "button1"));
            return greeting;
        }

        public static void Until(Func<bool> done)
        {
            for (int i = 0; i < 200; i++)
            {
                try { if (done()) return; } catch (Exception) { }
                Thread.Sleep(50);
            }
            Assert.True(done());
        }

        public static T UI<T>(Func<T> f) => (T)host.Invoke(f);

        public static void UI(Action a) => host.Invoke(a);

        public static Form Wait(Func<Form, bool> match)
        {
            Form found = null;
            Until(() => (found = UI(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f)))) != null);
            return found;
        }

        /// <summary>Calls a protected or private method on the UI thread, as its event would.</summary>
        public static object Call(object o, string method, params object[] args) =>
            UI(() => o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args));

        public static void Click(Control c) => Call(c, "OnClick", EventArgs.Empty);

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>Waits for a MessageBox, closes it and returns its text.</summary>
        public static string MessageBoxText()
        {
            Form box = Wait(f => f.GetType().Name == "MessageBoxForm");
            UI(box.Close);
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }
    }
}
