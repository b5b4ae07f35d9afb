/*
 * Registers a handler for msg_newbie_clue whose Go ignores the payload.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNewbieClue : MsgHandler
    {
        public string GetName()
        {
            return "msg_newbie_clue";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
