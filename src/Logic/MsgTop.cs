/*
 * Answers to MSG_TOP and ignores the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgTop : MsgHandler
    {
        public string GetName()
        {
            return "MSG_TOP";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
