/*
 * Passes the integer refresh_time and new_flag entries to MysticalShopM, the refresh time first
 * and then the flag.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyShopRefreshed : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_shop_refreshed";
        }

        public void Go(LPCValue para)
        {
            MysticalShopM.SetRefreshTime(para.AsMapping["refresh_time"].AsInt);
            MysticalShopM.SetNewFlag(para.AsMapping["new_flag"].AsInt);
        }
    }
}
