/*
 * Handles msg_instance_bonus_result by showing only the first element of the result array through
 * InstanceReward.Show.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgInstanceBonusResult : MsgHandler
    {
        public string GetName()
        {
            return "msg_instance_bonus_result";
        }

        public void Go(LPCValue para)
        {
            LPCValue result = para.AsMapping["result"];
            InstanceReward.Show(result.AsArray[0]);
        }
    }
}
