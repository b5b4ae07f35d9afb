//----------------------------------------------------------
// Description: 跨服战分组信息
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgCrossGroupStage : MsgHandler
	{
		public MsgCrossGroupStage() {}
        public string GetName() { return "msg_cross_group_stage"; }
        public void Go(LPCValue para)
        {
			// The grouping value is passed on raw to CrossWarM.SetCrossGroup.
			CrossWarM.SetCrossGroup(para.AsMapping["grouping"]);
		}
	}
}
