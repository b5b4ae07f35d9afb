/*
 * Stores the shop_point_info entry as ActivityM.creditRewardRank, replacing whatever was there
 * before.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyShopPointInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_shop_point_info";
        }

        public void Go(LPCValue para)
        {
            ActivityM.creditRewardRank = para.AsMapping["shop_point_info"];
        }
    }
}
