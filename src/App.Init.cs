using Logic;

/// <summary>
/// App's start-up of the logic (apart from App's statics, so that those build without the modules).
/// </summary>
public partial class App
{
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
    const string MESSAGE_FILE_SEND = "etc/game/send";
    const string MESSAGE_FILE_COMMUNICATE = "etc/game/communicate";
}
