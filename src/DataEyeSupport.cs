/*
 * A Unity component that, once the game signals a successful login, passes the account, server ID
 * and level to its static reporting methods. At that point it also registers triggers on five
 * currency fields of the user's record. Each later change to one of those fields calls SetCoinNum
 * with the field's fresh value and its name. The login handler is attached through Scheduler.Call
 * in Awake and detached in OnDestroy.
 */
using UnityEngine;
using System.Security.Cryptography;

public class DataEyeSupport : MonoBehaviour
{
	static string AppKey = "YOUR_DATAEYE_APP_KEY";
	public string ChannelName
    {
        get
        {
            string channelName = string.Empty;

            // The parts are joined with underscores and the last adds none, giving
            // "VELLANO_IMD_GOOGLEPLAY_EN".
            channelName += "VELLANO" + "_";
            channelName += "IMD" + "_";
            channelName += "GOOGLEPLAY" + "_";
            channelName += "EN";

            return channelName;
        }
    }
    void Start()
    {
        Scheduler.Call(() =>
        {
        });
    }

    void Awake()
    {
        Scheduler.Call(() =>
        {
            // The handler is attached inside the callback handed to Scheduler.Call, so when it is
            // attached depends on Scheduler, not on Awake itself.
            Logic.ME.eventLoginOK += OnLoginOK;
        });
    }

    void OnDestroy()
    {
        // Removal is done directly, not through Scheduler.Call. Removing a delegate that was never
        // added leaves a C# event unchanged.
        Logic.ME.eventLoginOK -= OnLoginOK;
    }

    void OnLoginOK()
    {
        // An empty string is passed as the fallback when the account entry cannot be found.
        Login(Logic.Communicate.AccountInfo.Query("account", string.Empty));
        SetGameServer(Logic.ME.serverID.ToString());
        // QueryAttrib's result is passed straight to SetLevel(int), so the "level" attribute is
        // read as an integer.
        SetLevel(Logic.ME.user.QueryAttrib("level"));
    }

    void OnApplicationPause(bool pauseStatus)
    {
    }

    public static void Login(string account)
    {
        // Each trigger is named "DataEyeSupport_" plus the single field it watches, and each one
        // reports that field under its own name as coinType. For example, a change to "gem" calls
        // SetCoinNum with the gem value and "gem".
        Logic.ME.user.dbase.RegisterTriggerField("DataEyeSupport_money",
                                                    new string[] { "money" },
                                                    new Task(
            delegate(object para, object[] list)
            {
                // The value is read again from the user record instead of being taken from the
                // delegate's para or list arguments.
                SetCoinNum(Logic.ME.user.QueryAttrib("money"),
                           "money");
            }));

        Logic.ME.user.dbase.RegisterTriggerField("DataEyeSupport_gem",
                                                    new string[] { "gem" },
                                                    new Task(
            delegate(object para, object[] list)
            {
                SetCoinNum(Logic.ME.user.QueryAttrib("gem"),
                           "gem");
            }));

        Logic.ME.user.dbase.RegisterTriggerField("DataEyeSupport_bind_gem",
                                                    new string[] { "bind_gem" },
                                                    new Task(
            delegate(object para, object[] list)
            {
                SetCoinNum(Logic.ME.user.QueryAttrib("bind_gem"),
                           "bind_gem");
            }));

        Logic.ME.user.dbase.RegisterTriggerField("DataEyeSupport_shop_gem",
                                                    new string[] { "shop_gem" },
                                                    new Task(
            delegate(object para, object[] list)
            {
                SetCoinNum(Logic.ME.user.QueryAttrib("shop_gem"),
                           "shop_gem");
            }));

        Logic.ME.user.dbase.RegisterTriggerField("DataEyeSupport_gang_gem",
                                                    new string[] { "gang_gem" },
                                                    new Task(
            delegate(object para, object[] list)
            {
                SetCoinNum(Logic.ME.user.QueryAttrib("gang_gem"),
                           "gang_gem");
            }));
    }

    public static void Logout()
    {
    }

    public static void SetLevel(int level)
    {
    }

    public static void SetGameServer(string server)
    {
    }

    public static void SetGender(bool isMale)
    {
    }

    public static void SetAge(int age)
    {
    }

    public static void OnCharge(string orderId, double amount, string currencyType, string paymentType)
    {
    }

    public static void OnChargeSuccess(string orderId)
    {
    }

    public static void OnChargeOnlySuccess(double amount, string currencyType, string paymentType)
    {
    }

    public static void SetCoinNum(int coinNum, string coinType)
    {
    }
}
