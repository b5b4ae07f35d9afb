/*
 * Passes the whole payload to MysticalShopM.SetShopList without reading any of its fields.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyShopList : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_shop_list";
        }

        public void Go(LPCValue para)
        {
            MysticalShopM.SetShopList(para);
        }
    }
}
