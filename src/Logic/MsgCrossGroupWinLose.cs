//----------------------------------------------------------
// Description: 跨服战胜负记录
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossGroupWinLose : MsgHandler
	{
		public MsgCrossGroupWinLose() {}
        public string GetName() { return "MSG_CROSS_GROUP_WIN_LOSE"; }
        public void Go(LPCValue para)
        {
			// The whole payload goes to CrossWarM.RefreshCrossRecord under an upper-case message
			// name.
			CrossWarM.RefreshCrossRecord(para);
		}
	}
}
