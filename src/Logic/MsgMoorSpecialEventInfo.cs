/*
 * Handles msg_moor_special_event_info by storing the whole payload in InstanceM.moorSpecialBonus.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgMoorSpecialEventInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_moor_special_event_info";
        }

        public void Go(LPCValue para)
        {
            InstanceM.moorSpecialBonus = para;
        }
    }
}
