/*
 * Applies a move to the object with the payload's rid, using the payload's dst and direction.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgMoved : MsgHandler
    {
        public string GetName()
        {
            return "msg_moved";
        }

        public void Go(LPCValue para)
        {
            LPCMapping param = para.AsMapping;
            string rid = param["rid"].AsString;

            Property user = Rid.FindObjectByRid(rid);
            // The local player is moved through ME.user, so the rid lookup result is not used for
            // it.
            if (rid == ME.GetRid())
            {
                ME.user.move.MovedTo(param["dst"].AsString, param["direction"].AsInt);
            }
            else
            {
                // A rid that is not the local player's and is not found is ignored.
                if (user == null)
                {
                    return;
                }
                user.move.MovedTo(param["dst"].AsString, param["direction"].AsInt);
            }
        }
    }
}
