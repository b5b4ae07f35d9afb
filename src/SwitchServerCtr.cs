using Logic;
using Logic.LPC;

/// <summary>
/// Hands the login over from the account server to a game server (msg_switch_server { gs_ip,
/// gs_port, auth_key, seed, ... }): the values go into the account info that CmdLogin reads, the
/// account server connection is closed quietly, and CmdLogin connects to the game server.
/// </summary>
public class SwitchServerCtr
{
	public static readonly SwitchServerCtr instance = new SwitchServerCtr();

	public void Switch(LPCValue para)
	{
		Dbase info = Communicate.AccountInfo;
		info.Aborb(para.AsMapping);
		Communicate.AAAConnector.Close();
		Operation.CmdLogin.Go(info.Query<string>("account", string.Empty), info.Query<string>("gs_ip", string.Empty), info.Query<int>("gs_port", 0));
	}
}
