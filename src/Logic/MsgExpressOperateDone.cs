//----------------------------------------------------------
// Description: 分类快递操作完成。 
//-----------------------------------------------------------

using Logic.LPC;

namespace Logic
{
	public class MsgExpressOperateDone : MsgHandler
	{
		public MsgExpressOperateDone() {}
        public string GetName() { return "msg_express_operate_done"; }
        public void Go(LPCValue para)
        {
			// Only writes an end line to the msg_express_operate_done log. No state changes.
			App.log.To("msg_express_operate_done", "操作结束.");
		}
	}
}
