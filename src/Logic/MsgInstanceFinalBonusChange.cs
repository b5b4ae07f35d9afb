/*
 * Handles msg_instance_final_bonus_change by passing the whole payload to
 * InstanceM.SetInstanceScore.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgInstanceFinalBonusChange : MsgHandler
    {
        public string GetName()
        {
            return "msg_instance_final_bonus_change";
        }

        public void Go(LPCValue para)
        {
            InstanceM.SetInstanceScore(para);
        }
    }
}
