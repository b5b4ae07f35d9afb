/*
 * Shows an on-screen express login button, drawn with Unity's immediate-mode GUI, only when
 * GameSetting returns an express IP. Pressing it sends the typed account straight to CmdLogin at
 * the express address and port, then remembers the account in PlayerPrefs.
 */
using UnityEngine;
using Logic;
using static Logic.Operation;
using static Logic.Communicate;
using System;

/// <summary>
/// 登录处理脚本
/// </summary>
public class LoginHandler : MonoBehaviour
{
    /// <summary>
    /// 账号输入框
    /// </summary>
    public UIInput accountInput;
    /// <summary>
    /// 是否能够快速登录
    /// </summary>
    private bool enableExpressLogin;


    void Awake()
    {
        // The flag is decided once, here; a later change to the express IP setting is not picked
        // up.
        Scheduler.Call(() =>
        {
            if (GameSetting.GetExpressIp() != null)
            {
                enableExpressLogin = true;
            }
        });
    }

    void OnGUI()
    {
        if (!enableExpressLogin)
        {
            return;
        }
        Rect rect = new Rect(0, 0, 150, 50);

        // Centred horizontally and shifted 200 to the left, then lifted 80 pixels per 768 of
        // screen height above the bottom edge; on a 1024x768 screen the rect lands at x 237, y
        // 638.
        rect.x = (Screen.width - rect.width) / 2 - 200;
        rect.y = Screen.height - rect.height - 80 * Screen.height / 768;

        if (GUI.Button(rect, "快速登录"))
        {
            string account = accountInput.text.Trim();

            if (account == string.Empty)
            {
                App.log.Trace("ExpressLoginButton.cs", "请输入帐号名！");
                return;
            }

            // The account is sent with '#' in place of '@' but stored with '@' again, the form
            // LoginUI reads back.
            account = account.Replace("@", "#");

            string ip = GameSetting.GetExpressIp();
            int port = GameSetting.GetExpressPort();

            // A non-null but empty IP still enables the button, so loopback is used as the
            // fallback address.
            if (string.IsNullOrEmpty(ip))
            {
                ip = "127.0.0.1";
            }

            AccountInfo.Clear();
            AccountInfo.Set("account", account);

            CmdLogin.Go(account, ip, port);
            PlayerPrefs.SetString("account", account.Replace("#", "@"));
        }
    }
}
