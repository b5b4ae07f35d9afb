/*
 * Handles msg_notify_activity_shop by storing the activity_info entry in
 * MysticalShopM.activityShopInfo.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyActivityShop : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_activity_shop";
        }

        public void Go(LPCValue para)
        {
            MysticalShopM.activityShopInfo = para.AsMapping["activity_info"];
        }
    }
}
