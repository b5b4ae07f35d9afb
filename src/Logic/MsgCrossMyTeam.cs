//----------------------------------------------------------
// Description: 跨服战锦标赛赛区选择
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossMyTeam : MsgHandler
	{
		public MsgCrossMyTeam() {}
        public string GetName() { return "MSG_CROSS_MY_TEAM"; }
        public void Go(LPCValue para)
        {
			// The player's own dist string is stored through CrossWarM.SetMyDist. The message name
			// is upper case.
			CrossWarM.SetMyDist(para.AsMapping["dist"].AsString);
		}
	}
}
