/*
 * Answers to msg_qq_buy_goods_result and takes no action on the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgQqBuyGoodsResult : MsgHandler
    {
        public string GetName()
        {
            return "msg_qq_buy_goods_result";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
