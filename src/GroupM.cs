/*
 * Keeps client-side guild state in static fields and answers UI queries about it. Server replies
 * come in through the Set methods. The guild list and member list arrive in pages, and each page's
 * is_end flag decides whether the next page replaces or extends the cached data. Get methods then
 * sort, filter or format the cached values. Membership, role and shop purchase counts are read
 * live from the player's data store, not from these caches. Skill, shop and guard-challenge
 * lookups go to config tables by id or step, and shop prices and texts combine purchase counts
 * with the cached guild level.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

/// <summary>
/// Every member is static, so the cached values are shared by all instances and last until they are
/// overwritten.
/// </summary>
public class GroupM : MonoBehaviour {

	private const int GROUP_MAX_LEVEL = 9;//最多9个等阶

	/// <summary>
	/// Filled only by SetGroupRecordData, and only for replies whose cookie is 131; stays null
	/// until such a reply arrives.
	/// </summary>
	static LPCArray groupRecordData;//编年记显示数据,id对应配表camp_message sGroupRecordBaseCache

	static LPCValue groupInfoData;//帮派信息

	static LPCValue groupMemberData;//帮派成员信息

	static List<LPCValue> groupData = new List<LPCValue>();//帮派列表
	/// <summary>
	/// A value of 1 means the last page has been received, so the next SetGroupData call starts a
	/// fresh list; the initial 1 makes the first page replace the list.
	/// </summary>
	public static int isEnd = 1;//帮派列表是否结束
	/// <summary>
	/// Same rule as isEnd, for the member pages handled by SetGroupMemberData.
	/// </summary>
	static int isMemberEnd=1;//帮派成员列表是否结束
	/// <summary>
	/// Keyed by each entry's address field, so a repeated address overwrites the earlier entry and
	/// the count is the number of distinct addresses.
	/// </summary>
	public static Dictionary<string, LPCValue> requestInfo = new Dictionary<string, LPCValue>();//申请信息

	static LPCValue groupRequestList;//帮派成员申请列表

	/// <summary>
	/// IsShowRequestHint returns false while this is true; this class only reads it.
	/// </summary>
	public static bool IsRequestCheck = false;//是否查看过成员申请列表

	//获取帮派列表
	public static void SetGroupData(LPCValue v)
	{
		// Example: pages with is_end 0, 0, 1 build one list of all three pages, and the page after
		// the 1 starts over.
		if (isEnd == 1)
			groupData = new List<LPCValue>(v.AsMapping["group_list"].AsArray.Values);
		else
			groupData.AddRange(v.AsMapping["group_list"].AsArray.Values);
		isEnd = v.AsMapping["is_end"].AsInt;
    
    }
	//获取帮派列表排序
	public static List<LPCValue> GetGroupData()
	{
		if (null == groupData) {
			return null;
		}

		// Sorts the cached list in place by level, higher first, then by count, higher first; the
		// same list object is returned, not a copy.
		groupData.Sort((LPCValue x, LPCValue y) => {
			if (x.AsMapping["level"].AsInt > y.AsMapping["level"].AsInt) {
				return -1;
			} else if (x.AsMapping["level"].AsInt < y.AsMapping["level"].AsInt) {
				return 1;
			} else if (x.AsMapping["count"].AsInt > y.AsMapping["count"].AsInt) {
				return -1;
			} else {
				return 1;
			}
		});

		return groupData;
	}

	//设置帮派编年记
	public static void SetGroupRecordData(LPCValue v)
	{
		if (null == v || false == v.IsMapping) {
			return;
		}

		//帮派编年记
		if (v.AsMapping["cookie"].AsInt == 131) {
			// Reached only when the reply's cookie is 131; other cookies leave the previous array
			// in place.
			groupRecordData = v.AsMapping["data"].AsArray;
		}
	}

	//获取帮派编年记
	public static LPCArray GetGroupRecordData()
	{
		return groupRecordData;
	}

	//设置帮派信息
	public static void SetGroupInfoData(LPCValue v)
	{
		groupInfoData = v;
	}

	//获取帮派信息
	public static LPCValue GetGroupInfoData()
	{
		if (null == groupInfoData || false == groupInfoData.IsMapping) {
			return null;
		}

		// Callers get the inner value mapping, not the stored wrapper; GetGroupLevel and
		// GetGroupReplacer read through the same value key.
		return groupInfoData.AsMapping["value"];
	}

	//获取帮派等级
	public static int GetGroupLevel()
	{
		if (null == groupInfoData || false == groupInfoData.IsMapping) {
			return 0;
		}
		// Returns 0 when nothing is cached, which makes GetShopItemTotal give 0 for every shop
		// item.
		return groupInfoData.AsMapping["value"].AsMapping["level"].AsInt;
	}

	//获取现任帮主rid
	public static string GetGroupReplacer()
	{
		// Returns an empty string when no guild info is cached or it lacks replacer_rid; each
		// GetGroupInfoData call rereads the same cached mapping.
		if (null == GetGroupInfoData() || false == GetGroupInfoData().AsMapping.ContainsKey("replacer_rid"))  {
			return string.Empty;
		}

		return GetGroupInfoData().AsMapping["replacer_rid"].AsString;
	}

    //设置帮派成员
	public static void SetGroupMemberData(LPCValue v)
	{
		// On the first page, or after a finished list, the member array is replaced; otherwise the
		// new page's members are appended to the cached array.
		if (isMemberEnd == 1) {
			groupMemberData = v.AsMapping["member_info"];
		}
		else {
			groupMemberData.AsArray.Append(v.AsMapping["member_info"].AsArray);
		}
		//是否结束
		if (v.AsMapping.ContainsKey("is_end")) {
			isMemberEnd = v.AsMapping["is_end"].AsInt;//1是结束 0 是没结束
		}
		else {
			// A reply without is_end counts as unfinished, so the next call appends to it.
			isMemberEnd = 0;
		}
            
        // Each member whose station equals L.GroupM_1 is swapped into index 0. If several match,
        // the last one scanned ends at index 0 and each earlier one moves to the slot of the next
        // match.
        LPCArray arr = groupMemberData.AsArray;
        for (int i = 0; i < arr.Count; i++)
        {
            LPCValue member = arr[i];
            if (member != null && member.IsMapping && member.AsMapping.ContainsKey("station") && member.AsMapping["station"].AsString == L.GroupM_1)
            {
                LPCValue tmp = arr[0];
                arr[0] = arr[i];
                arr[i] = tmp;
            }
        }
	}

	//获取帮派成员
	public static List<LPCValue> GetGroupMember()
	{
		// Returns null until an array of members has been cached.
		if (null == groupMemberData || false == groupMemberData.IsArray) {
			return null;
		}
		//排序
		List<LPCValue> list = GameUtil.SortLPCArray(groupMemberData.AsArray, (LPCValue x, LPCValue y) => {
			if (x.AsMapping["station"].AsString == L.GroupM_2) {
				return -1;
			} else if (y.AsMapping["station"].AsString == L.GroupM_3) {
				return 1;
			} else if(x.AsMapping["station"].AsString == L.GroupM_30) {
				return -1;
			} else if(y.AsMapping["station"].AsString == L.GroupM_30) {
				return 1;
			} else if (x.AsMapping["level"].AsInt > y.AsMapping["level"].AsInt) {
				return -1;
			} else {
				return 1;
			}
		});

        //排列在线的人
		List<LPCValue> online = new List<LPCValue>();
		// Splits the sorted list into online members and the rest, keeping sorted order within
		// each part. Members with station L.GroupM_4 or L.GroupM_30 count as online whatever their
		// online flag.
		List<LPCValue> leave = new List<LPCValue>();
		foreach(var v in list) {
            if (v.AsMapping["online"].AsInt == 1 || 
                v.AsMapping["station"].AsString == L.GroupM_4 || 
                v.AsMapping["station"].AsString == L.GroupM_30)
            {
				online.Add(v);
			}
			else {
				leave.Add(v);
			}
		}

		List<LPCValue> l = new List<LPCValue>();
		l.AddRange(online);
		l.AddRange(leave);

		// When the sorted list is empty, l is empty too, so the fallback returns that empty sorted
		// list.
		if (null != l && l.Count > 0) {
			return l;
		}

		return list;
	}

	//获取帮派成员的职位
	public static string GetGroupMemberJob(LPCValue v)
	{
		// Returns an empty string for null input, a non-mapping, or a member with no station key.
		if (null == v || false == v.IsMapping || false == v.AsMapping.ContainsKey("station")) {
			return string.Empty;
		}

		return v.AsMapping["station"].AsString;
	}

	//获取帮派成员申请列表
	public static void SetGroupRequestList(LPCValue v)
	{
		groupRequestList = v;
	}
	//1、return 申请列表
	public static List<LPCValue> GetGroupRequestList()
	{
		if (null == groupRequestList) {
			return null;
		}
		List<LPCValue> list = new List<LPCValue>();
		// Builds a new List from the request array's values, so sorting the result does not
		// reorder the cached array; DeleteRequestList edits the cached array itself.
		list.AddRange(groupRequestList.AsMapping["request"].AsArray.Values);
		return list;
	}
	//2、申请信息 requestInfo 用于提示是否存在待处理的申请
	public static void SetRequestInfo(LPCValue v)
	{
		// Entries whose address is null are not stored.
		string address = v.AsMapping["address"].AsString;
		if(address !=null)
			requestInfo[address] = v;

	}
	//2、申请信息
	public static LPCValue GetRequestInfo(string key)
	{ 
		// Returns null for an address that has not been stored.
		if (requestInfo.ContainsKey (key) == false) {
			return null;
		} else {
			return requestInfo[key];
		}
	}
	//3、获取申请信息个数
	public static int GetRequestInfoCount(){
		// Returns 0 when nothing is stored.
		if (requestInfo == null || requestInfo.Count <= 0) {
			return 0;
		} else {
			return requestInfo.Count;
		}
	}

	//是否显示帮派申请协议提示
	public static bool IsShowRequestHint()
	{
		// Example: an official with a non-empty from_address, or any stored request info, shows
		// the hint until IsRequestCheck becomes true.
		return (GetMyGroupRequest() || GetRequestInfoCount() > 0) && IsRequestCheck == false;
	}
	
	//处理完申请移除申请列表
	public static void DeleteRequestList(string address)
	{
		if (null == groupRequestList) {
			return;
		}

		// Removes only the first entry whose domain_address matches, then stops. Returning right
		// after RemoveAt means the element shifted into index i is never skipped.
		LPCArray arr = groupRequestList.AsMapping["request"].AsArray;
		for(int i = 0; i < arr.Count; i++) {
			if (arr[i].AsMapping["domain_address"].AsString == address) {
				arr.RemoveAt(i);
				return;
			}
		}
	}

	//获取帮派关系
	public static LPCValue GetGangRelations()
	{
		// Null means the player has no gang_relations; otherwise the entry under key 101 is
		// returned, and IsInGroup treats its presence as membership.
		if (ME.user.dbase.Query("gang_relations") == null) {
			return null;
		}

		return ME.user.dbase.Query("gang_relations").AsMapping[101];
	}

	//是否已加入帮派
	public static bool IsInGroup()
	{
		return (null != GetGangRelations());
	}

	//获取我的帮派信息
	public static LPCValue GetMyGroupInfo()
	{
		return ME.user.dbase.Query("my_group_info");
	}
    
    //是否有未处理的申请
	public static bool GetMyGroupRequest()
	{
		// Only officials, with station L.GroupM_5 or L.GroupM_30, can have a pending request; a
		// non-empty from_address in my_group_info marks one.
		if (IsGroupOfficial()) {
			LPCValue v = GetMyGroupInfo();
			if (null == v || false == v.IsMapping || false == v.AsMapping.ContainsKey("from_address")) {
                return false;
			}
			return (v.AsMapping["from_address"].AsString.Length > 0);
		}
		else {
			return false;
		}
	}

	//判断是否为帮主
	public static bool IsGroupLeader()
	{
		LPCValue v = GetMyGroupInfo();
		// Returns false when my_group_info is missing, is not a mapping, or has no station key.
		if (null == v || false == v.IsMapping || false == v.AsMapping.ContainsKey("station")) {
			return false;
		}

		return (v.AsMapping["station"].AsString == L.GroupM_5);
	}

	//判断是否为帮派管理层
	public static bool IsGroupOfficial()
	{
		LPCValue v = GetMyGroupInfo();
		if (null == v || false == v.IsMapping || false == v.AsMapping.ContainsKey("station")) {
			return false;
		}

		return (v.AsMapping["station"].AsString == L.GroupM_5 ||//帮主
				v.AsMapping["station"].AsString == L.GroupM_30);//堂主
	}

	//获取帮派最大人数
	public static int GetGroupMaxMember(int level)
	{
		// Result comes from the GET_GANG_MAX_AMOUNT formula; GetGroupDesc passes the cached guild
		// level.
		return ScriptM.Formula<int>("GET_GANG_MAX_AMOUNT", level);
	}

	//我的帮派最大人数
	public static int GetMyGroupMaxMember()
	{
		LPCValue v = GetGroupInfoData();
		// Falls back to 20 when no guild info is cached or it has no max_count key.
		if (null == v || false == v.AsMapping.ContainsKey("max_count")) {
			return 20;
		}

		return v.AsMapping["max_count"].AsInt;
	}

	//获取帮派的简介
	public static List<string> GetGroupDesc()
	{
		List<string> list = new List<string>();
		LPCValue v = GetMyGroupInfo();
		//存储在中从数据的时候值为空，lpc会解析为0，是PB的解析错误
		if (null == v || false == v.IsMapping || 0 == v.AsMapping.Count || null == groupInfoData) {
			return list;
		}

		LPCValue data = GetGroupInfoData();
		if (null == data) {
			return list;
		}

		// The first five lines come from the cached guild info and member list, and the last two
		// from my_group_info. GetGroupOwnerName reads groupMemberData, so the name is empty until
		// SetGroupMemberData has run.
		list.Add(string.Format(L.GroupM_6, "[ffc75a]", "[d9d9d9]", data.AsMapping["name"].AsString, GetGroupOwnerName()));//第1个
		list.Add(string.Format(L.GroupM_7, "[ffc75a]", "[d9d9d9]", data.AsMapping["level"].AsInt));
		list.Add(string.Format(L.GroupM_8, "[ffc75a]", "[d9d9d9]", data.AsMapping["amount"].AsInt, GetGroupMaxMember(data.AsMapping["level"].AsInt)));
		list.Add(string.Format(L.GroupM_9, "[ffc75a]", "[df624d]", string.Empty));
		// A null affiche value prints as an empty string.
		list.Add(string.Format(L.GroupM_10, "[ffc75a]", "[df624d]", data.AsMapping["affiche"] != null?data.AsMapping["affiche"].AsString:string.Empty));

		//非帮派称号
		if (v.IsMapping) {
			// v was already checked to be a mapping above, so these two lines are added whenever
			// this point is reached; a null station prints empty and a null contribution prints 0.
			list.Add(string.Format(L.GroupM_11, "[ffc75a]", "[46bfb8]", v.AsMapping["station"] != null?v.AsMapping["station"].AsString:string.Empty));
			list.Add(string.Format(L.GroupM_12, "[ffc75a]", "[46bfb8]", v.AsMapping["contribution"] != null?v.AsMapping["contribution"].AsInt:0));
		}

		return list;
	}

	//获取堂主的名字
	private static string GetGroupOwnerName()
	{
		// Scans members in array order and returns the first whose station is L.GroupM_13; empty
		// when no members are cached or none match.
		if (null == groupMemberData) {
			return string.Empty;
		}

		LPCValue v = groupMemberData;
		if (null == v) {
			return string.Empty;
		}

		for(int i = 0; i < v.AsArray.Count; i++) {
			if (v.AsArray[i].AsMapping["station"].AsString == L.GroupM_13) {
				return v.AsArray[i].AsMapping["name"].AsString;
			}
		}

		return string.Empty;       
	}

    //帮派技能名称
    public static string GetSkillName(int id)
    {
        // Looks up the skill row by id; an unknown id gives an empty name.
        IRow row = GameConfig_gang_camp.instance.FindByKey("id", id);
        if (null != row)
        {
			return row.Query<string>("name");
        }
        return string.Empty;
    }
    //技能图标
    public static int GetSkillIcon(int id)
    {
        IRow row = GameConfig_gang_camp.instance.FindByKey("id", id);
        if (null != row)
        {
			return row.Query<int>("icon");
        }
        return 0;
    }

    //帮派技能等级
    public static int GetSkillLevel(int id)
    {
		// Reads the camp_skills mapping by skill id; 0 when the mapping or the entry for id is
		// missing.
		LPCValue v = ME.user.Query<LPCValue>("camp_skills");

        if (null != v && null != v.AsMapping 
            && null != v.AsMapping[id])
        {
			return v.AsMapping[id].AsInt;
        }
        return 0;
    }

	//所装备的铭刻石提供的帮派技能等级
	public static int GetSkillAddLevel(int id)
	{
		int lv = 0;
		// Sums bonus levels over every slot in BaggageEquipContainer.pos2type. For each equipped
		// item's Enchase props, each three-element entry whose index 2 equals id adds its index 1
		// value; for example, entries with 2 and 3 at index 1 give 5.
		Container container = Rid.FindObjectByRid(ME.GetRid()) as Container;

		foreach(string pos in BaggageEquipContainer.pos2type.Keys)
		{
			Property grow = container.baggage.GetCarryByPos(pos);
			if (grow != null)
			{
				LPCMapping m = PropM.GetRemouldProps(grow.dbase.QueryEntireDbase(), "Enchase");
				if (null == m)
				{
					continue;
				}

				LPCValue v = m["props"];
				if (null == v)
				{
					continue;
				}

				
				foreach (LPCValue prop in v.AsArray.Values)
				{
					if (null == prop || false == prop.IsArray || prop.AsArray.Count != 3)
					{
						continue;
					}
					
					if (prop.AsArray[2].AsInt != id)
					{
						continue;
					}
					
					lv += prop.AsArray[1].AsInt;
				}
			}
		}

		// A bonus counts only for a learned skill: when the player's own level for id is 0 or
		// less, the total drops to 0.
		if (GetSkillLevel(id) <= 0)
		{
			lv = 0;
		}

		return lv;
	}

    //帮派技能所需各最大等级
    public static int GetSkillMaxLevel(int id)
    {
        IRow row = GameConfig_gang_camp.instance.FindByKey("id", id);
        if (null != row)
        {
			return row.Query<int>("max_level");
        }
        return 0;
    }

    //帮派技能描述
    public static string GetSkillDesc(int id)
    {
        IRow row = GameConfig_gang_camp.instance.FindByKey("id", id);
        if (null != row)
        {
			return row.Query<string>("desc_script");
        }
        return string.Empty;
    }

	//帮派商店物品名称
	public static string GetShopItemName(int id)
	{
		// Returns an empty name when no shop row has this id.
		IRow row = GameConfig_gang_stall.FindById(id);
		if (null == row) {
			return string.Empty;
		}

		return row.Query<string>("name");
	}

	//帮派商店物品图标
	public static string GetShopItemIcon(int id)
	{
		IRow row = GameConfig_gang_stall.FindById(id);
		if (null == row) {
			return null;
		}

		// The icon number is returned as a string, or null when the row is missing.
		return row.Query<int>("icon").ToString();
	}

	//帮派商店物品的价格
	public static int GetShopItemPrice(int id)
	{
		// Returns -1 for an unknown id and 0 for a property the switch does not handle.
		IRow row = GameConfig_gang_stall.FindById(id);
		if (null == row) {
			return -1;
		}

		// Purchase counts come from the player's gang_stall mapping; with no entry for the
		// property, the first tier price is used.
		LPCValue v = ME.user.Query<LPCValue>("gang_stall");
		int price = 0;

		List<int> priceList = new List<int>();
		string prop = row.Query<string>("property");
		switch(prop) {
		case "max_vigor": //体力
			for(int i = 0; i < COST.BUY_ENERGY_LIMIT_COST_ALLIES_COIN.Length; i++) {
				priceList.Add(COST.BUY_ENERGY_LIMIT_COST_ALLIES_COIN[i]);
			}
			if (v.IsMapping && v.AsMapping.ContainsKey("max_vigor")) {
				// The purchased count divided by 5, capped at 8, picks the tier; for example, 12
				// purchased gives 12/5 = 2, so priceList[2]. The divisor matches the 5 units per
				// guild level in GetShopItemTotal.
				int count = Mathf.Min(8, v.AsMapping["max_vigor"].AsInt/5);
				price = priceList[count];
			}
			else {
				price = priceList[0];
			}
			break;
		case "max_baggage_size": //行囊
			for(int i = 0; i < COST.BUY_BAGGAGE_LIMIT_COST_ALLIES_COIN.Length; i++) {
				priceList.Add(COST.BUY_BAGGAGE_LIMIT_COST_ALLIES_COIN[i]);
			}
			if (v.IsMapping && v.AsMapping.ContainsKey("max_baggage_size")) {
				// Same scheme with 4 units per guild level: 10 purchased gives 10/4 = 2, so
				// priceList[2], capped at index 8.
				int count = Mathf.Min(8, v.AsMapping["max_baggage_size"].AsInt/4);
				price = priceList[count];
			}
			else {
				price = priceList[0];
			}
			break;
		case "max_pet_size": //宠魂
			for(int i = 0; i < COST.BUY_PET_LIMIT_COST_ALLIES_COIN.Length; i++) {
				priceList.Add(COST.BUY_PET_LIMIT_COST_ALLIES_COIN[i]);
			}
			if (v.IsMapping && v.AsMapping.ContainsKey("max_pet_size")) {
				// The purchased count itself is the tier index, capped at 7.
				int count = Mathf.Min(7, v.AsMapping["max_pet_size"].AsInt);
				price = priceList[count];
			}
			else {
				price = priceList[0];
			}
			break;
		case "max_lo_lineage_level": //低阶系灵魄
			for(int i = 0; i < COST.BUY_BASE_LINEAGE_LIMIT_COST_ALLIES_COIN.Length; i++) {
				priceList.Add(COST.BUY_BASE_LINEAGE_LIMIT_COST_ALLIES_COIN[i]);
			}
			if (v.IsMapping && v.AsMapping.ContainsKey("max_lo_lineage_level")) {
                int count = Mathf.Min(7, v.AsMapping["max_lo_lineage_level"].AsInt);//最多可提取7次
				price = priceList[count];
			}
			else {
				price = priceList[0];
			}
			break;
		case "max_hi_lineage_level": //高阶系灵魄
			for(int i = 0; i < COST.BUY_ADVANCE_LINEAGE_LIMIT_COST_ALLIES_COIN.Length; i++) {
				priceList.Add(COST.BUY_ADVANCE_LINEAGE_LIMIT_COST_ALLIES_COIN[i]);
			}
			if (v.IsMapping && v.AsMapping.ContainsKey("max_hi_lineage_level")) {
                int count = Mathf.Min(5, v.AsMapping["max_hi_lineage_level"].AsInt);//最多提取5次
				price = priceList[count];
			}
			else {
				price = priceList[0];

			}
			break;
		}
		return price;
	}
	
	//帮派商店物品的描述
	public static List<string> GetShopItemDesc(int id)
	{
		List<string> list = new List<string>();
		IRow row = GameConfig_gang_stall.FindById(id);
		if (null == row) {
			return null;
		}

		
        string prop = row.Query<string>("property");
        LPCValue attr = ME.user.Query<LPCValue>("lineage");
		List<int> lineageIds = new List<int>();
		// Collects lineage ids whose GetLineageCanExtract result is 0, then sorts them by rarity
		// ascending and by id ascending within equal rarity.
		foreach(int keyId in attr.AsMapping.Keys) {
			if (LineageM.GetLineageCanExtract(keyId) == 0) {
				lineageIds.Add(keyId);
			}
        }
		lineageIds.Sort((int x, int y) => {
			int lineage_x = LineageM.GetLineageRarity(x);
			int lineage_y = LineageM.GetLineageRarity(y);
			if (lineage_x < lineage_y) {
				return -1;
			}
			else if(lineage_x > lineage_y) {
				return 1;
			}
			else {
				if (x < y) {
					return -1;
				}
				else {
					return 1;
				}
			}
		});

		switch(prop) {
		case "max_vigor":
			list.Add("[ffc75a]" + L.GroupM_14);
			// Each pair of lines shows a header, then the purchased count from GetShopItemCount
			// against the limit from GetShopItemTotal.
			list.Add(string.Format(L.GroupM_15, "[8e8e8e]",  GetShopItemCount(id).ToString(),  GetShopItemTotal(id).ToString()));
			break;
		case "max_baggage_size":
			list.Add("[ffc75a]" + L.GroupM_16);
			list.Add(string.Format(L.GroupM_17, "[8e8e8e]",  GetShopItemCount(id).ToString(), GetShopItemTotal(id).ToString()));
			break;
		case "max_pet_size":
			list.Add("[ffc75a]" + L.GroupM_18);
			list.Add(string.Format(L.GroupM_19, "[8e8e8e]", GetShopItemCount(id).ToString(), GetShopItemTotal(id).ToString()));
			break;
		case "max_lo_lineage_level":
			// The low-tier item names the first id in the sorted list, the one with the lowest
			// rarity.
			list.Add(string.Format(L.GroupM_20, "[ffc75a]",LineageM.GetLineageName(lineageIds[0])));
			list.Add(string.Format(L.GroupM_21, "[8e8e8e]", GetShopItemCount(id).ToString(),  GetShopItemTotal(id).ToString(),LineageM.GetLineageName(lineageIds[0])));

			break;
		case "max_hi_lineage_level":
			// The high-tier item names the last id, the one with the highest rarity.
			list.Add(string.Format(L.GroupM_22, "[ffc75a]", LineageM.GetLineageName(lineageIds[lineageIds.Count -1])));
			list.Add(string.Format(L.GroupM_23, "[8e8e8e]",  GetShopItemCount(id).ToString(), GetShopItemTotal(id).ToString(),LineageM.GetLineageName(lineageIds[lineageIds.Count -1])));
			break;
		}
		return list;
	}

	//已兑换的数量
	public static int GetShopItemCount(int id)
	{
		// Returns -1 for an unknown id and 0 when gang_stall has no entry for that property.
		IRow row = GameConfig_gang_stall.FindById(id);
		if (null == row) {
			return -1;
		}

		int count = 0;

		string prop = row.Query<string>("property");
		LPCValue v = ME.user.Query<LPCValue>("gang_stall");
		switch(prop) {
		case "max_vigor": //体力
			if (v.IsMapping && v.AsMapping.ContainsKey("max_vigor")) {
				count = v.AsMapping["max_vigor"].AsInt;
			}
			break;
		case "max_baggage_size": //行囊
			if (v.IsMapping && v.AsMapping.ContainsKey("max_baggage_size")) {
				count = v.AsMapping["max_baggage_size"].AsInt;
			}
			break;
		case "max_pet_size": //宠魂
			if (v.IsMapping && v.AsMapping.ContainsKey("max_pet_size")) {
				count = v.AsMapping["max_pet_size"].AsInt;
			}
			break;
		case "max_lo_lineage_level": //低阶系灵魄
			if (v.IsMapping && v.AsMapping.ContainsKey("max_lo_lineage_level")) {
				count = v.AsMapping["max_lo_lineage_level"].AsInt;
			}
			break;
		case "max_hi_lineage_level": //高阶系灵魄
			if (v.IsMapping && v.AsMapping.ContainsKey("max_hi_lineage_level")) {
				count = v.AsMapping["max_hi_lineage_level"].AsInt;
			}
			break;
		}
		return count;
	}

	//最大兑换数量
	public static int GetShopItemTotal(int id)
	{
		IRow row = GameConfig_gang_stall.FindById(id);
		if (null == row) {
			return -1;
		}

		int total = 0;

		string prop = row.Query<string>("property");
		switch(prop) {
		case "max_vigor": //体力
			// Limits scale with the cached guild level; for example, level 4 allows 20, 16, 3, 3
			// and 1 in case order. Mathf.Max keeps each limit at 0 or more for low levels.
			total = Mathf.Max(0, GetGroupLevel()*5);
			break;
		case "max_baggage_size": //行囊
			total = Mathf.Max(0, GetGroupLevel()*4);
			break;
		case "max_pet_size": //宠魂
			total = Mathf.Max(0, GetGroupLevel() - 1);
			break;
		case "max_lo_lineage_level": //低阶系灵魄
			total = Mathf.Max(0, GetGroupLevel() - 1);
			break;
		case "max_hi_lineage_level": //高阶系灵魄
			total = Mathf.Max(0, GetGroupLevel() - 3);
			break;
		}

		return total;
	}

	//帮派商人的对话
	public static string GetShopDialogDesc(int id)
	{
		IRow row = GameConfig_gang_stall.FindById(id);
		if (null == row) {
			return null;
		}
		string dialog = string.Empty;
		
		string prop = row.Query<string>("property");
        // Builds the same rarity-sorted lineage id list as GetShopItemDesc; only the two lineage
        // cases use it, to name the first or last id.
        LPCValue attr = ME.user.Query<LPCValue>("lineage");
        List<int> lineageIds = new List<int>();
        foreach (int keyId in attr.AsMapping.Keys)
        {
            if (LineageM.GetLineageCanExtract(keyId) == 0)
            {
                lineageIds.Add(keyId);
            }
        }
        lineageIds.Sort((int x, int y) =>
                        {
            int lineage_x = LineageM.GetLineageRarity(x);
            int lineage_y = LineageM.GetLineageRarity(y);
            if (lineage_x < lineage_y)
            {
                return -1;
            }
            else if (lineage_x > lineage_y)
            {
                return 1;
            }
            else
            {
                if (x < y)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        });

		switch(prop) {
		case "max_vigor":
			// The price from GetShopItemPrice is the first format argument, followed by the two
			// bracketed tag strings.
			dialog = string.Format(L.GroupM_24, GetShopItemPrice(id),  "[ffc75a]", "[d9d9d9]");
			break;
		case "max_baggage_size":
			dialog = string.Format(L.GroupM_25,  GetShopItemPrice(id),  "[ffc75a]", "[d9d9d9]");
			break;
		case "max_pet_size":
			dialog = string.Format(L.GroupM_26, GetShopItemPrice(id), "[ffc75a]", "[d9d9d9]");
			break;
		case "max_lo_lineage_level":
			dialog = string.Format(L.GroupM_27, GetShopItemPrice(id), "[ffc75a]", "[d9d9d9]",LineageM.GetLineageName(lineageIds[0]));
			break;
		case "max_hi_lineage_level":
			dialog = string.Format(L.GroupM_28, GetShopItemPrice(id), "[ffc75a]", "[d9d9d9]",LineageM.GetLineageName(lineageIds[lineageIds.Count -1]));
			break;
		}
		return dialog;

	}

	//击杀帮派守卫，最大挑战次数
	public static int GetHumanInvadeMaxStep()
	{
		// The row count of the human_invade table is used as the number of steps.
		return GameConfig_human_invade.instance.Count;
	}

    //击杀帮派守卫,获取人物等级,stepId从1开始
	public static int GetMonsterLevel(int stepId)
	{
		// Step ids start at 1; a step with no row gives level 0.
		IRow select = GameConfig_human_invade.instance.FindByKey("step", stepId);
		if (null == select) {
			return 0;
		}

		return select.Query<int>("level");
	}

	/// <summary>
	/// Returns the row found for the step, with no null check, unlike the neighbouring lookups.
	/// </summary>
	public static IRow GetStepData(int stepId)
	{
		return GameConfig_human_invade.instance.FindByKey("step", stepId);
	}

	//帮派守卫挑战,步骤描述
	public static string GetStepDesc(int stepId)
	{
		IRow select = GameConfig_human_invade.instance.FindByKey("step", stepId);
		if (null == select) {
			return string.Empty;
		}
		// Formats the step's name and level into L.GroupM_29; empty when the step has no row.
		return string.Format(L.GroupM_29, select.Query<string>("name"), select.Query<int>("level"));
	}
}
