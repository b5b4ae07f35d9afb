/*
 * Registers a handler for msg_gang_gamble_result whose Go ignores the payload entirely.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgGangGambleResult : MsgHandler
    {
        public string GetName()
        {
            return "msg_gang_gamble_result";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
