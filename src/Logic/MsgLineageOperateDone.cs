/*
 * Handles msg_lineage_operate_done by passing the extra_data mapping to LineageM.ActiveLineage;
 * other keys are ignored.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgLineageOperateDone : MsgHandler
    {
        public string GetName()
        {
            return "msg_lineage_operate_done";
        }

        public void Go(LPCValue para)
        {
            LineageM.ActiveLineage(para.AsMapping["extra_data"].AsMapping);
        }
    }
}
