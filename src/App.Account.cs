/// <summary>
/// The analytics account of the logged-in player (set by CmdLogin, its level kept by Player).
/// </summary>
public partial class App
{
    public static TDGAAccount account;
}
