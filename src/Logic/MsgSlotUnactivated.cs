/*
 * Marks slots of a container as unactivated, passing the begin string and count through to
 * ContainerM; a rid that is not a known Container drops the message.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgSlotUnactivated : MsgHandler
    {
        public string GetName()
        {
            return "msg_slot_unactivated";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            Container container = Rid.FindObjectByRid(mapping["container_rid"].AsString) as Container;
            if (container != null)
            {
                ContainerM.MarkUnactivateSlot(container, mapping["begin"].AsString, mapping["count"].AsInt);
            }
        }
    }
}
