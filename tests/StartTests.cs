using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Logic;
using Logic.LPC;
using UnityEngine;
using Xunit;

// The start: the scenes as the start program builds them, and the account server's answer to the
// login arriving where CmdLoginAAA.OnAuthSucc reads it.
public class StartTests : IDisposable
{
	public StartTests()
	{
		Host.Reset();
	}

	public void Dispose()
	{
		Host.Reset();
	}

	[Fact]
	public void ScenesAreRegisteredAndLoginHoldsWhatLoginUIBinds()
	{
		Start.Scenes.Register();
		Application.LoadLevel("Splash");
		Assert.NotNull(GameObject.Find("/GameInitCtr"));
		Assert.NotNull(GameObject.Find("/SceneM"));

		// the last scene registered, by its number
		Application.LoadLevel(Start.Scenes.Names.Length - 1);
		Assert.Equal("Empty", Application.loadedLevelName);
		Application.LoadLevel("Login");
		Assert.Null(GameObject.Find("/GameInitCtr"));
		GameObject login = Start.Commands.Find("UIRoot/LoginUI/login");
		Assert.NotNull(login.transform.Find("account").GetComponent<UIInput>());
		Assert.NotNull(login.transform.Find("password").GetComponent<UIInput>());
		Assert.NotNull(GameObject.Find("Model"));
	}

	[Fact]
	public void AuthResultIsInAccountInfoWhenTheLoginWaitFires()
	{
		NetTests.LoadShippedTables();
		RegisterCmds.Init();
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		try
		{
			bool up = false;
			Communicate.AAAConnector.WaitMsgArrival("connect_to_aaa", 5f, new Task((p, l) => up = true), null);
			Communicate.Connect2AAA("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			using (TcpClient server = listener.AcceptTcpClient())
			{
				NetTests.Pump(Communicate.AAAConnector, () => up);
				Communicate.AccountInfo.Clear();
				int seen = -1;
				// as CmdLoginAAA.OnConnect waits, and OnAuthSucc reads
				Communicate.AAAConnector.WaitMsgArrival("MSG_AUTH_ACCOUNT_RESULT", 5f,
					new Task((p, l) => seen = Communicate.AccountInfo.Query<int>("account_result", 0)), null);

				NetTests.ServerSends(server, "msg_auth_account_result", "([\"account_result\":1,\"auth_key\":42,])");
				NetTests.Pump(Communicate.AAAConnector, () => seen >= 0);

				Assert.Equal(1, seen);
				Assert.Equal(42, Communicate.AccountInfo.Query<int>("auth_key", 0));
			}
		}
		finally
		{
			Communicate.AAAConnector.Close();
			listener.Stop();
		}
	}

	// The Splash scene as the start program builds it, against the server stand-in on free
	// loopback ports: start-up reaches the Login scene; an empty password is refused with the
	// code's own message; a new account logs in, creates a character and lands in the city's HUD.
	[Fact]
	public void SplashToLoginCharacterCreationAndTheCityAgainstTheServerStandIn()
	{
		Server.Settings settings = Server.Program.Defaults();
		settings.HttpPort = 0;
		settings.AccountPort = 0;
		settings.GamePort = 0;
		Server.StandIn server = new Server.StandIn(settings, TextWriter.Null);
		server.Start();
		string assets = Path.Combine(Path.GetTempPath(), "StartTests" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(assets);
		var errors = new System.Collections.Generic.List<string>();
		Action<LogType, string> logged = (type, text) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
		try
		{
			File.WriteAllText(Path.Combine(assets, "config.txt"), "serverlist=http://127.0.0.1:" + server.HttpPort + "/serverlist\nrecommend_server=" + settings.Dist + "\n");
			foreach (string file in Directory.GetFiles(Path.Combine(Host.ResourcesPath, "..", "StreamingAssets")))
				if (Path.GetFileName(file) != "config.txt")
					File.Copy(file, Path.Combine(assets, Path.GetFileName(file)));
			UnityEngine.Debug.Logged += logged;
			Application.streamingAssetsPath = assets;
			Host.PlayerPrefsPath = null;
			Start.Scenes.Register();
			Application.LoadLevel("Splash");
			RunUntil(() => Application.loadedLevelName == "Login");
			Assert.True(GameInitCtr.init);

			UICamera.Type(Start.Commands.Find("UIRoot/LoginUI/login/account"), "tester");
			UICamera.Click(Start.Commands.Find("UIRoot/LoginUI/login/start/button"));
			RunUntil(() => GameObject.Find("msgDialog(Clone)") != null);
			Assert.Equal("LOGIN_INPUT_PASSWORD_ERR", Start.Commands.Find("UIRoot/Model/msgDialog(Clone)/content").GetComponent<UILabel>().text);

			UICamera.Type(Start.Commands.Find("UIRoot/LoginUI/login/password"), "secret");
			UICamera.Click(Start.Commands.Find("UIRoot/LoginUI/login/start/button"));
			RunUntil(() => Application.loadedLevelName == "CharCreate");

			UICamera.Type(Start.Commands.Find("UIRoot/CharCreate/name"), "Hero");
			UICamera.Click(Start.Commands.Find("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button1"));
			RunUntil(() => Application.loadedLevelName == "Pathing" && GameObject.Find("Player") != null);
			Assert.Equal("Hero", Logic.ME.user.GetName());
			RunUntil(() => Start.Commands.Find("UIRoot/界面/Player/ani/level").GetComponent<UILabel>().text == "[e4751b]1[-]");
			// the player's own name plate, on the model the city keeps hidden
			Transform plate = null;
			RunUntil(() => (plate = GameObject.Find("UserLoader").transform.Find("Hero/UserName(Clone)/label")) != null);
			Assert.EndsWith("[91cd69]Hero[-]", plate.GetComponent<UILabel>().text);
			Assert.Empty(errors);
		}
		finally
		{
			UnityEngine.Debug.Logged -= logged;
			Communicate.AAAConnector.Close();
			Communicate.GSConnector.Close();
			server.Stop();
			Directory.Delete(assets, true);
		}
	}

	// Frames of the start program's rate until cond holds (at most 20 s).
	private static void RunUntil(Func<bool> cond)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!cond() && sw.Elapsed.TotalSeconds < 20)
		{
			Host.Step(1f / 30);
			Thread.Sleep(5);
		}
		Assert.True(cond());
	}
}
