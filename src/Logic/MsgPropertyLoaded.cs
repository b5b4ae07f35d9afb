//----------------------------------------------------------
// Description: 物件载入
// Property: 格式： {
//						property_info: ({ 物件 }),  each with rid (or domain_address), type,
//						                            class_id and its pos in the user's baggage,
//						                            or in the baggage of the owner it names
//					}
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	// The properties loaded into the user's baggage (its items and pets): a known object takes the
	// new data, a new one is made and loaded at its pos, as MsgAppear does for what a character
	// carries; a known one that names its owner moves to its pos there (an item equipped or taken
	// off).
	public class MsgPropertyLoaded : MsgHandler
	{
		public string GetName() { return "msg_property_loaded"; }

		public void Go(LPCValue para)
		{
			foreach (LPCValue item in para.AsMapping["property_info"].AsArray.Values)
			{
				LPCMapping info = item.AsMapping;
				string rid = info.ContainsKey("rid") ? info["rid"].AsString : DomainAddress.GetRidByDomain(info["domain_address"].AsString);
				Property ob = Rid.FindObjectByRid(rid);
				Container owner = info.ContainsKey("owner") ? Rid.FindObjectByRid(info["owner"].AsString) as Container : ME.user;
				if (ob != null)
				{
					ob.dbase.Aborb(info);
					if (!info.ContainsKey("owner"))
						continue;
				}
				owner.LoadProperty(ob ?? PropertyM.CreateProperty(rid, info), info["pos"].AsString);
			}
		}
	}
}
