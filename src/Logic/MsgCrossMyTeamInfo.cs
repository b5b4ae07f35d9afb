//----------------------------------------------------------
// Description: 跨服战本队信息
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossMyTeamInfo : MsgHandler
	{
		public MsgCrossMyTeamInfo() {}
        public string GetName() { return "MSG_CROSS_MY_TEAM_INFO"; }
        public void Go(LPCValue para)
        {
			// team_info is handed unconverted to CrossWarM.SetMyTeamInfo.
			CrossWarM.SetMyTeamInfo(para.AsMapping["team_info"]);
		}
	}
}
