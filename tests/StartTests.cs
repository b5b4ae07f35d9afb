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
		City.Isolated(() =>
		{
			using (City city = new City())
			{
				city.ToLogin();
				Assert.True(GameInitCtr.init);

				UICamera.Type(City.Find("UIRoot/LoginUI/login/account"), "tester");
				City.Click("UIRoot/LoginUI/login/start/button");
				City.RunUntil(() => GameObject.Find("msgDialog(Clone)") != null);
				Assert.Equal("LOGIN_INPUT_PASSWORD_ERR", City.Text(City.Message));

				UICamera.Type(City.Find("UIRoot/LoginUI/login/password"), "secret");
				City.Click("UIRoot/LoginUI/login/start/button");
				City.RunUntil(() => Application.loadedLevelName == "CharCreate");

				UICamera.Type(City.Find("UIRoot/CharCreate/name"), "Hero");
				City.Click("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button1");
				City.RunUntil(() => Application.loadedLevelName == "Pathing" && GameObject.Find("Player") != null);
				Assert.Equal("Hero", Logic.ME.user.GetName());
				City.RunUntil(() => City.Text("UIRoot/界面/Player/ani/level") == "[e4751b]1[-]");
				// the player's own name plate, on the model the city keeps hidden
				Transform plate = null;
				City.RunUntil(() => (plate = GameObject.Find("UserLoader").transform.Find("Hero/UserName(Clone)/label")) != null);
				Assert.EndsWith("[91cd69]Hero[-]", plate.GetComponent<UILabel>().text);
				Assert.Empty(city.Errors);
			}
		});
	}
}
