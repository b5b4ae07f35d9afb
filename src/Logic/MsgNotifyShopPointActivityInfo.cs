/*
 * Stores the activity_info entry of the payload as ActivityM.creditRewardInfo, replacing the
 * earlier value.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyShopPointActivityInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_shop_point_activity_info";
        }

        public void Go(LPCValue para)
        {
            ActivityM.creditRewardInfo = para.AsMapping["activity_info"];
        }
    }
}
