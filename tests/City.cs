using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Logic;
using UnityEngine;
using Xunit;

// Test helper: the program as the start program runs it, against the server stand-in on free
// loopback ports. Enter() goes from the Splash scene through the login and character creation into
// the city, where each screen's test starts; the server's log and the client's errors are kept.
// A test that runs the program does so inside Isolated(), in a process of its own, as the program
// runs once a process: the game's statics (managers, events, tables) begin afresh each time.
internal sealed class City : IDisposable
{
	static bool child;

	// Runs body in a new process of this test assembly (its Main below calls the same test method
	// there, where body runs); fails with the child's output when the body fails there.
	public static void Isolated(Action body, [CallerMemberName] string test = null)
	{
		if (child)
		{
			body();
			return;
		}
		Type cls = body.Method.DeclaringType;
		while (cls.DeclaringType != null && cls.Name.StartsWith("<"))
			cls = cls.DeclaringType;
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		foreach (string arg in new[] { typeof(City).Assembly.Location, "--isolated", cls.FullName, test })
			start.ArgumentList.Add(arg);
		using (Process p = Process.Start(start))
		{
			System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
			string output = p.StandardOutput.ReadToEnd();
			Assert.True(p.WaitForExit(120000), test + ": no end in 120 s");
			if (p.ExitCode != 0)
			{
				string log = err.Result;
				throw new Xunit.Sdk.XunitException(test + " failed in its process:\n" + output + "\n" + log.Substring(Math.Max(0, log.Length - 8000)));
			}
		}
	}

	// The entry of the test assembly's own process (Isolated): runs one test method.
	public static int Main(string[] args)
	{
		if (args.Length != 3 || args[0] != "--isolated")
			return 2;
		child = true;
		Type cls = typeof(City).Assembly.GetType(args[1]);
		object tests = Activator.CreateInstance(cls);
		try
		{
			cls.GetMethod(args[2]).Invoke(tests, null);
			return 0;
		}
		catch (System.Reflection.TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException);
			return 1;
		}
		finally
		{
			(tests as IDisposable)?.Dispose();
		}
	}

	public readonly Server.StandIn Server;
	public readonly Server.Settings Settings;
	// Error and exception lines the client logged.
	public readonly List<string> Errors = new List<string>();
	readonly StringWriter serverLog = new StringWriter();
	// the server's writer: it writes a line under a lock of this object, which the reader takes too
	readonly TextWriter serverWriter;
	readonly string assets;
	readonly Action<LogType, string> logged;

	// newChar: a new-character file of stubs/Server (null: new_char.txt).
	public City(string newChar = null)
	{
		Host.Reset();
		Settings = global::Server.Program.Defaults();
		Settings.HttpPort = 0;
		Settings.AccountPort = 0;
		Settings.GamePort = 0;
		if (newChar != null)
			Settings.NewChar = Path.Combine(Path.GetDirectoryName(Settings.NewChar), newChar);
		serverWriter = TextWriter.Synchronized(serverLog);
		Server = new Server.StandIn(Settings, serverWriter);
		Server.Start();
		assets = Path.Combine(Path.GetTempPath(), "City" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(assets);
		File.WriteAllText(Path.Combine(assets, "config.txt"), "serverlist=http://127.0.0.1:" + Server.HttpPort + "/serverlist\nrecommend_server=" + Settings.Dist + "\n");
		foreach (string file in Directory.GetFiles(Path.Combine(Host.ResourcesPath, "..", "StreamingAssets")))
			if (Path.GetFileName(file) != "config.txt")
				File.Copy(file, Path.Combine(assets, Path.GetFileName(file)));
		logged = (type, text) => { if (type == LogType.Error || type == LogType.Exception) Errors.Add(text); };
		UnityEngine.Debug.Logged += logged;
		Application.streamingAssetsPath = assets;
		Host.PlayerPrefsPath = null;
	}

	// The Splash scene up to the Login scene.
	public void ToLogin()
	{
		Start.Scenes.Register();
		Application.LoadLevel("Splash");
		RunUntil(() => Application.loadedLevelName == "Login");
	}

	// From the start to the city's HUD with a new character (the program's own login and creation).
	// assets: writes files into the program's StreamingAssets folder (a copy) before the start.
	public static City Enter(string name = "Hero", string newChar = null, Action<string> assets = null)
	{
		City city = new City(newChar);
		if (assets != null)
			assets(Application.streamingAssetsPath);
		city.ToLogin();
		LogIn(name.ToLower());
		RunUntil(() => Application.loadedLevelName == "CharCreate");
		UICamera.Type(Find("UIRoot/CharCreate/name"), name);
		Click("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button1");
		RunUntil(() => Application.loadedLevelName == "Pathing" && GameObject.Find("Player") != null && ME.isInGame);
		Wait(1);
		return city;
	}

	// The login screen's account and password ("secret") typed and its start button pressed.
	public static void LogIn(string account)
	{
		UICamera.Type(Find("UIRoot/LoginUI/login/account"), account);
		UICamera.Type(Find("UIRoot/LoginUI/login/password"), "secret");
		Click("UIRoot/LoginUI/login/start/button");
	}

	// What the server logged so far (every command received and message sent).
	public string ServerLog { get { lock (serverWriter) return serverLog.ToString(); } }

	// A message from the server, as a line of its standard input.
	public void Send(string msg, string lpcText)
	{
		Assert.Equal(1, Server.SendToClients(msg, lpcText));
	}

	// Waits until the server has received the command (its log line "gs <- CMD ...").
	public void Received(string cmd)
	{
		RunUntil(() => ServerLog.Contains("gs <- " + cmd));
	}

	// The hard point of the full-screen screens (MainMenu's layer newUI), the world map's screen
	// there, the MainMenu's panel (its items and the world-map door) and the text of MessageM's
	// dialog (the code's messages), as start-program paths.
	public const string FullScreen = "新界面/全屏界面挂载点/";
	public const string WorldMap = FullScreen + "ui_WorldMapUI(Clone)/";
	public const string MainMenuPanel = "新界面/主界面/Panel/";
	public const string Message = "Model/msgDialog(Clone)/content";

	public static GameObject Find(string path)
	{
		return Start.Commands.Find(path);
	}

	public static void Click(string path)
	{
		UICamera.Click(Find(path));
	}

	public static string Text(string path)
	{
		return Find(path).GetComponent<UILabel>().text;
	}

	// The world map from the city's door (DoorMenu), once it shows part (a path under it).
	public static void OpenWorldMap(string part)
	{
		Click(MainMenuPanel + "WorldMap/世界地图");
		RunUntil(() => GameObject.Find("/" + WorldMap + part) != null);
	}

	// Whether an active object is at path (the start program's form).
	public static bool Shows(string path)
	{
		try
		{
			Find(path);
			return true;
		}
		catch (ArgumentException)
		{
			return false;
		}
	}

	// Frames until the label at path is there and shows text.
	public static void RunUntilText(string path, string text)
	{
		RunUntil(() => Shows(path) && Text(path) == text);
	}

	// Yes on the yes/no dialog (BoolDialog), once its Start has bound the buttons: it gives them
	// their click effect as it binds them.
	public static void Confirm()
	{
		const string button = "/Model/boolDialog(Clone)/confirmButton";
		RunUntil(() => GameObject.Find(button) != null && GameObject.Find(button).GetComponent<ButtonClickEffect>() != null);
		Click(button);
	}

	// Frames of the start program's rate until cond holds (at most 20 s).
	public static void RunUntil(Func<bool> cond)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!cond() && sw.Elapsed.TotalSeconds < 20)
		{
			Host.Step(1f / 30);
			Thread.Sleep(5);
		}
		Assert.True(cond());
	}

	// Frames of the start program's rate for that long.
	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += 1f / 30)
		{
			Host.Step(1f / 30);
			Thread.Sleep(2);
		}
	}

	public void Dispose()
	{
		UnityEngine.Debug.Logged -= logged;
		Communicate.AAAConnector.Close();
		Communicate.GSConnector.Close();
		Server.Stop();
		Directory.Delete(assets, true);
		Host.Reset();
	}
}
