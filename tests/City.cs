using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Logic;
using UnityEngine;
using Xunit;

// Test helper: the program as the start program runs it, against the server stand-in on free
// loopback ports. Enter() goes from the Splash scene through the login and character creation into
// the city, where each job's test starts; the server's log and the client's errors are kept.
internal sealed class City : IDisposable
{
	public readonly Server.StandIn Server;
	public readonly Server.Settings Settings;
	// Error and exception lines the client logged.
	public readonly List<string> Errors = new List<string>();
	readonly StringWriter serverLog = new StringWriter();
	readonly string assets;
	readonly Action<LogType, string> logged;

	// newChar: a new-character file of stubs/Server (null: new_char.txt).
	public City(string newChar = null)
	{
		Host.Reset();
		// The program starts again in this process: start-up not done, no scene load under way or
		// queued (Host.Reset dropped the one of the last test).
		GameInitCtr.init = false;
		BindingFlags statics = BindingFlags.NonPublic | BindingFlags.Static;
		typeof(SceneM).GetField("bLoading", statics).SetValue(null, false);
		object waitQ = typeof(SceneM).GetField("waitQ", statics).GetValue(null);
		waitQ.GetType().GetMethod("Clear").Invoke(waitQ, null);
		Settings = global::Server.Program.Defaults();
		Settings.HttpPort = 0;
		Settings.AccountPort = 0;
		Settings.GamePort = 0;
		if (newChar != null)
			Settings.NewChar = Path.Combine(Path.GetDirectoryName(Settings.NewChar), newChar);
		Server = new Server.StandIn(Settings, TextWriter.Synchronized(serverLog));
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
	public static City Enter(string name = "Hero", string newChar = null)
	{
		City city = new City(newChar);
		city.ToLogin();
		UICamera.Type(Find("UIRoot/LoginUI/login/account"), name.ToLower());
		UICamera.Type(Find("UIRoot/LoginUI/login/password"), "secret");
		Click("UIRoot/LoginUI/login/start/button");
		RunUntil(() => Application.loadedLevelName == "CharCreate");
		UICamera.Type(Find("UIRoot/CharCreate/name"), name);
		Click("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button1");
		RunUntil(() => Application.loadedLevelName == "Pathing" && GameObject.Find("Player") != null && ME.isInGame);
		Wait(1);
		return city;
	}

	// What the server logged so far (every command received and message sent).
	public string ServerLog { get { return serverLog.ToString(); } }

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
