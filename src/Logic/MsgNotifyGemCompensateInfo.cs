/*
 * Handles msg_notify_gem_compensate_info by storing the whole payload in
 * ActivityM.compensationReward without checking its contents.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyGemCompensateInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_gem_compensate_info";
        }

        public void Go(LPCValue para)
        {
            ActivityM.compensationReward = para;
        }
    }
}
