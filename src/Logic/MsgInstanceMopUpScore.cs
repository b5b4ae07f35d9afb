/*
 * Stores the mop-up score, then either shows the attribute bonus reward at once or sets
 * InstanceM.isMop.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgInstanceMopUpScore : MsgHandler
    {
        public string GetName()
        {
            return "msg_instance_mop_up_score";
        }

        public void Go(LPCValue para)
        {
            InstanceM.SetScore(para);
            LPCValue scoreTable = para.AsMapping["score_table"];
            // Only a no_gamble value of exactly 1 takes the reward path, and isMop is then left
            // unchanged.
            if (scoreTable != null && scoreTable.AsMapping["no_gamble"] != null && scoreTable.AsMapping["no_gamble"].AsInt == 1)
            {
                RewardDialog.ShowReward(InstanceM.GetScore().Query("score_table/attrib_bonus"));
                return;
            }
            InstanceM.isMop = true;
        }
    }
}
