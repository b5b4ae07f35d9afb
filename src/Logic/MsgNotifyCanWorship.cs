/*
 * Sets GodKingdomM.isWorshipOpen to true only when can_worship equals 1; every other value gives
 * false.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyCanWorship : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_CAN_WORSHIP";
        }

        public void Go(LPCValue para)
        {
            GodKingdomM.isWorshipOpen = (para.AsMapping["can_worship"].AsInt == 1) ? true : false;
        }
    }
}
