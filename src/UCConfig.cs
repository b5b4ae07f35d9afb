/// <summary>
/// Holds process-wide static settings: SDK init and login flags, a retry counter, fixed integer
/// ids, a server name, debug and log-level options, and feature switches.
/// </summary>
public static class UCConfig
{
    public static int initRetryTimes = 0;

    /// <summary>
    /// SDK 是否已初始化
    /// </summary>
    public static bool inited = false;

    /// <summary>
    /// 用户是否已登录
    /// </summary>
    public static bool logined = false;

    public static int cpid = 1;
    public static int gameid =230;
    public static int serverid = 235;
    public static string servername = "test1";
    public static bool debugMode = true;
    public static int logLevel = 2;
    public static int orientation = 1;
    public static bool enablePayHistory = true;
    public static bool enableLogout = true;
    public static int loginUISwitch = 1;
}
