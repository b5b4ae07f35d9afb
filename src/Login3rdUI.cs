/*
 * Drives the start button of the third-party SDK login screen. When SdkBase.is3rd is false the
 * object hides itself; otherwise a click greys the button's parent and asks Sdk3rd to connect. The
 * grey state also works as a busy lock, because clicks are ignored while the parent is grey, and
 * EnableStartBtn clears it from outside. Start waits until the sprite is valid before sizing both
 * sprites to their pixel size.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Net.Sockets;
public class Login3rdUI : MonoBehaviour
{
	public static Login3rdUI instance;
	public CButton startButton;
	public CButton btnSwitchAccount91;
	public CButton btnEnter91;
	public UISprite startSprite;

	private void Awake()
	{
		Scheduler.Call(() =>
		{
			instance = this;
			if (!SdkBase.is3rd)
			{
				gameObject.SetActive(false);
				return;
			}

			// Clicks arriving while the parent is grey are dropped, so a login already in progress
			// is not started a second time.
			startButton.ClickHandler += delegate(GameObject sender)
			{
				if (GrayCtr.IsGray(startButton.transform.parent.gameObject))
				{
					return;
				}
				PhoneTool.OnLogin("开始登录游戏");
				OnStartGame();
			};

			btnEnter91.gameObject.SetActive(false);
			btnSwitchAccount91.gameObject.SetActive(false);
			if (btnEnter91.gameObject.activeInHierarchy && !btnSwitchAccount91.gameObject.activeInHierarchy)
			{
				btnEnter91.transform.position = btnSwitchAccount91.transform.position;
			}
		});
	}

	IEnumerator Start()
	{
		while (!startSprite.isValid)
		{
			yield return null;
		}
		startSprite.MakePixelPerfect();
		startButton.GetComponent<UISprite>().MakePixelPerfect();
	}

	public void OnStartGame()
	{
		GrayCtr.StartGray(startButton.transform.parent.gameObject);
		// The second argument is false here and true in OnSwitchAccount; that is the only
		// difference between the two connect calls.
		Sdk3rd.instance.Connect(startButton.transform.parent.gameObject, false);
	}

	public void EnableStartBtn()
	{
		// The null check lets this be called when startButton is not assigned.
		if (startButton != null)
		{
			GrayCtr.StopGray(startButton.transform.parent.gameObject);
		}
	}

	void OnSwitchAccount()
	{
		GrayCtr.StartGray(startButton.transform.parent.gameObject);
		Sdk3rd.instance.Connect(startButton.transform.parent.gameObject, true);
	}

	public static string Platform
	{
		get { return "android"; }
	}
	IEnumerator _CheckGray()
	{
		// Keeps the button grey for at least three seconds, then for as long as Logic.Communicate
		// reports a live connection.
		GrayCtr.StartGray(startButton.transform.parent.gameObject);
		yield return new WaitForSeconds(3);
		while (Logic.Communicate.IsConnected())
		{
			yield return null;
		}
		GrayCtr.StopGray(startButton.transform.parent.gameObject);
	}
}
