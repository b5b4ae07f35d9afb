/*
 * Offers to reconnect after an unexpected disconnect. A login-notify hook clears the static
 * normalDisconnect flag, so only a disconnect after a successful login is handled. The flag is set
 * back at once, so one drop produces one prompt. The prompt waits until the Login scene is
 * current. It then either restarts the third-party login through Login3rdUI or logs in again with
 * the account data held in AccountInfo.
 */
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using static Logic.Communicate;
using UnityEngine;

public class ReconnectCtr : MonoBehaviour
{
    public static bool normalDisconnect = true;

    private void Start()
    {
        // The hook is registered under this instance's ID so that OnDestroy removes exactly this
        // registration.
        MsgM.RegisterDoneHook("MSG_LOGIN_NOTIFY_OK",
            GetInstanceID().ToString(),
            delegate(string cmd, LPCValue para)
            {
                normalDisconnect = false;
            }
           );

        MsgM.eventDisconnect += OnDisconnect;
    }

    private void OnDestroy()
    {
        MsgM.eventDisconnect -= OnDisconnect;
        MsgM.RemoveDoneHook("MSG_LOGIN_NOTIFY_OK", GetInstanceID().ToString());
    }

    private void OnDisconnect()
    {
        if (normalDisconnect)
        {
            return;
        }

        // Reset before prompting so a further disconnect event is ignored until the next
        // successful login.
        normalDisconnect = true;

        Coroutine.DispatchService(_OnDisconnect(), gameObject);
    }

    IEnumerator _OnDisconnect()
    {
        while (SceneM.CurrScene != "Login")
        {
            yield return null;
        }

        MenuFactory.ShowBoolDialog(
            L.ReconnectCtr_1, string.Empty,
            delegate(GameObject dialog)
            {
                if (SdkBase.is3rd)
                {
                    Login3rdUI.instance.OnStartGame();
                }
                else
                {
                    Reconnect();
                }
            }
            );
    }

    void Reconnect()
    {

        // Without a stored password, the express login is repeated with the saved account and the
        // express IP and port, falling back to loopback.
        if (AccountInfo.Query("password") == null)
        {
            string account = AccountInfo.Query("account", string.Empty);
            string ip = GameSetting.GetExpressIp();
            int port = GameSetting.GetExpressPort();

            if (string.IsNullOrEmpty(ip))
            {
                ip = "127.0.0.1";
            }
            CmdLogin.Go(account, ip, port);
            return;
        }

        Sdk3rd.RecordLoginPlatform(string.Empty);

        string account2 = AccountInfo.Query("account", string.Empty);
        string password = AccountInfo.Query("password", string.Empty);
        string ip2 = AccountInfo.Query("aaa_ip", "127.0.0.1");
        int port2 = AccountInfo.Query("aaa_port", 8001);
        string loginPlatform = "android";

        CmdLoginAAA.Go(account2, password, ip2, port2,
            App.debug ? string.Empty : App.ver,
            Operation.PackArgs("client", loginPlatform));

    }
}
