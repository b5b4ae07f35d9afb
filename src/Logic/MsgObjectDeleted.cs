/*
 * Deletes each field named in the fields array from the dbase of the object found by rid; an
 * unknown rid leaves everything untouched.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgObjectDeleted : MsgHandler
    {
        public string GetName()
        {
            return "msg_object_deleted";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            Property ob = Rid.FindObjectByRid(mapping["rid"].AsString);
            if (ob != null)
            {
                foreach (LPCValue field in mapping["fields"].AsArray.Values)
                {
                    ob.dbase.Delete(field.AsString);
                }
            }
        }
    }
}
