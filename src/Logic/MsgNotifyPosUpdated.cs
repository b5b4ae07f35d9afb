/*
 * Moves an object to the pos string in the payload through its move component; when rid names no
 * known object, the message is dropped silently.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyPosUpdated : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_pos_updated";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            string pos = mapping["pos"].AsString;
            Property target = Rid.FindObjectByRid(mapping["rid"].AsString);
            if (target != null)
            {
                target.move.SetPos(pos);
            }
        }
    }
}
