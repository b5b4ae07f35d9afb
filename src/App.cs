using UnityEngine;

/// <summary>
/// The client application: its version, fonts, log and alert (App.Alart.cs), and the start-up of
/// the logic modules (App.Init.cs). The statics are ready when the class is first touched, before
/// Init runs, since GameInitCtr's Awake coroutines use ver, dynamicFont and alart.
/// </summary>
public partial class App
{
    /// <summary>
    /// Client version "major.minor.build.revision" (ResourceM reads four numbers); compared as a
    /// string with the server list's Version.
    /// </summary>
    public static string ver = "1.0.0.0";

    /// <summary>
    /// A debug build logs in with an empty version.
    /// </summary>
    public static bool debug = false;

    public static bool dynamicFont = false;
    public static UIFont artFont;
    public static UIFont uiFont;

    public static LogImpl log = new LogImpl();

    public static bool IsInit { get; private set; }

    public static void Exit()
    {
        Application.Quit();
    }
}
