using System;
using System.IO;
using System.Text.RegularExpressions;
using Logic;
using UnityEngine;
using Xunit;

// The account side through the program's own screens against the server stand-in:
// the loading screens and the city's pack, the terms, registering, the server pick, the remembered
// login, reconnecting, the channel sign-ins, character creation and the system menu.
public class AccountTests
{
	static void SystemMenu(string button)
	{
		City.Wait(0.6f);
		City.Click(City.MainMenuPanel + "UpButtons/系统");
		City.RunUntil(() => GameObject.Find("SystemMenu(Clone)") != null);
		City.Wait(0.1f);
		City.Click("UIRoot/界面/SystemMenu(Clone)/panel/" + button);
	}

	static void CreateAt(City city, string pack)
	{
		File.AppendAllText(Path.Combine(Application.streamingAssetsPath, "config.txt"), "bundle=http://127.0.0.1:" + city.Server.HttpPort + "/bundle/\n");
		city.Settings.Packs = pack;
		city.ToLogin();
		City.LogIn("lena");
		City.RunUntil(() => Application.loadedLevelName == "CharCreate");
		City.Click("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button1");
	}

	// The city's pack comes from config.txt's bundle address while the download screen shows,
	// its name plate bundle is what the city then shows; the loading screen plays between the
	// scenes and both go once the city is there.
	[Fact]
	public void CitysPackIsFetchedAndUsedBehindTheLoadingScreens()
	{
		City.Isolated(() =>
		{
			using (City city = new City())
			{
				File.Delete(Path.Combine(Application.streamingAssetsPath, "ui_UserName.assetbundle"));
				CreateAt(city, city.Settings.Packs);
				City.RunUntil(() => FullLoadingUI.instance.gameObject.activeSelf);
				City.RunUntil(() => CommonLoading.New().gameObject.activeSelf);
				City.RunUntil(() => Application.loadedLevelName == "Pathing" && !CommonLoading.New().gameObject.activeSelf);
				Assert.False(FullLoadingUI.instance.gameObject.activeSelf);
				Assert.Contains("http <- GET /bundle/%E4%B8%BB%E5%9F%8E.zip", city.ServerLog);
				City.RunUntil(() => GameObject.Find("UserLoader").transform.Find(ME.user.GetName() + "/UserName(Clone)") != null);
				Assert.Empty(city.Errors);
			}
		});
	}

	// A pack the web host does not serve shows the download's error and quits.
	[Fact]
	public void MissingPackShowsTheErrorAndQuits()
	{
		City.Isolated(() =>
		{
			using (City city = new City())
			{
				CreateAt(city, null);
				City.RunUntilText(City.Message, "404 Not Found");
				City.RunUntil(() => Host.QuitRequested);
			}
		});
	}

	// The terms close with both boxes ticked; another server is picked; a name taken is refused
	// with the web host's message, a new one registers and logs in at the server picked; the account
	// and password are kept for the next login screen, and unticking forgets the password.
	[Fact]
	public void TermsServerPickRegisterAndRememberedLogin()
	{
		City.Isolated(() =>
		{
			using (City city = new City())
			{
				Host.WebHosts["accounts.example"] = "127.0.0.1:" + city.Server.HttpPort;
				city.ToLogin();
				City.Click("UIRoot/Agreement/check1");
				City.Click("UIRoot/Agreement/ok");
				City.Wait(0.1f);
				Assert.NotNull(GameObject.Find("Agreement"));
				City.Click("UIRoot/Agreement/check2");
				City.Click("UIRoot/Agreement/ok");
				City.Wait(0.1f);
				Assert.Null(GameObject.Find("Agreement"));

				City.Click("UIRoot/server/button");
				City.Click("UIRoot/ServerUI/servers/grid/0001");
				City.Click("UIRoot/ServerUI/sure");
				Assert.Equal("Local Local 2", City.Text("UIRoot/server/label"));

				WWW other = new WWW("http://accounts.example/register.do?username=amy@mail.example&password=x");
				City.RunUntil(() => other.isDone);
				City.Click("UIRoot/LoginUI/login/register/button");
				UICamera.Type(City.Find("UIRoot/LoginUI/register/account"), "amy@mail.example");
				UICamera.Type(City.Find("UIRoot/LoginUI/register/password"), "secret");
				UICamera.Type(City.Find("UIRoot/LoginUI/register/password2"), "secret");
				City.Click("UIRoot/LoginUI/register/register/button");
				City.RunUntilText(City.Message, "the account name is taken");
				UICamera.Type(City.Find("UIRoot/LoginUI/register/account"), "bob@mail.example");
				City.Click("UIRoot/LoginUI/register/register/button");
				City.RunUntil(() => Application.loadedLevelName == "CharCreate");
				Assert.Contains("aaa2 <- CMD_AUTH_ACCOUNT ([\"account\":\"bob@mail.example\",\"password\":\"secret\"", city.ServerLog);

				City.Click("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button0");
				City.RunUntil(() => Application.loadedLevelName == "Login");
				Assert.Equal("bob@mail.example", City.Find("UIRoot/LoginUI/login/account").GetComponent<UIInput>().text);
				Assert.Equal("secret", City.Find("UIRoot/LoginUI/login/password").GetComponent<UIInput>().text);
				City.Click("UIRoot/LoginUI/login/passwordCheckBox");
				Assert.False(PlayerPrefs.HasKey("password"));
				Assert.Empty(city.Errors);
			}
		});
	}

	// A dropped session goes back to the Login scene, where ReconnectCtr logs in again and the
	// city returns; the system menu logs in again (CMD_RELOGIN) and logs out (back to Login).
	[Fact]
	public void ReconnectReloginAndLogout()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Rita"))
			{
				city.Send("msg_disconnect", "([])");
				City.RunUntil(() => Application.loadedLevelName == "Login" && GameObject.Find("boolDialog(Clone)") != null
					&& City.Text("Model/boolDialog(Clone)/content") == "ReconnectCtr_1");
				City.Confirm();
				City.RunUntil(() => Application.loadedLevelName == "Pathing" && GameObject.Find("Player") != null && ME.isInGame);
				Assert.Equal(2, Regex.Matches(city.ServerLog, "CMD_AUTH_ACCOUNT").Count);

				SystemMenu("relogin");
				City.Confirm();
				city.Received("CMD_RELOGIN");
				City.RunUntil(() => Regex.Matches(city.ServerLog, "gs <- CMD_LOAD_EXISTED_CHAR").Count == 3 && ME.isInGame);

				SystemMenu("logout");
				City.Confirm();
				City.RunUntil(() => Application.loadedLevelName == "Login" && !SceneM.IsLoading);
				Assert.Contains("gs -> msg_quiting", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The Facebook button shows the code's message and the stand-in never signs in; in a channel
	// build (is3rd=1 in config3rd.ini) Login3rdUI replaces LoginUI and its start button asks the
	// channel, which gives no token, so nothing reaches the account server.
	[Fact]
	public void FacebookAndChannelSignInAreRefused()
	{
		City.Isolated(() =>
		{
			using (City city = new City())
			{
				city.ToLogin();
				City.Click("UIRoot/LoginUI/login/facebook/button");
				City.RunUntilText(City.Message, "CmdLoginAAA_1");

				string ini = Path.Combine(Application.streamingAssetsPath, "config3rd.ini");
				string text = File.ReadAllText(ini);
				File.WriteAllText(ini, text.Replace("is3rd=0", "is3rd=1"));
				SdkBase.InitConfig();
				try
				{
					Application.LoadLevel("Login");
					City.Wait(0.5f);
					Assert.Null(GameObject.Find("LoginUI"));
					City.Click("UIRoot/Login3rd/start/button");
					City.Wait(1);
				}
				finally
				{
					File.WriteAllText(ini, text);
					SdkBase.InitConfig();
				}
				Assert.DoesNotContain("CMD_AUTH_ACCOUNT", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The name comes from the name table and changes with the class; each class shows its
	// style, the fifth is refused; an empty name and a name taken give the code's messages.
	[Fact]
	public void CharacterCreationClassesRandomNamesAndRefusals()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Dana"))
			{
				city.Send("msg_existed_char_list", "([\"char_list\":({}),])");
				City.RunUntil(() => Application.loadedLevelName == "CharCreate");
				City.Wait(1);
				UIInput name = City.Find("UIRoot/CharCreate/name").GetComponent<UIInput>();
				Assert.Matches("^text_[egs]text_[fht]$", name.text);
				string first = name.text;
				for (int i = 0; i < 20 && name.text == first; i++)
					City.Click("UIRoot/CharCreate/random");
				Assert.NotEqual(first, name.text);
				City.Click("UIRoot/CharCreate/prof1/half");
				Assert.Equal("PlayerStyle_1", City.Text("UIRoot/CharCreate/Panel/Title(Clone)/clue"));
				Assert.StartsWith("[d9d9d9]text_4", City.Text("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Text/Label"));
				Assert.Matches("^text_[iku]text_[jlv]$", name.text);
				City.Click("UIRoot/CharCreate/prof4/half");
				City.RunUntilText(City.Message, "CharCreate_4");

				UICamera.Type(name.gameObject, "");
				City.Click("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button1");
				City.RunUntilText(City.Message, "CharCreate_2");
				UICamera.Type(name.gameObject, "Dana");
				City.Click("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button1");
				City.RunUntilText(City.Message, "CharCreate_3");
				Assert.Contains("gs -> msg_create_new_char_failure", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The system menu's sound switch keeps its state, the resolution picker sets the window,
	// clearing the cache stays grey, and the shortcut panel lists the veteran's two active skills and
	// puts an order into the bar and sends it.
	[Fact]
	public void SystemMenuSwitchesResolutionAndShortcuts()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Olga", "new_char_veteran.txt"))
			{
				SystemMenu("sound");
				Assert.False(SoundPlay.Enable);
				City.Click("UIRoot/界面/SystemMenu(Clone)/panel/return");
				SystemMenu("clear");
				Assert.True(City.Find("UIRoot/界面/SystemMenu(Clone)/panel/sound/off").activeSelf);
				Assert.Null(GameObject.Find("boolDialog(Clone)"));
				City.Click("UIRoot/界面/SystemMenu(Clone)/panel/sound");
				Assert.True(SoundPlay.Enable);

				City.Click("UIRoot/界面/SystemMenu(Clone)/panel/resolution");
				City.RunUntil(() => GameObject.Find("ResolutionSettings(Clone)") != null);
				City.Wait(0.1f);
				City.Click("Model/ResolutionSettings(Clone)/1440");
				Assert.True(City.Find("Model/ResolutionSettings(Clone)/1440/SelectPoint").activeSelf);
				City.Click("Model/ResolutionSettings(Clone)/confirm");
				Assert.Equal(1440, Screen.width);

				SystemMenu("shortcut");
				City.RunUntil(() => GameObject.Find("Shortcut(Clone)") != null);
				City.Wait(0.1f);
				Assert.Equal("text_41", City.Text("Main Camera/Shortcut(Clone)/list/rows/1/name"));
				City.Click("Main Camera/Shortcut(Clone)/types/order");
				City.Wait(0.1f);
				City.Click("Main Camera/Shortcut(Clone)/list/rows/0/icon");
				City.Click("Main Camera/Shortcut(Clone)/list/rows/0/menu");
				City.Click("Main Camera/Shortcut(Clone)/confirm");
				city.Received("CMD_SET_SHORTCUTS");
				Assert.Contains("\"shortcuts\":\"({({0,23,}),0,0,0,0,0,})\"", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}
}
