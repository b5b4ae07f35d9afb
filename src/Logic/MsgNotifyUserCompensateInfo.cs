/*
 * Stores a compensation payload in ActivityM.sysCompensationReward and then marks the reward type
 * as User.
 */
using Meldevio;
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyUserCompensateInfo:MsgHandler
    {
        public MsgNotifyUserCompensateInfo ()
        {
        }
        
        public string GetName()
        {
            return "MSG_NOTIFY_USER_COMPENSATE_INFO";
        }
        
        public void Go(LPCValue para)
        {
            // Once the type is already User, any payload is taken without checks; otherwise it
            // must be a mapping that holds a non-empty compensate_info mapping, or it is ignored.
            if (ActivityM.rewardType != "User") {
                if (para == null) {
                    return;
                }

                if (!para.IsMapping) {
                    return;
                }

                if (para.AsMapping["compensate_info"] == null) {
                    return;
                }

                if (!para.AsMapping["compensate_info"].IsMapping || para.AsMapping["compensate_info"].AsMapping.Count == 0) {
                    return;
                }
            }

            ActivityM.sysCompensationReward = para;
            ActivityM.rewardType = "User";
        }
    }
}
