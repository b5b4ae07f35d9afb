/*
 * Shows the payload's whole result entry with RewardDialog.ShowReward, not only its first element.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNormalBonusResult : MsgHandler
    {
        public string GetName()
        {
            return "msg_normal_bonus_result";
        }

        public void Go(LPCValue para)
        {
            LPCValue result = para.AsMapping["result"];
            RewardDialog.ShowReward(result);
        }
    }
}
