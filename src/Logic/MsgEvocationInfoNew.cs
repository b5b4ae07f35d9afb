//----------------------------------------------------------
// Description: 天书信息汇总
// Property: 格式：	{
//						evocation: 天书,
//						data: 表格条目,
//					}
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgEvocationInfoNew : MsgHandler
	{
		public MsgEvocationInfoNew() {}
        public string GetName() { return "msg_evocation_info_new"; }
        public void Go(LPCValue para)
        {
			// The payload is stored as is in EvocationM.evocationNew, replacing the previous
			// value.
			EvocationM.evocationNew = para;
		}
	}
}
