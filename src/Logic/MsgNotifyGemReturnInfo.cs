/*
 * Handles MSG_NOTIFY_GEM_RETURN_INFO by passing the whole payload to ActivityM.SetRechargeReward.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyGemReturnInfo : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_GEM_RETURN_INFO";
        }

        public void Go(LPCValue para)
        {
            ActivityM.SetRechargeReward(para);
        }
    }
}
