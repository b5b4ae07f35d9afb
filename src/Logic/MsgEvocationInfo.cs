//----------------------------------------------------------
// Description: 天书信息汇总
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgEvocationInfo : MsgHandler
	{
		public MsgEvocationInfo() {}
        public string GetName() { return "msg_evocation_info"; }
        public void Go(LPCValue para)
        {
			// The whole payload is handed to EvocationM.SetEvoInfoData as received.
			EvocationM.SetEvoInfoData(para);
		}
	}
}
