// Stand-in for the game's servers (account server, game server, server-list web host): the console
// program. Options: --http PORT (server list, default 8003), --account PORT (default 8001),
// --game PORT (default 8002), --rules FILE, --messages DIR (send.txt and communicate.txt),
// --new-char FILE. A line typed on standard input, `NAME LPC-TEXT`, is sent to the clients.
using System;
using System.IO;
using System.Threading;

namespace Server
{
	public static class Program
	{
		static int Usage()
		{
			Console.Error.WriteLine("usage: Server [--http PORT] [--account PORT] [--game PORT] [--rules FILE] [--messages DIR] [--new-char FILE]");
			return 2;
		}

		public static int Main(string[] args)
		{
			Settings s = Defaults();
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				string v = args[i + 1];
				switch (args[i])
				{
				case "--http": s.HttpPort = int.Parse(v); break;
				case "--account": s.AccountPort = int.Parse(v); break;
				case "--game": s.GamePort = int.Parse(v); break;
				case "--rules": s.Rules = v; break;
				case "--messages": s.Messages = v; break;
				case "--new-char": s.NewChar = v; break;
				default:
					return Usage();
				}
			}
			if (args.Length % 2 != 0)
				return Usage();
			StandIn server = new StandIn(s, Console.Out);
			server.Start();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
				{
					continue;
				}
				int blank = line.IndexOf(' ');
				string name = blank < 0 ? line : line.Substring(0, blank);
				string text = blank < 0 ? "" : line.Substring(blank + 1);
				Console.WriteLine("sent {0} to {1} client(s)", name, server.SendToClients(name, text));
			}
			// No more input (started in the background): serve on.
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		/// <summary>
		/// The default settings: ports 8003/8001/8002, the rules, new-character and packs files beside
		/// the program, the message-name files of src/Resources/etc and the bundle files of
		/// src/StreamingAssets found upward from the current folder or the program's.
		/// </summary>
		public static Settings Defaults()
		{
			Settings s = new Settings();
			s.Rules = Path.Combine(AppContext.BaseDirectory, "rules.txt");
			s.NewChar = Path.Combine(AppContext.BaseDirectory, "new_char.txt");
			s.Messages = FindUp(Directory.GetCurrentDirectory(), "src/Resources/etc/game") ?? FindUp(AppContext.BaseDirectory, "src/Resources/etc/game") ?? "etc";
			s.Packs = Path.Combine(AppContext.BaseDirectory, "packs.txt");
			s.Bundles = FindUp(Directory.GetCurrentDirectory(), "src/StreamingAssets") ?? FindUp(AppContext.BaseDirectory, "src/StreamingAssets") ?? "StreamingAssets";
			return s;
		}

		private static string FindUp(string from, string relative)
		{
			for (DirectoryInfo d = new DirectoryInfo(from); d != null; d = d.Parent)
			{
				string p = Path.Combine(d.FullName, relative);
				if (Directory.Exists(p))
				{
					return p;
				}
			}
			return null;
		}
	}
}
