/*
 * Runs game startup as coroutines. Awake begins the font check and the server-list download in
 * parallel, while Start's Init loads fonts, config, built-in resources and App, then waits for
 * App, Pool and the server list before setting the static init flag. If the server list fails, an
 * alert is shown and the app exits after a delay, so init never becomes true.
 */
using System.Collections;
using Logic;
using UnityEngine;

public class GameInitCtr : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; AutoQuit depends on it to host its coroutine.
	/// </summary>
	private static GameInitCtr instance = null;

	public static bool init = false;

	/// <summary>
	/// Set only by a successful LoadServerList; Init polls it as its last gate.
	/// </summary>
	public bool serverlistGot;

	private void Awake()
	{
		Scheduler.Add("游戏初始化开始");
		instance = this;
		StartCoroutine(CheckFont());
		StartCoroutine(LoadServerList());
	}

	private void Start()
	{
		StartCoroutine(Init());
	}

	private IEnumerator CheckFont()
	{
		Scheduler.Add("开始确认本机使用的字体");
		// Stays false unless the request succeeds and returns exactly "0".
		App.dynamicFont = false;
		string device = SystemInfo.deviceModel;
		// Spaces are replaced with underscores before the model name goes into the query string.
		device = device.Replace(" ", "_");
		WWW w = new WWW("http://res.font.example/font.php?device=" + device);
		while (!w.isDone)
		{
			yield return null;
		}
		if (string.IsNullOrEmpty(w.error))
		{
			App.dynamicFont = w.text == "0";
		}
		if (App.dynamicFont)
		{
			FontSwitchCtr.SwitchFont();
		}
		Scheduler.Add("字体确认完毕");
	}

	private IEnumerator Init()
	{
		// Init starts half a second after Start, giving Awake's coroutines a head start.
		yield return new WaitForSeconds(0.5f);
		ClientLogUtil.Log(101);
		Scheduler.Add("开始加载字体");
		App.artFont = (Resources.Load("font/artfont") as GameObject).GetComponent<UIFont>();
		FontSwitchCtr.SwitchFont();
		// Two empty frames let the font switch take effect before the next step.
		yield return null;
		yield return null;
		Scheduler.Add("字体加载结束");
		ClientLogUtil.Log(102);
		Scheduler.Add("开始加载配置");
		GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("etc/GameConfig");
		Object.Instantiate(prefab);
		Scheduler.Add("加载配置完成");
		ClientLogUtil.Log(103);
		Scheduler.Add("内置资源初始化开始");
		BuiltinResourceM.Init();
		ClientLogUtil.Log(104);
		Scheduler.Add("App初始化开始");
		App.Init();
		Scheduler.Add("App初始化完成");
		// LoadSDK is started but not yielded on, so Init does not wait for the SDK to load.
		StartCoroutine(LoadSDK());
		while (!App.IsInit)
		{
			yield return null;
		}
		while (Pool.instance == null)
		{
			yield return null;
		}
		Pool.Init();
		while (!serverlistGot)
		{
			yield return null;
		}
		Scheduler.Add("服务器列表获取完毕");
		ClientLogUtil.Log(105);
		init = true;
		Scheduler.Add("游戏初始化全部完成");
		ADSupport.ActivateAD("init", string.Empty, string.Empty, string.Empty);
	}

	private IEnumerator LoadServerList()
	{
		Scheduler.Add("开始获取服务器列表");
		// The app version is appended as a query parameter.
		WWW www = new WWW(string.Format("{0}?ver={1}", GameSetting.ServerlistFilePath, App.ver));
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			PhoneTool.OnLogin(L.GameInitCtr_1);
			App.alart.Show(L.GameInitCtr_2);
			// Exits through AutoQuit, so Init keeps waiting until App.Exit runs.
			AutoQuit(5000f);
		}
		else
		{
			Debug.Log("服务器列表获取成功：" + www.text);
			ServerListM.Set(www.text);
			serverlistGot = true;
		}
	}

	private IEnumerator LoadSDK()
	{
		// An official build (is3rd off) loads no platform SDK, so this coroutine ends at once.
		if (!SdkBase.is3rd)
		{
			yield break;
		}
		while (!Sdk3rd.isLoad)
		{
			yield return null;
		}
	}

	private IEnumerator _AutoQuit(float timeout)
	{
		yield return new WaitForMSeconds(timeout);
		App.Exit();
	}

	/// <summary>
	/// Runs on the Coroutine service, which Scheduler.Update ticks every frame; it needs Awake to
	/// have set instance.
	/// </summary>
	public static void AutoQuit(float timeout)
	{
		Coroutine.DispatchService(instance._AutoQuit(timeout));
	}
}
