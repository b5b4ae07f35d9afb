/*
 * Base for platform login SDK components. Login asks the Android activity to log in, and _Connect
 * polls until a token appears, then sends the account and extra fields to the login server. Native
 * callbacks feed OnLoginResult and OnLogout, which fill or clear the token. Per-platform settings
 * come from config3rd.ini in streaming assets, parsed once into a static section-to-keys table and
 * looked up by Platform().
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public abstract class SdkBase : MonoBehaviour
{
	[NonSerialized]
	public string token = string.Empty;

	[NonSerialized]
	public string userId = string.Empty;

	[NonSerialized]
	public string account = string.Empty;

	[NonSerialized]
	public string password = string.Empty;

	public Dictionary<string, string> loginInfos = new Dictionary<string, string>();

	/// <summary>
	/// Defaults to true, so login methods work unless bInit is set false; Sdk3rd.isLoad reads this
	/// value.
	/// </summary>
	private bool _bInit = true;

	public virtual bool bInit
	{
		get
		{
			return _bInit;
		}
		set
		{
			_bInit = value;
		}
	}

	public abstract string Platform();

	public virtual void Init()
	{
		try
		{
			// TalkingData starts only when the platform section has both td_key and td_channel.
			// Any exception here, including a failed ini read, is swallowed.
			if (config != null && config.ContainsKey("td_key") && config.ContainsKey("td_channel"))
			{
				TalkingDataGA.OnStart(config["td_key"], config["td_channel"]);
			}
		}
		catch
		{
		}
	}

	public virtual bool IsLogin()
	{
		if (!bInit)
		{
			return false;
		}
		// A non-empty token is the only login signal; OnLoginResult sets it and OnLogout clears
		// it.
		return !string.IsNullOrEmpty(token);
	}

	public virtual void Login()
	{
		if (bInit)
		{
			// Clearing the fields first keeps IsLogin false until the activity reports back
			// through OnLoginResult.
			token = string.Empty;
			userId = string.Empty;
			account = string.Empty;
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			@static.Call("login");
		}
	}

	public virtual void Relogin()
	{
		if (bInit)
		{
			token = string.Empty;
			userId = string.Empty;
			account = string.Empty;
		}
	}

	public virtual void Logout()
	{
	}

	public virtual bool Charge(int amount)
	{
		// The base only checks ME.isInGame.
		if (!ME.isInGame)
		{
			return false;
		}
		return true;
	}

	public virtual void EnterPlatform()
	{
	}

	public virtual bool HasUserCenter()
	{
		return false;
	}

	protected virtual LPCValue GetExtra()
	{
		return Operation.PackArgs("client", Login3rdUI.Platform, "token", token, "3rdplatform", Platform());
	}

	public virtual string GetSendAccount()
	{
		return userId;
	}

	public virtual void Connect(GameObject button, bool relogin = false)
	{
		// Runs _Connect on the Coroutine service, passing the button alongside the routine.
		Coroutine.DispatchService(_Connect(button, relogin), button);
	}

	private IEnumerator _Connect(GameObject button, bool relogin)
	{
		// Clears the recorded platform before any new attempt.
		Sdk3rd.RecordLoginPlatform(string.Empty);
		if (!relogin)
		{
			Login();
		}
		else
		{
			Relogin();
		}
		int startTick = GameUtil.Tick;
		// Waits at most 120000 GameUtil ticks; during the first 5000 the button is un-grayed on
		// each pass. For example, if a token arrives at tick 800, the loop breaks there.
		while (GameUtil.Tick - startTick < 120000)
		{
			if (GameUtil.Tick - startTick < 5000)
			{
				GrayCtr.StopGray(button);
			}
			if (IsLogin())
			{
				break;
			}
			yield return null;
		}
		GrayCtr.StopGray(button);
		// A timeout without a token reports failure and sends nothing to the server.
		if (!IsLogin())
		{
			PhoneTool.OnLogin(string.Format("登录{0}帐号失败", Platform()));
			yield break;
		}
		PhoneTool.OnLogin(string.Format("登录到游戏服务器({0})", Platform()));
		string ip = GameSetting.GetAAAIp();
		int port = GameSetting.GetAAAPort();
		// Debug builds send an empty version string instead of App.ver.
		Operation.CmdLoginAAA.Go(GetSendAccount(), password, ip, port, App.debug ? string.Empty : App.ver, GetExtra());
		GrayCtr.StartGray(button);
		// After 3000, the button stays gray as long as Communicate.IsConnected remains true.
		yield return new WaitForMSeconds(3000f);
		while (Communicate.IsConnected())
		{
			yield return null;
		}
		GrayCtr.StopGray(button);
	}

	public virtual void OnLoginResult(string r)
	{
		Debug.LogWarning("登录完成");
		// Parses "uid=42&token=abc&nick=Bob" into userId "42", token "abc" and account "Bob".
		// Every pair, including other keys, goes into loginInfos, and the value is taken after the
		// first '='. A pair with no '=' makes Substring throw.
		string[] pairs = GameUtil.Explode(r, "&");
		foreach (string pair in pairs)
		{
			int eqIndex = pair.IndexOf("=");
			string key = pair.Substring(0, eqIndex);
			string value = pair.Substring(eqIndex + 1);
			if (key == "uid")
			{
				userId = value;
			}
			if (key == "token")
			{
				token = value;
			}
			if (key == "nick")
			{
				account = value;
			}
			loginInfos[key] = value;
		}
	}

	public virtual void OnLogout(string r)
	{
		// In game, outside the Login scene and not loading, this issues a logout command;
		// otherwise it disconnects once loading ends.
		if (ME.isInGame && SceneM.currScene != "Login" && !SceneM.IsLoading)
		{
			Debug.Log("帐号注销了，退回到登录页面");
			ReconnectCtr.normalDisconnect = true;
			Operation.CmdLogout.Go();
		}
		else
		{
			Coroutine.DispatchService(DelayLogout());
		}
		// Runs in both branches, so IsLogin turns false at once.
		token = string.Empty;
	}

	private IEnumerator DelayLogout()
	{
		while (SceneM.IsLoading)
		{
			yield return null;
		}
		yield return new WaitForMSeconds(100f);
		Communicate.Disconnect();
	}

	public bool HasForum()
	{
		if (config == null)
		{
			return false;
		}
		if (config.ContainsKey("forum") && !string.IsNullOrEmpty(config["forum"]))
		{
			return true;
		}
		return false;
	}

	public void OpenForum()
	{
		if (HasForum())
		{
			Application.OpenURL(config["forum"]);
		}
	}

	/// <summary>
	/// Looked up again on each access; returns null when config3rd.ini has no section named by
	/// Platform().
	/// </summary>
	public Dictionary<string, string> config
	{
		get
		{
			return GetConfig(Platform());
		}
	}

	public virtual string detailId
	{
		get
		{
			// A new GUID without dashes is made per access. With detail "0" it is returned alone,
			// with "1" as "serverID_guid", and otherwise, including when the key is missing, as
			// "serverID_userId_guid".
			string text = Guid.NewGuid().ToString();
			text = text.Replace("-", string.Empty);
			Dictionary<string, string> cfg = config;
			string detail = (cfg != null && cfg.ContainsKey("detail")) ? cfg["detail"] : null;
			if (detail == "0")
			{
				return text;
			}
			if (detail == "1")
			{
				return string.Concat(ME.serverID, "_", text);
			}
			return string.Format("{0}_{1}_{2}", ME.serverID, userId, text);
		}
	}

	/// <summary>
	/// A channel build: is3rd=1 in the [common] section of config3rd.ini.
	/// </summary>
	public static bool is3rd
	{
		get
		{
			Dictionary<string, string> common = GetConfig("common");
			return common != null && common.ContainsKey("is3rd") && common["is3rd"] == "1";
		}
	}

	private static Dictionary<string, Dictionary<string, string>> _config = null;

	public static void InitConfig()
	{
		// Replaces the whole table; later GetConfig calls see only the newly read file.
		_config = global::Logic.IniFile.ReadWholeIni(FileUtil2.ReadFile(Application.streamingAssetsPath + "/config3rd.ini"));
	}

	public static Dictionary<string, string> GetConfig(string platform)
	{
		// The first GetConfig call loads the file; later calls reuse the table.
		if (_config == null)
		{
			InitConfig();
		}
		if (!_config.ContainsKey(platform))
		{
			return null;
		}
		return _config[platform];
	}

	public void OnEvent(string type, string value)
	{
		// Forwards the event pair to the current Android activity's OnEvent method.
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject @static = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		@static.Call("OnEvent", type, value);
	}
}
