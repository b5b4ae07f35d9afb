/*
 * Handles logins through VellaNo, either with an account and password or with a Facebook-based
 * flow, and sends both to CmdLoginAAA. Static state keeps the last credentials and a flag for
 * which method was used, so Reconnect can repeat that login. The single component instance runs
 * the Facebook coroutine and reports each successful game login to a log URL.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class VellaNo : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; FaceBookLogin uses it, so that method needs the component to have woken first.
    /// </summary>
    private static VellaNo instance;

    void Awake()
    {
        instance = this;
        gameObject.AddComponent<FaceBookApi>();
        Logic.ME.eventLoginOK += OnLoginOK;
    }

    void OnDestroy()
    {
        Logic.ME.eventLoginOK -= OnLoginOK;
    }

    void OnLoginOK()
    {
        OnLogin();
    }

    /// <summary>
    /// Kept so Reconnect can replay a login by password; uid is only filled by the Facebook flow,
    /// which clears it when it starts.
    /// </summary>
    static string account = string.Empty;
    static string password = string.Empty;
    public static string uid = string.Empty;
    public static bool fbLogin = false;

    public static void Login(string account, string password)
    {
        fbLogin = false;
        Sdk3rd.RecordLoginPlatform(string.Empty);
        string ip = Logic.GameSetting.GetAAAIp();
        int port = Logic.GameSetting.GetAAAPort();
        // The stored credentials are updated after the login command is sent.
        Logic.Operation.CmdLoginAAA.Go(account, password, ip, port, App.debug ? string.Empty : App.ver, Logic.Operation.PackArgs("client", Login3rdUI.Platform, "3rdplatform", "vellano"));
        VellaNo.account = account;
        VellaNo.password = password;
    }

    public static void FaceBookLogin()
    {
        // Cancels any Facebook login still in progress, so only one polling loop runs at a time.
        instance.StopAllCoroutines();
        instance.StartCoroutine(instance._FaceBookLogin());
    }

    public static void Reconnect()
    {
        // Returns without doing anything when the last login was by password and no credentials
        // were ever stored.
        if (!fbLogin && (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password)))
        {
            return;
        }
        if (!fbLogin)
        {
            Login(account, password);
        }
        else
        {
            FaceBookLogin();
        }
    }

    public static void OnLogin()
    {
        Coroutine.DispatchService(_OnLogin());
    }

    static IEnumerator _OnLogin()
    {
        // The sign is md5 over "14", the server id and a fixed suffix; the response is waited on
        // but never read.
        string url = string.Format("http://www.partner-portal.example/gamelog.do?gid=14&sid={0}&fid=&uid={1}&sign={2}",
            Logic.ME.serverID, uid, Logic.WebUrlM.md5("14" + Logic.ME.serverID.ToString() + "YOUR_APP_SECRET")
            );
        WWW www = new WWW(url);
        while (!www.isDone) yield return null;
    }

    IEnumerator _FaceBookLogin()
    {
        // Cleared so that a failed flow leaves no uid from an earlier login.
        uid = string.Empty;
        FaceBookApi api = GetComponent<FaceBookApi>();
        FaceBookApi.Login();
        while (true)
        {
            yield return null;
            // Polls once per frame until Facebook reports a login and user info has arrived; there
            // is no timeout.
            if (api.userInfo.Count == 0 || !FB.IsLoggedIn)
            {
                continue;
            }

            string birthyear = "1981";
            string birthmonth = "10";
            string birthday = "10";
            
            WWW www2 = new WWW("http://login.partner-portal.example/fb/sign.php");
            yield return www2;
            if (!string.IsNullOrEmpty(www2.error))
            {
                Debug.LogWarning("访问vellano域失败：" + www2.error);
                yield break;
            }

            // The first line of the response is taken as time and the second as sign; both are
            // passed on to CmdLoginAAA.
            string[] arr = Logic.GameUtil.Explode(www2.text, "\n");
            string time = arr[0];
            string sign = arr[1];
            WWW www = new WWW(
                string.Format("{0}uid={1}&email={2}&birthyear={3}&birthmonth={4}&birthday={5}&sign={6}",
                    "http://www.partner-portal.example/fblogin.do?", 
                    api.userInfo["id"], 
                    WWW.EscapeURL(api.userInfo["email"] as string),
                    birthyear, birthmonth, birthday,
                    sign
                ));
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogWarning("访问vellano域失败：" + www.error);
                yield break;
            }
            JsonReader jr = new JsonReader(www.text.Trim());
            JsonData data = JsonMapper.ToObject(jr);
            // Only a status of "OK" goes on to the game login; any other status ends the flow with
            // uid left empty.
            if (!data["status"].Equals("OK"))
            {
                Debug.LogWarning("登录失败：" + www.text);
                yield break;
            }
            api.userInfo["vellano_id"] = (string)(JsonData)data["uid"];
            Debug.LogWarning("得到VELLANO的用户ID:" + api.userInfo["vellano_id"]);

            // fbLogin is set only here, after success, so Reconnect repeats the Facebook flow only
            // when it worked.
            uid = (string)api.userInfo["vellano_id"];
            fbLogin = true;
            Sdk3rd.RecordLoginPlatform(string.Empty);
            string ip = Logic.GameSetting.GetAAAIp();
            int port = Logic.GameSetting.GetAAAPort();
            Logic.Operation.CmdLoginAAA.Go(uid, string.Empty, ip, port, App.debug ? string.Empty : App.ver, Logic.Operation.PackArgs("client", Login3rdUI.Platform, "time", time, "sign", sign, "3rdplatform", "vellano_fb"));
            // Leaves the polling loop after the one login command has been sent.
            break;
        }
    }
}
