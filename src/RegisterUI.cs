/*
 * Runs the account-registration form: it checks the inputs, sends them to a web endpoint and, on
 * success, switches to the login form and starts a login. The register button and the Enter key
 * both run the OnRegister coroutine, and their completion callbacks clear the gray state. The gray
 * state of the register button's parent acts as the busy flag that blocks repeat submits and the
 * back button. Update also trims every input and cycles focus with Tab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LitJson;
using Logic;

public class RegisterUI : MonoBehaviour
{
	public GameObject loginUI;
	public GameObject registerUI;
	
	public UIInput accountInput;
	public UIInput passwordInput;
	public UIInput passwordInput2;
	
	public CButton registerBtn;
	public CButton startBtn;
	
	void Awake()
	{
		Scheduler.Call(
			delegate()
			{
				// When the official login is hidden, the form deactivates itself, but its buttons
				// are still wired.
				if (LoginUtil.showOfficial == false)
					gameObject.SetActive(false);
				
				startBtn.ClickHandler += delegate(GameObject sender)
				{
					if (GrayCtr.IsGray(registerBtn.transform.parent.gameObject)) return;
					
					loginUI.SetActive(true);
					registerUI.SetActive(false);
				};
				
				registerBtn.ClickHandler += delegate(GameObject sender)
				{
					Coroutine.DispatchService(OnRegister(), gameObject, delegate
					{
						GameObject go = registerBtn.transform.parent.gameObject;
						GrayCtr.StopGray(go);						
					});
				};
			}
		);
	}
	
	void Update()
	{
		Scheduler.Call(
			delegate()
			{
				// Leading and trailing spaces are stripped as they are typed.
				accountInput.text = accountInput.text.Trim();
				passwordInput.text = passwordInput.text.Trim();
				passwordInput2.text = passwordInput2.text.Trim();
				
				if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
				{
					Coroutine.DispatchService(OnRegister(), gameObject, delegate()
					{
						GameObject go = registerBtn.transform.parent.gameObject;
						GrayCtr.StopGray(go);						
					});
				}
				
				if (Input.GetKeyDown(KeyCode.Tab))
				{
					// Focus cycles account, password, confirmation, account. With no field
					// selected, Tab does nothing.
					if (accountInput.selected)
					{
						accountInput.selected = false;
						passwordInput.selected = true;
						passwordInput2.selected = false;
					}
					else if (passwordInput.selected)
					{
						accountInput.selected = false;
						passwordInput.selected = false;
						passwordInput2.selected = true;
					}
					else if (passwordInput2.selected)
					{
						accountInput.selected = true;
						passwordInput.selected = false;
						passwordInput2.selected = false;	
					}
				}
			}
		);
	}
	
	IEnumerator OnRegister()
	{
		GameObject parent = registerBtn.transform.parent.gameObject;
		// Grayed means a request is already running, so a second press is ignored.
		if (GrayCtr.IsGray(parent)) yield break;
		
		string account = accountInput.text.Trim();
		if (account == string.Empty)
		{
			App.alart.Show(L.LOGIN_INPUT_ACCOUNT_ERR);
			yield break;
		}
		
		Regex mail_check = new Regex(@"^([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9]{2,4})+$");		
		if (mail_check.IsMatch(account) == false)
		{
			App.alart.Show(L.REGISTER_ACCOUNT_FORMAT_ERR);
			yield break;
		}
		
		string password = passwordInput.text.Trim();
		if (password == string.Empty)
		{
			App.alart.Show(L.LOGIN_INPUT_PASSWORD_ERR);
			yield break;
		}
		
		string password2 = passwordInput2.text.Trim();
		if (password2 == string.Empty)
		{
			App.alart.Show(L.LOGIN_INPUT_PASSWORD_ERR2);
			yield break;
		}
		
		if (password2 != password)
		{
			App.alart.Show(L.LOGIN_INPUT_PASSWORD_SAME);
			yield break;
		}
		
		GrayCtr.StartGray(parent);
		
		// The signature is an MD5 of the account, the password and a fixed key joined together;
		// the password itself is sent only as its MD5.
		string sign = Logic.WebUrlM.md5(string.Format("{0}{1}{2}", account, password, "REGISTRATION_SIGN_KEY"));
		
		WWW www = new WWW(string.Format("http://accounts.example/register.do?username={0}&password={1}&sign={2}&rccid={3}", account, Logic.WebUrlM.md5(password), sign, Logic.GameSetting.GetRCCID() == null ? string.Empty : Logic.GameSetting.GetRCCID()));
		
		
		while (!www.isDone) yield return null;

		// Every exit after StartGray stops the gray, so the form unlocks whether the server
		// accepts, the server rejects, or the request fails.
		if (string.IsNullOrEmpty(www.error))
		{
			JsonReader jr = new JsonReader(www.text.Trim());
			JsonData data = JsonMapper.ToObject(jr);
			if (data["status"].Equals("OK"))
			{
				Debug.Log("注册帐号成功，开始登录");
				PlayerPrefs.SetString("account", account);
				PlayerPrefs.SetString("password", password);
				
				App.alart.Show(L.RegisterUI_1);
				yield return new WaitForMSeconds(2000);
				loginUI.SetActive(true);
				registerUI.SetActive(false);
				LoginUI.StartLogin();		
			}
			else
			{
				GrayCtr.StopGray(parent);
				App.alart.Show(data["message"].ToString());
				yield break;
			}
		}
		else
		{
			App.alart.Show(L.REGISTER_NEW_ERR);
			GrayCtr.StopGray(parent);
			yield break;
		}
		
		GrayCtr.StopGray(parent);
	}

	#region char_name

	public string ChannelName
	{
		get
		{
			string rccid = Logic.GameSetting.GetRCCID();
			// A non-empty RCCID is returned as is. Otherwise the name is built from four constant
			// parts.
			if (string.IsNullOrEmpty(rccid) == false) return rccid;
			string channelName = string.Empty;
			
			channelName += "VELLANO_";
			channelName += "IMD_";
			channelName += "GOOGLEPLAY_";
			channelName += "EN";
			return channelName;
		}
	}

	#endregion
}
