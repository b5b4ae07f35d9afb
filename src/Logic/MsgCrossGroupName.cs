//----------------------------------------------------------
// Description: 分组名称
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossGroupName : MsgHandler
	{
		public MsgCrossGroupName() {}
        public string GetName() { return "msg_cross_group_name"; }
        /// <summary>
        /// Registered as msg_cross_group_name. Go reads nothing from the payload.
        /// </summary>
        public void Go(LPCValue para)
        {
		}
	}
}
