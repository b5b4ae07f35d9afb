/*
 * Records an all-user compensation payload in ActivityM under the condition below.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyAllUserCompensateInfo : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_ALL_USER_COMPENSATE_INFO";
        }

        public void Go(LPCValue para)
        {
            // This branch is taken when rewardType is already AllUser, or when compensate_info is
            // a non-empty mapping; otherwise the previous reward stays.
            if (!(ActivityM.rewardType != "AllUser") || ((para != null) && para.IsMapping && ((para.AsMapping["compensate_info"] != null) && para.AsMapping["compensate_info"].IsMapping) && (para.AsMapping["compensate_info"].AsMapping.Count != 0)))
            {
                ActivityM.sysCompensationReward = para;
                ActivityM.rewardType = "AllUser";
            }
        }
    }
}
