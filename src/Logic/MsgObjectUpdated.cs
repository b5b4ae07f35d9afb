/*
 * Merges the dbase changes in a message into the object named by rid, ignoring unknown rids.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgObjectUpdated : MsgHandler
    {
        public string GetName()
        {
            return "msg_object_updated";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            Property target = Rid.FindObjectByRid(mapping["rid"].AsString);
            if (target != null)
            {
                LPCMapping changes = mapping["dbase"].AsMapping;
                // pos is removed from the incoming mapping before merging, so this message never
                // writes a position into dbase.
                changes.Remove("pos");
                target.dbase.Aborb(changes);
            }
        }
    }
}
