//----------------------------------------------------------
// Description: 物件载入（道具、宠物装入容器）
// Property: 格式： {
//						property_info: ({ 物件的dbase（rid或domain_address、type、class_id、pos...），... }),
//					}
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	// Each object is made from its dbase, or a known one takes the new values, and goes to its pos
	// in the container named by "owner" (the player when there is none). CombatM keeps a fighter's
	// dbase across this message with its receive and done hooks.
	public class MsgPropertyLoaded : MsgHandler
	{
		public string GetName() { return "msg_property_loaded"; }

		public void Go(LPCValue para)
		{
			foreach (LPCValue v in para.AsMapping["property_info"].AsArray.Values)
			{
				LPCMapping info = v.AsMapping;
				string rid = info.ContainsKey("rid") ? info["rid"].AsString : DomainAddress.GetRidByDomain(info["domain_address"].AsString);
				Property ob = Rid.FindObjectByRid(rid);
				if (ob != null)
					ob.dbase.Aborb(info);
				else
					ob = PropertyM.CreateProperty(rid, info);

				Container owner = info.ContainsKey("owner") ? Rid.FindObjectByRid(info["owner"].AsString) as Container : ME.user;
				if (owner != null && info.ContainsKey("pos"))
					owner.LoadProperty(ob, info["pos"].AsString);
			}
		}
	}
}
