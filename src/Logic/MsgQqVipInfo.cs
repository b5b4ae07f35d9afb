/*
 * Forwards the whole payload to QQVipM.SetInfo without reading any of its fields.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgQqVipInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_qq_vip_info";
        }

        public void Go(LPCValue para)
        {
            QQVipM.SetInfo(para);
        }
    }
}
