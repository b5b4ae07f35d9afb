/*
 * Answers to msg_uc_account_info and does nothing with the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgUCAccountInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_uc_account_info";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
