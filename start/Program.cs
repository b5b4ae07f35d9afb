// The start: stands in for the Unity player. It points the engine stand-in at src/Resources and
// src/StreamingAssets (and the web host the code names for registering at the server list's host),
// registers a builder for each scene the code loads, loads Splash (or the scene of --scene NAME,
// e.g. the combat preview CombatView), runs the frame loop at a steady rate and stands in for the screen and the touch: it answers the lines
// tree, click PATH, type PATH TEXT, drag PATH TARGETPATH, wait SECONDS and quit read on standard input (README, "Start").
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Start
{
	public static class Program
	{
		// Frames per second of the loop.
		const float Rate = 30f;

		public static int Main(string[] args)
		{
			string src = FindSrc();
			if (src == null)
			{
				Console.Error.WriteLine("start: no src/Resources found upward from " + Directory.GetCurrentDirectory());
				return 1;
			}
			Host.ResourcesPath = Path.Combine(src, "Resources");
			Application.streamingAssetsPath = Path.Combine(src, "StreamingAssets");
			// The host RegisterUI registers at is the server stand-in's web host, that of the server list.
			Host.WebHosts["accounts.example"] = new Uri(Logic.GameSetting.ServerlistFilePath).Authority;
			string first = "Splash";
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == "--scene")
					first = args[i + 1];
			Scenes.Begin(first);

			BlockingCollection<string> lines = new BlockingCollection<string>();
			Thread reader = new Thread(() =>
			{
				string line;
				while ((line = Console.In.ReadLine()) != null)
					lines.Add(line);
				lines.Add("quit");
			});
			reader.IsBackground = true;
			reader.Start();

			Commands commands = new Commands(Console.Out);
			Stopwatch clock = Stopwatch.StartNew();
			double next = 0;
			double waitUntil = 0;
			while (!Host.QuitRequested && !commands.Quit)
			{
				string line;
				while (clock.Elapsed.TotalSeconds >= waitUntil && lines.TryTake(out line))
				{
					float seconds = commands.Run(line);
					Console.Out.Flush();
					if (seconds > 0f)
						waitUntil = clock.Elapsed.TotalSeconds + seconds;
					if (commands.Quit)
						break;
				}
				try
				{
					Host.Step(1f / Rate);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("start: frame: " + e);
				}
				next += 1.0 / Rate;
				double ahead = next - clock.Elapsed.TotalSeconds;
				if (ahead > 0)
					Thread.Sleep(TimeSpan.FromSeconds(ahead));
				else
					next = clock.Elapsed.TotalSeconds;
			}
			return 0;
		}

		// src/ found upward from the current directory, else from the program's folder.
		static string FindSrc()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (string d = start; d != null; d = Path.GetDirectoryName(d))
					if (Directory.Exists(Path.Combine(d, "src", "Resources")))
						return Path.Combine(d, "src");
			return null;
		}
	}
}
