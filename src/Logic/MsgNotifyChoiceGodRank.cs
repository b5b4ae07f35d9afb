/*
 * Handles msg_notify_choice_god_rank by opening the rank selection dialog; the payload is not
 * read.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyChoiceGodRank : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_choice_god_rank";
        }

        public void Go(LPCValue para)
        {
            GodKingdomUI.OpenSelectRankDialog();
        }
    }
}
