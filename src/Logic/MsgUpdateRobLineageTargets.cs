/*
 * Stores the raw payload on LineageChipM.robLineageTarget, replacing the previous value without
 * checking it.
 */
namespace Logic
{
    // 更新等级差过大情况下的强制脉搏链接对象列表
    public class MsgUpdateRobLineageTargets : MsgHandler
    {
        public string GetName()
        {
            return "msg_update_rob_lineage_targets";
        }
        public void Go(Logic.LPC.LPCValue para)
        {
            LineageChipM.robLineageTarget = para;
        }
    }
}
