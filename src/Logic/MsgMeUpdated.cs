/*
 * Rebuilds ME.user from the payload's rid and dbase, then sets its rid and domain address.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgMeUpdated : MsgHandler
    {
        public string GetName()
        {
            return "msg_me_updated";
        }

        public void Go(LPCValue para)
        {
            LPCMapping param = para.AsMapping;
            // The two setters below act on this freshly created user.
            ME.user = UserM.CreateUser(param["rid"].AsString, param["dbase"].AsMapping);
            ME.user.rid.SetRid(param["rid"].AsString);
            ME.user.domain.SetDomainAddress(param["domain_address"].AsString);
        }
    }
}
