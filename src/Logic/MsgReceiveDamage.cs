/*
 * Answers to msg_receive_damage and does nothing with the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgReceiveDamage : MsgHandler
    {
        public string GetName()
        {
            return "msg_receive_damage";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
