/*
 * Answers to msg_notify_resist_human_invade_info and does nothing with the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyResistHumanInvadeInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_resist_human_invade_info";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
