/*
 * Answers to msg_tag_content and does nothing with the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgTagContent : MsgHandler
    {
        public string GetName()
        {
            return "msg_tag_content";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
