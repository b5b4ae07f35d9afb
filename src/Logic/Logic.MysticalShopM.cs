/*
 * Keeps client-side shop state: the goods and attribute shop lists with their refresh time,
 * activity shop info and data, and a lazily built list of VIP shop item ids. Shop lists arrive
 * through SetShopList, which also stores the refresh time. Activity methods compare start and end
 * times from activityShopInfo against Communicate.ServerTime. Each VIP shop accessor looks up the
 * item's row in the vip_shop config by id and falls back to 0, false or an empty string when no
 * row exists.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

namespace Logic
{
	public class MysticalShopM
	{
		private static int refreshTime = 0;
		private static LPCValue goodsList;
		private static LPCValue attribList;
		/// <summary>
		/// SetNewFlag adds to this counter, and nothing in this class resets it.
		/// </summary>
		public static int newFlag;
		public static LPCValue activityShopInfo;
		public static LPCValue activityShopData;
		public static bool newVipShopItem;
		/// <summary>
		/// Cache filled on the first GetVipShopItemID call and cleared by RemoveVipShopItemID, so
		/// the next call rebuilds it against the user's current VIP rank.
		/// </summary>
		private static List<int> vipShopItemID;

		public MysticalShopM()
		{
		}

		/// <summary>
		/// Returns an array holding one vigor offer, priced in gems by the CALC_ADD_VIGOR formula,
		/// when OptionM.buyVigor is set, and an empty array otherwise. The fixedTpye value
		/// fixedVigor matches a GetPropDesc case.
		/// </summary>
		public static LPCValue GetFixedShopList()
		{
			LPCValue offers = LPCValueFactory.CreateArray();
			if (OptionM.buyVigor)
			{
				int gemPrice = ScriptM.Formula<int>("CALC_ADD_VIGOR");
				LPCValue offer = LPCValueFactory.CreateMapping();
				LPCValue price = LPCValueFactory.CreateMapping();
				price.AsMapping.Add("gem", LPCValueFactory.Create(gemPrice));
				offer.AsMapping.Add("buy_price", price);
				offer.AsMapping.Add("item_rank", LPCValueFactory.Create("gold"));
				offer.AsMapping.Add("amount", LPCValueFactory.Create("∞"));
				offer.AsMapping.Add("attrib", LPCValueFactory.Create("vigor"));
				offer.AsMapping.Add("fixedTpye", LPCValueFactory.Create("fixedVigor"));
				offers.AsArray.Add(offer);
			}
			return offers;
		}

		public static int GetRefreshTime()
		{
			return refreshTime;
		}

		public static void SetNewFlag(int flag)
		{
			// Adds to the counter rather than replacing it, so calls with 1 and then 2 leave
			// newFlag at 3.
			newFlag += flag;
		}

		public static int GetNextRefreshTime()
		{
			// Always the stored refresh time plus 3600; for example, a stored 7200 gives 10800.
			return refreshTime + 3600;
		}

		public static void SetRefreshTime(int time)
		{
			refreshTime = time;
		}

		public static void SetShopList(LPCValue v)
		{
			// Stores the list by its type field. A type other than goods or attrib is not stored,
			// yet its refresh_time still overwrites refreshTime.
			string type = v.AsMapping["type"].AsString;
			if (type == "goods")
			{
				goodsList = v;
			}
			else if (type == "attrib")
			{
				attribList = v;
			}
			refreshTime = v.AsMapping["refresh_time"].AsInt;
		}

		public static LPCValue GetGoodsList()
		{
			return goodsList;
		}

		public static LPCValue GetAttribList()
		{
			return attribList;
		}

		public static void RemoveNewFlag()
		{
			// Clears the new_flag entry in whichever lists have been received and leaves the
			// static newFlag counter unchanged.
			if (goodsList != null)
			{
				goodsList.AsMapping["new_flag"].AsInt = 0;
			}
			if (attribList != null)
			{
				attribList.AsMapping["new_flag"].AsInt = 0;
			}
		}

		public static int GetStartTimeActivityShop(string activityName)
		{
			// Returns 0 when the info, the activity or its start_time is absent, or when the value
			// is not an int.
			if (activityShopInfo != null && activityShopInfo.IsMapping && activityShopInfo.AsMapping.ContainsKey(activityName) && activityShopInfo.AsMapping[activityName].AsMapping.ContainsKey("start_time") && activityShopInfo.AsMapping[activityName].AsMapping["start_time"].IsInt)
			{
				return activityShopInfo.AsMapping[activityName].AsMapping["start_time"].AsInt;
			}
			return 0;
		}

		public static int GetEndTimeActivityShop(string activityName)
		{
			// Uses the same checks as the start time. GetActivityEnable treats a result of 0 as an
			// activity with no end.
			if (activityShopInfo != null && activityShopInfo.IsMapping && activityShopInfo.AsMapping.ContainsKey(activityName) && activityShopInfo.AsMapping[activityName].AsMapping.ContainsKey("end_time") && activityShopInfo.AsMapping[activityName].AsMapping["end_time"].IsInt)
			{
				return activityShopInfo.AsMapping[activityName].AsMapping["end_time"].AsInt;
			}
			return 0;
		}

		public static bool GetActivityEnable(string activityName)
		{
			// An activity is enabled when server time lies strictly between start and end. It is
			// also enabled when the end time is 0 or less, whatever the start time. For example,
			// start 100 and end 200 is enabled at 150 but not at 200.
			if (activityShopInfo != null && activityShopInfo.IsMapping && ((GetStartTimeActivityShop(activityName) < Communicate.ServerTime && GetEndTimeActivityShop(activityName) > Communicate.ServerTime) || GetEndTimeActivityShop(activityName) <= 0))
			{
				return true;
			}
			return false;
		}

		public static bool GetActivityEnable()
		{
			// True as soon as any activity key is enabled; false when the info is null or not a
			// mapping.
			if (activityShopInfo != null && activityShopInfo.IsMapping)
			{
				foreach (string key in activityShopInfo.AsMapping.Keys)
				{
					if (GetActivityEnable(key))
					{
						return true;
					}
				}
			}
			return false;
		}

		public static string GetCurActivityName()
		{
			string activityName = string.Empty;
			if (activityShopInfo != null && activityShopInfo.IsMapping)
			{
				// Starting at -1 means the first enabled key is always taken through the endTime
				// <= 0 branch. After that, a key with a positive end replaces a non-positive
				// choice or a later positive end. So the result is the enabled activity that ends
				// soonest. If none has a positive end, the last enabled key in enumeration order
				// wins. The result is empty when no activity is enabled.
				int endTime = -1;
				foreach (string key in activityShopInfo.AsMapping.Keys)
				{
					if (GetActivityEnable(key))
					{
						if (GetEndTimeActivityShop(key) > 0 && GetEndTimeActivityShop(key) < endTime)
						{
							endTime = GetEndTimeActivityShop(key);
							activityName = key;
						}
						else if (endTime <= 0)
						{
							endTime = GetEndTimeActivityShop(key);
							activityName = key;
						}
					}
				}
			}
			return activityName;
		}

		public static List<LPCValue> GetActivityItems()
		{
			List<LPCValue> list = new List<LPCValue>();
			if (activityShopData == null)
			{
				return list;
			}
			// Items are the values of the items_info mapping, sorted by pos ascending and then by
			// id ascending. For example, pos 1 id 9 comes before pos 2 id 3.
			LPCValue itemsInfo = activityShopData.AsMapping["items_info"];
			foreach (LPCValue item in itemsInfo.AsMapping.Values)
			{
				list.Add(item);
			}
			list.Sort((LPCValue x, LPCValue y) =>
			{
				if (x.AsMapping["pos"].AsInt < y.AsMapping["pos"].AsInt)
				{
					return -1;
				}
				if (x.AsMapping["pos"].AsInt > y.AsMapping["pos"].AsInt)
				{
					return 1;
				}
				if (x.AsMapping["id"].AsInt < y.AsMapping["id"].AsInt)
				{
					return -1;
				}
				if (x.AsMapping["id"].AsInt > y.AsMapping["id"].AsInt)
				{
					return 1;
				}
				return 0;
			});
			return list;
		}

		public static List<string> GetPropDesc(string type)
		{
			List<string> list = new List<string>();
			// Each known type maps to two localized strings; an unknown type returns an empty
			// list.
			switch (type)
			{
			case "skill_point":
				list.Add(L.MysticalShopM_1);
				list.Add(L.MysticalShopM_2);
				break;
			case "money":
				list.Add(L.MysticalShopM_3);
				list.Add(L.MysticalShopM_4);
				break;
			case "faith":
				list.Add(L.MysticalShopM_5);
				list.Add(L.MysticalShopM_6);
				break;
			case "lineage_point":
				list.Add(L.MysticalShopM_7);
				list.Add(L.MysticalShopM_8);
				break;
			case "rep":
				list.Add(L.MysticalShopM_9);
				list.Add(L.MysticalShopM_10);
				break;
			case "totem_chip":
				list.Add(L.MysticalShopM_11);
				list.Add(L.MysticalShopM_12);
				break;
			case "vigor":
				list.Add(L.MysticalShopM_13);
				list.Add(L.MysticalShopM_14);
				break;
			case "sp":
				list.Add(L.MysticalShopM_15);
				list.Add(L.MysticalShopM_16);
				break;
			case "bsp":
				list.Add(L.MysticalShopM_17);
				list.Add(L.MysticalShopM_18);
				break;
			case "gem":
				list.Add(L.MysticalShopM_19);
				list.Add(L.MysticalShopM_20);
				break;
			case "shop_gem":
				list.Add(L.MysticalShopM_27);
				list.Add(L.MysticalShopM_28);
				break;
			case "bind_gem":
				list.Add(L.MysticalShopM_21);
				list.Add(L.MysticalShopM_22);
				break;
			case "talent":
				list.Add(L.MysticalShopM_23);
				list.Add(L.MysticalShopM_24);
				break;
			case "devil_metal":
				list.Add(L.MysticalShopM_25);
				list.Add(L.MysticalShopM_26);
				break;
			case "fixedVigor":
				list.Add(L.MysticalShopM_29);
				list.Add(L.MysticalShopM_30);
				break;
			}
			return list;
		}

		public static void RemoveVipShopItemID()
		{
			vipShopItemID = null;
		}

		public static List<int> GetVipShopItemID()
		{
			if (vipShopItemID == null)
			{
				SetVipShopItemID();
			}
			return vipShopItemID;
		}

		public static void SetVipShopItemID()
		{
			List<int> list = new List<int>();
			foreach (IRow value in GameConfig_vip_shop.instance.Values)
			{
				// Includes items whose required VIP rank is at most two above the user's current
				// rank; for example, a user at rank 3 sees items up to rank 5.
				if (VipM.GetUserVipRankLevel() + 2 >= VipM.GetRankByLevel(value.Query<int>("vip_level")))
				{
					list.Add(value.Query<int>("id"));
				}
			}
			// Sorts by pos ascending, then by required VIP level descending, then by id ascending.
			list.Sort(delegate(int x, int y)
			{
				int xPos = GetVipShopItemPos(x);
				int yPos = GetVipShopItemPos(y);
				if (xPos < yPos)
				{
					return -1;
				}
				if (xPos > yPos)
				{
					return 1;
				}
				int xNeedVip = GetVipShopItemNeedVip(x);
				int yNeedVip = GetVipShopItemNeedVip(y);
				if (xNeedVip > yNeedVip)
				{
					return -1;
				}
				if (xNeedVip < yNeedVip)
				{
					return 1;
				}
				if (x < y)
				{
					return -1;
				}
				if (x > y)
				{
					return 1;
				}
				return 0;
			});
			vipShopItemID = list;
		}

		public static IRow GetVipShopItemRow(int id)
		{
			return GameConfig_vip_shop.instance.FindByKey("id", id);
		}

		public static string GetVipShopItemName(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return string.Empty;
			}
			return GetVipShopItemRow(id).Query<string>("name");
		}

		public static int GetVipShopItemNeedVip(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return 0;
			}
			return GetVipShopItemRow(id).Query<int>("vip_level");
		}

		public static int GetVipShopItemPos(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return 0;
			}
			return GetVipShopItemRow(id).Query<int>("pos");
		}

		public static int GetVipShopItemCost(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return 0;
			}
			IRow vipShopItemRow = GetVipShopItemRow(id);
			string key = vipShopItemRow.Query<string>("cost");
			// The cost column is a key into gem_cost_config, and that row's num column is the gem
			// count returned.
			IRow row = GameConfig_gem_cost_config.instance.FindByKey("id", key);
			return row.Query<int>("num");
		}

		public static int GetVipShopItemPrimePrice(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return 0;
			}
			return GetVipShopItemRow(id).Query<int>("prime_price");
		}

		public static string GetVipShopItemIconID(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return string.Empty;
			}
			return GetVipShopItemRow(id).Query<string>("icon");
		}

		public static int GetVipShopItemColor(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return 0;
			}
			return GetVipShopItemRow(id).Query<int>("color");
		}

		public static bool GetVipShopItemDailyClear(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return false;
			}
			return GetVipShopItemRow(id).Query<int>("daily_clear") > 0;
		}

		public static int GetVipShopBuyLimit(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return 0;
			}
			return GetVipShopItemRow(id).Query<int>("buy_limit");
		}

		public static int GetVipShopBuyNum(int id)
		{
			// record_id is a 1-based index into the user's vip_shop_num byte buffer. The method
			// returns 0 for a non-positive record id, a missing or non-buffer value, or a buffer
			// shorter than the index. For example, record_id 3 reads byte 2, so counts range from
			// 0 to 255.
			if (GetVipShopRecordId(id) <= 0 || ME.user.Query("vip_shop_num") == null || !ME.user.Query("vip_shop_num").IsBuffer || ME.user.Query("vip_shop_num").AsBuffer.Length < GetVipShopRecordId(id))
			{
				return 0;
			}
			byte[] asBuffer = ME.user.Query("vip_shop_num").AsBuffer;
			return asBuffer[GetVipShopRecordId(id) - 1];
		}

		public static int GetVipShopRecordId(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return 0;
			}
			return GetVipShopItemRow(id).Query<int>("record_id");
		}

		public static bool GetVipShopRequire(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return false;
			}
			return GetVipShopItemRow(id).Query<int>("container_require") > 0;
		}

		public static string GetVipShopDescScript(int id)
		{
			if (GetVipShopItemRow(id) == null)
			{
				return string.Empty;
			}
			return GetVipShopItemRow(id).Query<string>("desc_script");
		}
	}
}
