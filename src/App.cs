using UnityEngine;
using Logic;

/// <summary>
/// The client application: its version, fonts, log and alert, and the start-up of the logic
/// modules. The statics are ready when the class is first touched, before Init runs, since
/// GameInitCtr's Awake coroutines use ver, dynamicFont and alart.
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
    public static Alart alart = new AlartImpl();

    public static bool IsInit { get; private set; }

    /// <summary>
    /// Logic.GameUtil, as some files name it.
    /// </summary>
    public class GameUtil : Logic.GameUtil
    {
    }

    /// <summary>
    /// Loads the message-name tables, registers the message handlers under their ids, and starts
    /// the modules that hook the game's events.
    /// </summary>
    public static void Init()
    {
        MsgM.LoadMessageFile("send", FileUtil2.ReadResourceLines(MESSAGE_FILE_SEND));
        PktAnalyser.LoadCommDescFile("communicate", FileUtil2.ReadResourceFile(MESSAGE_FILE_COMMUNICATE), PktAnalyser.EncapType.ET_MAPPING);
        RegisterCmds.Init();

        NewBie.Init();
        NpcM.Init();
        TaskM.Init();
        ActivityM.Init();
        InstanceM.Init();
        ChatRoomM.Init();
        BattleField.Init();
        EffectM.Init();

        IsInit = true;
    }

    // Resources holding the names of the commands the client sends and of the messages it
    // handles, the two tables msg_communicate_file replaces.
    const string MESSAGE_FILE_SEND = "etc/send";
    const string MESSAGE_FILE_COMMUNICATE = "etc/communicate";

    public static void Exit()
    {
        Application.Quit();
    }
}
