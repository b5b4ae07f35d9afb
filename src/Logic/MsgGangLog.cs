/*
 * Handles msg_gang_log by passing the payload unchanged to GroupM.SetGroupRecordData.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgGangLog : MsgHandler
    {
        public string GetName()
        {
            return "msg_gang_log";
        }

        public void Go(LPCValue para)
        {
            GroupM.SetGroupRecordData(para);
        }
    }
}
