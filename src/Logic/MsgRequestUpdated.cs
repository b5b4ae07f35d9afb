/*
 * Clears GroupM.IsRequestCheck before storing the new request info from the payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgRequestUpdated : MsgHandler
    {
        public string GetName()
        {
            return "msg_request_updated";
        }

        public void Go(LPCValue para)
        {
            GroupM.IsRequestCheck = false;
            GroupM.SetRequestInfo(para);
        }
    }
}
