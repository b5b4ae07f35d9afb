//----------------------------------------------------------
// Description: 对像外形信息刷新。
// Property: 格式： {
//						type: 类型,
//						appearance: 外形,
//					}
//-----------------------------------------------------------

using System.Collections.Generic;
using Logic;
using Logic.LPC;

namespace Logic
{
	//以服务器为准刷新对像信息
	public class MsgAppear : MsgHandler
	{	//消息类标识名
		public MsgAppear() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_appear"; }
		//某对像出现
        public void Go(LPCValue para)
        {
			string rid;
			Property ob;
			// The appearance sub-mapping is edited in place, so every later step, including the
			// dbase merge, sees it without the keys removed below.
			LPCMapping mapData = para.AsMapping;
			// An appearance for any room other than the current one is dropped before anything is
			// changed; one without a room key is for the current room.
			if (mapData.ContainsKey("room") && mapData["room"].AsString != AroundM.dbase.Query("current_room/room", string.Empty))
				return;
			// equip_object_templates is read out and then deleted from the appearance, so it never
			// reaches the object's dbase through Aborb or CreateUser.
			LPCValue equip_object_templates = mapData["appearance"].AsMapping["equip_object_templates"];
			mapData["appearance"].AsMapping.Remove("equip_object_templates");
			// The properties list holds the contained items such as clothes and weapons. A null
			// list becomes an empty array, so the loop at the end runs zero times.
			LPCValue propertylist = mapData["appearance"].AsMapping["properties"];
			if (propertylist == null)
				propertylist = LPCValueFactory.CreateArray();
			// properties and property_pattern are stripped before the appearance is absorbed, so
			// only the object's own attributes are merged into it.
			mapData["appearance"].AsMapping.Remove("properties");
			mapData["appearance"].AsMapping.Remove("property_pattern");
			// Type 2 is a player. Types 4, 8 and 16 share one creation path. Any other type is
			// logged and dropped before any object is moved.
			switch (mapData["type"].AsInt)//转换成对像类型
			{
			case 2://玩家
				// A player's rid is derived from its domain address. If it is the local player's
				// own rid, the message is ignored and nothing is created or moved.
				rid = DomainAddress.GetRidByDomainAddress(mapData["appearance"].AsMapping["domain_address"].AsString);
				if (rid == ME.GetRid())
					return;

				ob = Rid.FindObjectByRid(rid);//查看该物是否已经存在
				// A player already known by rid keeps its object and has the appearance merged
				// into its dbase. Only an unknown rid creates a new user.
				if (ob != null) {
					ob.dbase.Aborb(mapData["appearance"].AsMapping);//根据外形载入对像
				} else {
					ob = UserM.CreateUser(rid, mapData["appearance"].AsMapping);//根据外形载入对像
				}
				break;
			case 4:
			case 8:
			case 16:
				// An explicit rid in the message wins. Otherwise it is derived from the domain
				// address with GetRidByDomain.
				if (mapData.ContainsKey("rid")) {
					rid = mapData["rid"].AsString;
				} else {
					rid = DomainAddress.GetRidByDomain(mapData["appearance"].AsMapping["domain_address"].AsString);
				}

				// Unlike players, these objects get no lookup for an existing rid first.
				// CreateProperty is called every time.
				ob = PropertyM.CreateProperty(rid, mapData["appearance"].AsMapping);//根据外形载入对像
				break;
			default:
				// Returning here keeps ob from being used unassigned by the move step below.
				App.log.Error("MsgAppear.cs", "Type({0} of object is not support yet!", mapData["type"].AsInt);
				return;
			}
			// Because of the check at the top, a room key reaching this point always equals the
			// current room. It is still passed explicitly to Appear.
			if (mapData.ContainsKey("room")) {//在boss战里对象可能并不在当前房间
				ob.move.Appear(mapData["pos"].AsString, mapData["direction"].AsInt, mapData["room"].AsString);
			} else {
				ob.move.Appear(mapData["pos"].AsString, mapData["direction"].AsInt);
			}
			//对像容器衣服武器等处理
			foreach (LPCValue item in propertylist.AsArray.Values) {
				// Each entry is one contained item. Its rid comes from its own rid key or, failing
				// that, from its domain address.
				LPCMapping mapProperty = item.AsMapping;
				if (mapProperty.ContainsKey("rid")) {
					rid = mapProperty["rid"].AsString;
				} else {
					rid = DomainAddress.GetRidByDomain(mapProperty["domain_address"].AsString);
				}
				
				// improvement is taken out before the merge or creation, so it is written
				// separately under the improvement path below.
				LPCValue improvement = mapProperty["improvement"];
			
				mapProperty.Remove("improvement");
				//查看容器物品是否已存在
				Property property = Rid.FindObjectByRid(rid);
				if (property != null) {
					// For an existing item, each improvement key is set on its own, e.g. {atk:5}
					// sets improvement/atk to 5 and leaves other improvement keys as they were.
					property.dbase.Aborb(mapProperty);
					if (improvement != null && improvement.IsMapping) {//装备洗炼属性
						foreach (string key in improvement.AsMapping.Keys) 
							property.dbase.Set("improvement/"+key, improvement.AsMapping[key]);
					}
				} else {
					//创建对像装载至容器
					property = PropertyM.CreateProperty(rid, mapProperty);

					// A new item gets the whole improvement mapping in one Set. It is then loaded
					// into ob, cast to Container, at the item's pos.
					if (improvement != null && improvement.IsMapping) {//装备洗炼属性
						property.dbase.Set("improvement", improvement);
					}

					//容器只可Equiq特殊对像
					(ob as Container).LoadProperty(property, mapProperty["pos"].AsString);
				}
			}
		}
	}
}
