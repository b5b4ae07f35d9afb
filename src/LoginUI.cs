/*
 * Runs the official account-and-password login form, which stays visible only when
 * LoginUtil.showOfficial is true. Saved credentials come from the PlayerPrefs keys "account" and
 * "password". Two checkboxes decide whether each one is remembered, and clearing the account box
 * also clears and deletes the password. A login can start from the start button, from Enter, or
 * from StartLogin, which reloads the saved values and runs CheckVersionUpdate first. Every path
 * ends in the OnLogin coroutine, which keeps the start button's parent grey as a lock until the
 * connection drops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Logic;

public class LoginUI : MonoBehaviour
{
	public GameObject loginUI;
	public GameObject registerUI;
	public UIInput accountInput;
	public UIInput passwordInput;
	public CButton registerBtn;
	public CButton startBtn;
	public GameObject accountCheckBox;
	public GameObject passwordCheckBox;
	public GameObject accountCheck;
	public GameObject passwordCheck;
	
	public CButton fbBtn;
	public CButton gameCenterBtn;
	public CButton amazonBtn;

	/// <summary>
	/// Set in Awake so that the static StartLogin can reach the form.
	/// </summary>
	private static LoginUI instance;
	private bool accountChecked = true;
	private bool passwordCheched = true;

	void Awake()
	{
		Scheduler.Call(() =>
		{
			instance = this;

			// Deactivating does not return, so all the handlers below are still attached.
			if (!LoginUtil.showOfficial)
			{
				gameObject.SetActive(false);
			}

			string account = PlayerPrefs.GetString("account");
			string password = PlayerPrefs.GetString("password");

			loginUI.SetActive(true);
			registerUI.SetActive(false);
			SetDefault(account, password);

			startBtn.ClickHandler += delegate(GameObject sender)
			{
				Coroutine.DispatchService(OnLogin(), gameObject);
			};

			registerBtn.ClickHandler += delegate(GameObject sender)
			{
				// Switching to registration is blocked while a login has the start button's parent
				// greyed.
				GameObject parent = startBtn.transform.parent.gameObject;
				if (GrayCtr.IsGray(parent))
				{
					return;
				}

				loginUI.SetActive(false);
				registerUI.SetActive(true);
			};
			accountCheckBox.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
			{
				accountChecked = !accountChecked;


				// Turning remember-account on saves the account currently typed, with '#' turned
				// back into '@'.
				if (accountChecked)
				{

					accountCheck.SetActive(true);
					passwordCheckBox.SetActive(true);

					PlayerPrefs.SetString("account", accountInput.text.Trim().Replace("#", "@"));
				}
				else
				{
					// Without a remembered account, the password box is hidden, and both the
					// password flag and the saved password are cleared.
					passwordCheckBox.SetActive(false);
					accountCheck.SetActive(false);

					PlayerPrefs.DeleteKey("account");


					passwordCheched = false;
					passwordCheck.SetActive(false);
					passwordCheckBox.SetActive(false);

					PlayerPrefs.DeleteKey("password");
				}

			};

			passwordCheckBox.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
			{
				passwordCheched = !passwordCheched;

				if (passwordCheched)
				{
					passwordCheck.SetActive(true);

					PlayerPrefs.SetString("password", passwordInput.text.Trim());
				}
				else
				{
					passwordCheck.SetActive(false);
					PlayerPrefs.DeleteKey("password");

				}

			};
			
			// The Facebook button's parent is placed 72 units above the register button's parent
			// and is always shown.
			Vector3 localPositon = registerBtn.transform.parent.localPosition;
			localPositon += Vector3.up * 72;
			fbBtn.transform.parent.gameObject.transform.localPosition = localPositon;
			fbBtn.transform.parent.gameObject.SetActive(true);
			fbBtn.ClickHandler += delegate(GameObject sender)
			{
				App.alart.Show(L.CmdLoginAAA_1);
				VellaNo.FaceBookLogin();
			};
		});
	}

	void Start()
	{
		accountCheck.SetActive(accountChecked);
		passwordCheck.SetActive(passwordCheched);
	}

	void Update()
	{
		Scheduler.Call(() =>
		{
			// Both inputs are trimmed every frame, so leading and trailing spaces never stay in
			// either field.
			accountInput.text = accountInput.text.Trim();
			passwordInput.text = passwordInput.text.Trim();

			if (Input.GetKeyDown(KeyCode.Tab))
			{
				// Tab swaps focus between the two fields; when neither is focused it does nothing.
				if (accountInput.selected)
				{
					accountInput.selected = false;
					passwordInput.selected = true;
				}
				else if (passwordInput.selected)
				{
					accountInput.selected = true;
					passwordInput.selected = false;
				}
			}

			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
			{
				Coroutine.DispatchService(OnLogin(), gameObject);
			}
		});
	}

	/// <summary>
	/// Forces account remembering on and fills the account field. The password field and its check
	/// are set only when the saved password is non-empty; otherwise the field keeps its current
	/// text.
	/// </summary>
	void SetDefault(string account, string password)
	{

		accountChecked = true;
		accountCheck.SetActive(true);
		accountInput.text = account;

		if (accountChecked)
		{
			accountCheck.SetActive(true);

			if (!string.IsNullOrEmpty(password))
			{
				passwordCheched = true;
				passwordCheck.SetActive(true);
				passwordInput.text = password;

			}
			if (passwordCheched)
			{
				passwordCheck.SetActive(true);

			}
		}
		else
		{
			passwordCheckBox.SetActive(false);

		}
	}

	//版本号检测
	void CheckVersionUpdate()
	{

		// The server version from ServerListM is newer than App.ver, so the Google Play page built
		// from the bundle_name config entry is offered.
		if (App.ver.CompareTo(ServerListM.Ver) < 0)
		{
			string url = string.Empty;
			Dictionary<string, string> config = SdkBase.GetConfig("ixrinia_googleplay");
			url = string.Format(@"market://details?id={0}", (config["bundle_name"]));
			if (!string.IsNullOrEmpty(url))
			{
				// Confirming opens the store and quits after 1000. Cancelling quits after 5000
				// when the update is forced; otherwise the login goes ahead anyway.
				MenuFactory.ShowBoolDialog(
					L.VER_UPDATE_CLUE2, string.Empty,
					delegate(GameObject dialog)
					{
						Application.OpenURL(url);
						GameInitCtr.AutoQuit(1000);
					},
					delegate(GameObject dialog)
					{
						if (ServerListM.ForceUpdate)
						{
							App.alart.Show(L.VER_CANCEL);
							GameInitCtr.AutoQuit(5000);
						}
						else
						{
							Coroutine.DispatchService(OnLogin(), instance.gameObject);
						}
					}
					);
				return;
			}
		}

		Coroutine.DispatchService(OnLogin(), instance.gameObject);
	}

	IEnumerator OnLogin()
	{

		// A greyed parent means a login is already running, so this run ends at once.
		GameObject parent = startBtn.transform.parent.gameObject;
		if (GrayCtr.IsGray(parent))
		{
			yield break;
		}

		string account = accountInput.text.Trim();
		if (account == string.Empty)
		{
			App.alart.Show(L.LOGIN_INPUT_ACCOUNT_ERR);
			yield break;
		}

		string password = passwordInput.text.Trim();
		if (string.IsNullOrEmpty(password))
		{
			App.alart.Show(L.LOGIN_INPUT_PASSWORD_ERR);
			yield break;
		}

		// Credentials are saved only after Login has been called, and only for the boxes that are
		// ticked.
		VellaNo.Login(account, password);

		//点击开始游戏时保存账号
		if (accountChecked)
		{
			PlayerPrefs.SetString("account", account);
		}

		if (passwordCheched)
		{
			PlayerPrefs.SetString("password", password);
		}

		// Keeps the form locked for at least 3000 ms, then for as long as Logic.Communicate
		// reports a live connection.
		GrayCtr.StartGray(parent);
		yield return new WaitForMSeconds(3000);
		while (Logic.Communicate.IsConnected())
		{
			yield return null;
		}
		GrayCtr.StopGray(parent);
	}

	public static void StartLogin()
	{
		if (instance == null)
		{
			return;
		}
		string account = PlayerPrefs.GetString("account");
		string password = PlayerPrefs.GetString("password");

		instance.SetDefault(account, password);

		// SetDefault leaves the field untouched when the saved password is empty, so this line is
		// what clears it in that case.
		instance.passwordInput.text = password;

		instance.CheckVersionUpdate();
	}
}
