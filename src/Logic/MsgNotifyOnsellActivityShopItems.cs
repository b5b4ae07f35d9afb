/*
 * Stores the whole payload, unparsed, as MysticalShopM.activityShopData, replacing any earlier
 * value.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyOnsellActivityShopItems : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_onsell_activity_shop_items";
        }

        public void Go(LPCValue para)
        {
            MysticalShopM.activityShopData = para;
        }
    }
}
