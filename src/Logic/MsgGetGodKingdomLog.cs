/*
 * Stores the god_kingdom_log entry of msg_get_god_kingdom_log in GodKingdomM.GodRecordData.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgGetGodKingdomLog : MsgHandler
    {
        public string GetName()
        {
            return "msg_get_god_kingdom_log";
        }

        public void Go(LPCValue para)
        {
            // A null payload, a non-mapping payload or one without the entry leaves the previous
            // record data untouched.
            if (para != null && para.IsMapping && para.AsMapping["god_kingdom_log"] != null)
            {
                GodKingdomM.GodRecordData = para.AsMapping["god_kingdom_log"];
            }
        }
    }
}
