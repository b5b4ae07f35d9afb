/*
 * Copies the cost ranking payload into ActivityM: cost_top_info as rankRewardInfo, attrib as
 * rankName and num as myRank.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyCostTopInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_cost_top_info";
        }

        public void Go(LPCValue para)
        {
            ActivityM.rankRewardInfo = para.AsMapping["cost_top_info"];
            ActivityM.rankName = para.AsMapping["attrib"].AsString;
            ActivityM.myRank = para.AsMapping["num"].AsInt;
        }
    }
}
