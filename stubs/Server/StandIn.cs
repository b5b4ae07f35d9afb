// Stand-in for the game's servers (account server, game server, server-list web host): one program
// on 127.0.0.1. The web host serves the server list (the INI text ServerListM.Set reads) with two
// entries, each pointing at an account server of its own; the account server authenticates and
// hands the client over to the game server; the game server logs it in, keeps its characters in memory and puts the
// chosen one into the city. Every command received is logged with its payload; commands without
// code here are answered from the rules file. It computes no game rules, but starts one combat for a
// character at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Logic;
using Logic.LPC;

namespace Server
{
	public class Settings
	{
		public string Host = "127.0.0.1";
		public int HttpPort = 8003;
		public int AccountPort = 8001;
		public int GamePort = 8002;
		// The folder of the message-name files (send.txt, communicate.txt).
		public string Messages;
		public string Rules;
		// The LPC text of a new character's dbase ($name, $rid, $style, $gender, $model, $domain_address).
		public string NewChar;
		// The names of the two server-list entries (the client's "dist"); the second one's account
		// server listens on a free port.
		public string Dist = "Local 1";
		public string Dist2 = "Local 2";
		// The packs file (see Web.cs) and the folder of the bundle files the packs hold.
		public string Packs;
		public string Bundles;
	}

	public partial class StandIn
	{
		private class Character
		{
			public string account;
			public string rid;
			public string name;
			public LPCValue dbase;
			public LPCValue properties;
			public LPCValue recruits;
			public LPCValue tasks;
			public LPCValue room;
			// In a combat: msg_start_combat sent, msg_end_combat not yet.
			public bool combat;
		}

		private Settings settings;
		private TextWriter log;
		private MessageNames names;
		private Rules rules;
		private string newChar;
		private TcpListener http, account, account2, game;
		private List<Connection> gameClients = new List<Connection>();
		private List<Connection> accountClients = new List<Connection>();
		private object state = new object();
		// Account -> (auth_key, seed) given by the account server for the game server login.
		private Dictionary<string, int[]> keys = new Dictionary<string, int[]>();
		// Accounts registered at the web host: name -> md5 of the password.
		private Dictionary<string, string> registered = new Dictionary<string, string>();
		private List<Character> characters = new List<Character>();
		// The character each game-server client has entered with (CMD_LOAD_EXISTED_CHAR).
		private Dictionary<Connection, Character> playing = new Dictionary<Connection, Character>();
		private int nextRid = 100001;
		private Random random = new Random();

		public StandIn(Settings settings, TextWriter log)
		{
			this.settings = settings;
			this.log = log;
			names = new MessageNames(settings.Messages);
			rules = new Rules(settings.Rules);
			newChar = File.ReadAllText(settings.NewChar);
		}

		public int HttpPort { get { return ((IPEndPoint)http.LocalEndpoint).Port; } }

		public int AccountPort { get { return ((IPEndPoint)account.LocalEndpoint).Port; } }

		public int GamePort { get { return ((IPEndPoint)game.LocalEndpoint).Port; } }

		/// <summary>
		/// Opens the three ports (0 takes a free one) and starts serving.
		/// </summary>
		public void Start()
		{
			IPAddress ip = IPAddress.Parse(settings.Host);
			http = new TcpListener(ip, settings.HttpPort);
			account = new TcpListener(ip, settings.AccountPort);
			account2 = new TcpListener(ip, 0);
			game = new TcpListener(ip, settings.GamePort);
			http.Start();
			account.Start();
			account2.Start();
			game.Start();
			Accept(http, ServeHttp);
			Accept(account, delegate(TcpClient c) { Serve(c, "aaa", accountClients, delegate(Connection conn, string cmd, LPCValue args) { Account(conn, cmd, args, settings.Dist); }); });
			Accept(account2, delegate(TcpClient c) { Serve(c, "aaa2", accountClients, delegate(Connection conn, string cmd, LPCValue args) { Account(conn, cmd, args, settings.Dist2); }); });
			Accept(game, delegate(TcpClient c) { Serve(c, "gs", gameClients, Game); });
			Log("server list http://{0}:{1}/serverlist, account servers {0}:{2} and {0}:{4}, game server {0}:{3}", settings.Host, HttpPort, AccountPort, GamePort,
				((IPEndPoint)account2.LocalEndpoint).Port);
		}

		public void Stop()
		{
			http.Stop();
			account.Stop();
			account2.Stop();
			game.Stop();
			lock (state)
			{
				foreach (Connection c in gameClients.ToArray())
				{
					c.Close();
				}
				foreach (Connection c in accountClients.ToArray())
				{
					c.Close();
				}
			}
		}

		/// <summary>
		/// The server list: two entries, each with an account server of this program.
		/// </summary>
		public string ServerList()
		{
			string entry = "[{0}]\nGroupName=Local\nStatus=1\nOrder={3}\nNewServer={4}\nRecommended={4}\nAAAIp={1}\nAAAPort={2}\n";
			return string.Format(entry, settings.Dist, settings.Host, AccountPort, 1, 1)
				+ string.Format(entry, settings.Dist2, settings.Host, ((IPEndPoint)account2.LocalEndpoint).Port, 2, 0);
		}

		/// <summary>
		/// Sends a message given as LPC text to every client of the game server (of the account
		/// server when no client is on the game server); the number of clients reached.
		/// </summary>
		public int SendToClients(string msg, string text)
		{
			LPCValue para = LPCRestoreString.RestoreFromString(text.Trim().Length == 0 ? "([])" : text);
			if (para == null)
			{
				Log("not an LPC value: {0}", text);
				return 0;
			}
			List<Connection> to;
			lock (state)
			{
				to = new List<Connection>(gameClients.Count > 0 ? gameClients : accountClients);
			}
			int sent = 0;
			foreach (Connection c in to)
			{
				if (Send(c, "console", msg, para))
				{
					sent++;
				}
			}
			return sent;
		}

		private void Log(string format, params object[] args)
		{
			lock (log)
			{
				log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + string.Format(format, args));
				log.Flush();
			}
		}

		private void Accept(TcpListener listener, Action<TcpClient> serve)
		{
			Thread t = new Thread(delegate()
			{
				while (true)
				{
					TcpClient c;
					try
					{
						c = listener.AcceptTcpClient();
					}
					catch (Exception)
					{
						return;
					}
					Thread one = new Thread(delegate() { serve(c); });
					one.IsBackground = true;
					one.Start();
				}
			});
			t.IsBackground = true;
			t.Start();
		}

		// Web host: the server list, the account registration and the bundle packs (Web.cs).
		private void ServeHttp(TcpClient c)
		{
			using (c)
			{
				try
				{
					NetworkStream s = c.GetStream();
					StreamReader reader = new StreamReader(s, Encoding.ASCII);
					string request = reader.ReadLine() ?? "";
					while (!string.IsNullOrEmpty(reader.ReadLine()))
					{
					}
					Log("http <- {0}", request);
					string[] parts = request.Split(' ');
					string[] url = (parts.Length > 1 ? parts[1] : "").Split('?');
					byte[] body;
					lock (state)
					{
						body = Web(url[0], url.Length > 1 ? url[1] : "");
					}
					bool found = body != null;
					body = body ?? Encoding.UTF8.GetBytes("not found\n");
					string head = string.Format("HTTP/1.0 {0}\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
						found ? "200 OK" : "404 Not Found", body.Length);
					byte[] h = Encoding.ASCII.GetBytes(head);
					s.Write(h, 0, h.Length);
					s.Write(body, 0, body.Length);
				}
				catch (IOException)
				{
				}
			}
		}

		// One client of the account or game server: every command is logged and handled in turn.
		private void Serve(TcpClient c, string side, List<Connection> clients, Action<Connection, string, LPCValue> handle)
		{
			Connection conn = new Connection(c, names);
			string peer = conn.Peer;
			lock (state)
			{
				clients.Add(conn);
			}
			Log("{0} connected: {1}", side, peer);
			int id;
			string payload;
			while (conn.Read(out id, out payload))
			{
				string cmd = names.Command(id);
				LPCValue args = payload.Trim().Length == 0 ? LPCValueFactory.CreateMapping() : LPCRestoreString.RestoreFromString(payload);
				Log("{0} <- {1} {2}", side, cmd ?? ("#" + id), payload);
				if (cmd == null || args == null)
				{
					Log("{0}: unknown command id or bad payload, ignored", side);
					continue;
				}
				lock (state)
				{
					try
					{
						handle(conn, cmd, args);
					}
					catch (Exception ex)
					{
						Log("{0}: {1} failed: {2}", side, cmd, ex);
					}
				}
			}
			lock (state)
			{
				clients.Remove(conn);
			}
			conn.Close();
			Log("{0} closed: {1}", side, peer);
		}

		private bool Send(Connection c, string side, string msg, LPCValue para)
		{
			bool ok = c.Send(msg, para);
			if (ok && (msg == "msg_start_combat" || msg == "msg_end_combat"))
			{
				Character ch = Playing(c);
				if (ch != null)
					ch.combat = msg == "msg_start_combat";
			}
			Log("{0} -> {1} {2}{3}", side, msg, LPCSaveString.SaveToString(para), ok ? "" : "  (not sent: no id for it or connection closed)");
			return ok;
		}

		private bool Send(Connection c, string side, string msg, string text)
		{
			LPCValue para = LPCRestoreString.RestoreFromString(text);
			if (para == null)
			{
				Log("{0}: {1}: not an LPC value: {2}", side, msg, text);
				return false;
			}
			return Send(c, side, msg, para);
		}

		private static string Text(LPCValue args, string key)
		{
			LPCValue v = args.IsMapping ? args.AsMapping[key] : null;
			return v != null && v.IsString ? v.AsString : "";
		}

		// The character the client on c has entered with, or null.
		private Character Playing(Connection c)
		{
			Character ch;
			playing.TryGetValue(c, out ch);
			return ch;
		}

		// Commands without code here: the rules file, else only the log line. $me in a rule is the
		// rid of the character the client entered with, $now the server's time.
		private void Other(Connection c, string side, string cmd, LPCValue args)
		{
			if (!rules.Has(cmd))
			{
				Log("{0}: no rule for {1}", side, cmd);
				return;
			}
			Character ch = Playing(c);
			if (args.IsMapping)
			{
				args.AsMapping["now"] = LPCValueFactory.Create((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
				if (ch != null)
					args.AsMapping["me"] = LPCValueFactory.Create(ch.rid);
			}
			List<KeyValuePair<string, string>> answer = rules.Answer(cmd, args);
			// A game server starts one combat for a character at a time: a command that would start
			// another while one runs gets no answer.
			if (ch != null && ch.combat && answer.Exists(delegate(KeyValuePair<string, string> m) { return m.Key == "msg_start_combat"; }))
			{
				Log("{0}: {1} is in a combat, {2} starts none", side, ch.rid, cmd);
				return;
			}
			foreach (KeyValuePair<string, string> m in answer)
			{
				Send(c, side, m.Key, m.Value);
			}
		}

		// Account server of the server-list entry dist.
		private void Account(Connection c, string cmd, LPCValue args, string dist)
		{
			switch (cmd)
			{
			case "CMD_INTERNAL_AUTH":
				// The client waits for no answer to it.
				break;
			case "CMD_AUTH_ACCOUNT":
				{
					string name = Text(args, "account");
					string password = Text(args, "password");
					if (name.Length == 0 || password.Length == 0 || (registered.ContainsKey(name) && registered[name] != WebUrlM.md5(password)))
					{
						Send(c, "aaa", "msg_auth_account_result", Operation.PackArgs("account_result", 0, "msg", name.Length == 0 || password.Length == 0 ? "account and password are required" : "wrong password"));
						break;
					}
					int[] key = new int[] { random.Next(1, int.MaxValue), random.Next(1, int.MaxValue) };
					keys[name] = key;
					c.Account = name;
					Send(c, "aaa", "msg_vellano_account_info", Operation.PackArgs("uid", name));
					Send(c, "aaa", "msg_auth_account_result", Operation.PackArgs("account_result", 1, "auth_key", key[0], "seed", key[1],
						"gs_ip", settings.Host, "gs_port", GamePort, "dist", dist, "server", dist));
				}
				break;
			case "CMD_L_GET_SERVER_LIST":
				{
					// Only after a successful CMD_AUTH_ACCOUNT on this connection.
					string name = c.Account;
					if (name == null)
					{
						Log("aaa: not signed in, no server list");
						break;
					}
					LPCValue list = LPCValueFactory.CreateArray();
					list.AsArray.Add(Operation.PackArgs("dist", dist, "server", dist, "ip", settings.Host, "port", GamePort));
					Send(c, "aaa", "msg_l_server_list", Operation.PackArgs("server_list", list));
					Send(c, "aaa", "msg_switch_server", Operation.PackArgs("gs_ip", settings.Host, "gs_port", GamePort, "auth_key", keys[name][0],
						"seed", keys[name][1], "dist", dist, "server", dist));
				}
				break;
			default:
				Other(c, "aaa", cmd, args);
				break;
			}
		}
	}
}
