/*
 * Answers to msg_query_god_equip_result and leaves the payload unused.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgQueryGodEquipResult : MsgHandler
    {
        public string GetName()
        {
            return "msg_query_god_equip_result";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
