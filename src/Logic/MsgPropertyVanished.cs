/*
 * Destroys the object named by rid when the server reports it vanished.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgPropertyVanished : MsgHandler
    {
        public string GetName()
        {
            return "msg_property_vanished";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            Property res = Rid.FindObjectByRid(mapping["rid"].AsString);
            if (res != null)
            {
                // A deny_valish value equal to 1 keeps the object; a missing flag or any other
                // value lets it be destroyed.
                if ((res.Query("deny_valish") == null) || !res.Query("deny_valish").Equals(1))
                {
                    res.Destroy();
                }
            }
        }
    }
}
