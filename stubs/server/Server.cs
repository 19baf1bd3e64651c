// Stand-in for win8startmenu's server, which can't be had here: listens on 127.0.0.1:56213,
// keeps accounts (name, password, points, VIP) in memory and answers the program's protocol
// (fields joined by "&&", each message ends with "&&"). Every line typed on its console is sent
// as it is to every connected client. Start argument: the latest version (default 2016).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace server
{
	public class Account
	{
		public string Password;
		public int Points;
		public bool VIP;
	}

	public class Server
	{
		/// <summary>Fields that follow each command.</summary>
		static readonly Dictionary<string, int> Fields = new Dictionary<string, int>
		{
			{ "mpupdate", 1 }, { "reg", 2 }, { "login", 2 }, { "rpt", 2 }, { "score", 2 }, { "sort", 2 }, { "chpwd", 3 }, { "exchange", 2 },
		};

		public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();

		readonly List<Socket> clients = new List<Socket>();

		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 56213);

		readonly int latest;

		public Server(int latest)
		{
			this.latest = latest;
		}

		public static void Main(string[] args)
		{
			Server server = new Server(args.Length > 0 ? int.Parse(args[0]) : 2016);
			server.Start();
			Console.WriteLine("listening on 127.0.0.1:56213");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				server.Broadcast(line);
			}
		}

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						Socket client = listener.AcceptSocket();
						lock (clients) clients.Add(client);
						new Thread(() => Serve(client)) { IsBackground = true }.Start();
					}
				}
				catch (SocketException) { }
			}).Start();
		}

		/// <summary>Stops listening and drops every client.</summary>
		public void Stop()
		{
			listener.Stop();
			lock (clients)
			{
				clients.ForEach(c => c.Close());
				clients.Clear();
			}
		}

		/// <summary>VIP is paid: only a test's own call makes an account VIP.</summary>
		public void MakeVIP(string name)
		{
			lock (Accounts) Accounts[name].VIP = true;
		}

		public void Broadcast(string line)
		{
			lock (clients) clients.ForEach(c => Send(c, line));
		}

		static void Send(Socket client, string msg)
		{
			try { client.Send(Encoding.UTF8.GetBytes(msg)); }
			catch (Exception) { }
		}

		void Serve(Socket client)
		{
			byte[] data = new byte[8192];
			char[] chars = new char[8192];
			Decoder decoder = Encoding.UTF8.GetDecoder();
			string pending = "";
			try
			{
				int len;
				while ((len = client.Receive(data)) > 0)
				{
					pending += new string(chars, 0, decoder.GetChars(data, 0, len, chars, 0));
					// The last piece follows the last "&&" and is not finished yet.
					string[] t = pending.Split(new[] { "&&" }, StringSplitOptions.None);
					int i = 0, n;
					while (i < t.Length - 1)
					{
						if (!Fields.TryGetValue(t[i], out n)) { i++; continue; }
						if (i + n >= t.Length - 1) break;
						Handle(client, t.Skip(i).Take(n + 1).ToArray());
						i += n + 1;
					}
					pending = string.Join("&&", t.Skip(i));
				}
			}
			catch (Exception) { }
			lock (clients) clients.Remove(client);
			client.Close();
		}

		void Handle(Socket client, string[] m)
		{
			lock (Accounts)
			{
				if (m[0] == "mpupdate")
				{
					if (int.Parse(m[1]) < latest) Send(client, "mpupdate&&update&&http://localhost/win8startmenu/" + latest + "&&");
					return;
				}
				if (m[0] == "reg")
				{
					if (Accounts.ContainsKey(m[1])) { Send(client, "exist&&"); return; }
					Accounts[m[1]] = new Account { Password = m[2] };
					Send(client, "stOK&&");
					return;
				}
				Account a;
				Accounts.TryGetValue(m[1], out a);
				if (m[0] == "chpwd")
				{
					if (a == null || a.Password != m[2]) { Send(client, "undonepwd&&"); return; }
					a.Password = m[3];
					Send(client, "sflcpwd&&" + m[3] + "&&");
					return;
				}
				if (a == null || a.Password != m[2]) { Send(client, "fail&&"); return; }
				if (m[0] == "login") Send(client, "OK&&");
				if (m[0] == "rpt") Send(client, "rpt&&" + a.Points + "&&");
				if (m[0] == "score") a.Points += 10;
				if (m[0] == "exchange")
				{
					if (!a.VIP) Send(client, "notVIP&&");
					else if (a.Points < 100) Send(client, "notenough&&");
					else { a.Points -= 100; Send(client, "enough&&100&&"); }
				}
				if (m[0] == "sort")
				{
					List<string> ranked = Accounts.OrderByDescending(p => p.Value.Points).Select(p => p.Key).ToList();
					Send(client, "sortover&&" + string.Join("%%D%%", ranked.Select(k => k + "%%T%%" + Accounts[k].Points + "%%T%%" + (Accounts[k].VIP ? "是" : "否"))) + "&&");
					Thread.Sleep(300);//两条消息分开发送
					Send(client, "yoursort&&" + (ranked.IndexOf(m[1]) + 1) + "&&" + a.Points + "&&" + (a.VIP ? "是" : "否") + "&&");
				}
			}
		}
	}
}
