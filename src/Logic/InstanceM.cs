/*
 * Keeps the client's dungeon state in static fields shared by every caller. Init reads the config
 * tables and builds the sorted mainline instance list, the chapter name lists, the static room
 * adjacency map, the bonus-id-to-name pairs and the moor sub-instance counts. During a run, server
 * payloads fill the per-run dictionaries through OpenRoom, UpdateDynamicLogicMap, SetExploreBits,
 * SetRoomType and SetVisibleData, and Clear empties them again. Room numbers are decoded by
 * integer division: the thousands give the instance and the hundreds give the base map. Checkpoint
 * and moor progress are worked out from user data on each query, and most lookups scan config rows
 * in order and fall back to an empty string, 0 or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logic;
using Logic.LPC;

namespace Logic {
	/// <summary>
	/// Every member is static, so one set of state serves the whole client, and Clear resets only
	/// the per-run part of it.
	/// </summary>
	public class InstanceM {
		#region 地图类型枚举
		/// <summary>
		/// These are flag bits that combine in a room's explore mask; IsExplore tests only
		/// BIT_CREATE_EXPLORE and ClearExplore turns only that bit off.
		/// </summary>
		public const int BIT_CREATE_NONE = 0;		// 不创建携兵红点
		public const int BIT_CREATE_MONSTER = 1;	// 有怪物需要创建携兵红点或者传送光圈
		public const int BIT_CREATE_EXPLORE = 2;	// 有探索需要创建 探索 光圈
		/// <summary>
		/// GetRoomScale returns the low two bits of a stored room value, so it yields 0 to 3; SMALL
		/// is the fallback for rooms with no stored value.
		/// </summary>
		public const int INSTANCE_EVENT_SCALE_SMALL = 1;
		public const int INSTANCE_EVENT_SCALE_NORMAL = 2;
		public const int INSTANCE_EVENT_SCALE_BIG = 3;
		/// <summary>
		/// GetRoomType compares against these after shifting the stored value right by two; NORMAL
		/// is the fallback for rooms with no stored value.
		/// </summary>
		public const int INSTANCE_ROOM_TYPE_NORMAL = 1;	// 普通
		public const int INSTANCE_ROOM_TYPE_BOSS = 2;	// boss
		public const int INSTANCE_ROOM_TYPE_TRANSPORT = 3;	// 传送
		public const int INSTANCE_ROOM_TYPE_FP = 4;		// FP
		public const int INSTANCE_ROOM_TYPE_MONSTER = 5;	// 怪物房间
		public const int INSTANCE_ROOM_TYPE_EVENT_MONEY = 6;	// 1-金钱事件
		public const int INSTANCE_ROOM_TYPE_EVENT_EXP = 7;	// 2-经验事件
		public const int INSTANCE_ROOM_TYPE_EVENT_FAITH = 8;	// 3-信仰事件
		public const int INSTANCE_ROOM_TYPE_EVENT_LINEAGE = 9;	// 4-势力事件
		public const int INSTANCE_ROOM_TYPE_EVENT_SP = 10;	// 5-奖励点事件
		public const int INSTANCE_ROOM_TYPE_EVENT_ITEM = 11;	// 6-宝盒事件
		public const int INSTANCE_ROOM_TYPE_EVENT_SEED = 12;	// 7-种子事件
		public const int INSTANCE_ROOM_TYPE_EVENT_EQUIP = 13;	// 8-装备事件
		public const int INSTANCE_ROOM_TYPE_EVENT_CHEST = 14;	// 9-宝箱事件
		public const int INSTANCE_ROOM_TYPE_EVENT_RECOVER = 15;	// 10-回血事件
		public const int INSTANCE_ROOM_TYPE_EVENT_SCENARIO = 16;	// 11-触发剧情
		public const int INSTANCE_ROOM_TYPE_EVENT_STATUS = 17;	// 12-获取状态
		public const int INSTANCE_ROOM_TYPE_EVENT_JUDGE = 18;	// 13-状态判断
		public const int INSTANCE_ROOM_TYPE_EVENT_TRAP = 19;	// 14-陷阱
		public const int INSTANCE_ROOM_TYPE_EVENT_NULL = 20;	// 15-空屋
		public const int INSTANCE_ROOM_TYPE_EVENT_BSP = 21;	// 16-兵棋奖励点事件
		public const int INSTANCE_ROOM_TYPE_EVENT_GSP = 22;	// 16-兵棋奖励点事件
		public const int INSTANCE_ROOM_TYPE_TREASURE_ATRRIB = 23;	// 宝藏属性
		public const int INSTANCE_ROOM_TYPE_TREASURE_MAP = 24;	// 宝图碎片
		public const int INSTANCE_ROOM_TYPE_TREASURE_TOTEM = 25;	// 宝藏祭灵
		#endregion

		#region 副本CP枚举
		/// <summary>
		/// CheckPoints writes these three values for mainline instances, and CheckChapterFinished
		/// tests FINISH as bit 1 of each ins_bonus entry.
		/// </summary>
		public const int CP_STATUS_FORBID = 2;
		public const int CP_STATUS_FINISH = 1;
		public const int CP_STATUS_START = 0;

		/// <summary>
		/// Only two of the three status values have members here; no member equals
		/// CP_STATUS_FINISH.
		/// </summary>
		public enum CheckPointStatus {
			UnFinish = CP_STATUS_START,
			UnOpen = CP_STATUS_FORBID,
		}
		#endregion

		#region 副本刷新类型
		/// <summary>
		/// Normal and DEMONNORMAL share value 0 with NORMAL, so comparisons cannot tell them apart,
		/// and ToString on 0 may return any of the three names.
		/// </summary>
		public enum InstanceType {
			NORMAL = 0,
			Elite = 1,
			ABYSS = 2,
			DEMONCITY = 3,
			WILDERNESS = 4,
			FestivalActivity = 5,
			WEEKEND = 6,
			// The names the instance panel uses for the normal chapters.
			Normal = NORMAL,
			DEMONNORMAL = NORMAL,
		}
		#endregion

		#region 宝藏效果
		/// <summary>
		/// Each treasure key is paired with a room-type constant. "money" maps to the faith event
		/// type and "devil_metal" maps to the recover type, so a lookup returns those values and
		/// not a constant named after the key.
		/// </summary>
		public static Dictionary<string, object> TreasureType = GameUtil.NewMapping(
			"money", INSTANCE_ROOM_TYPE_EVENT_FAITH, 
			"map", INSTANCE_ROOM_TYPE_TREASURE_MAP, 
			"equipment", INSTANCE_ROOM_TYPE_EVENT_EQUIP, 
			"attrib", INSTANCE_ROOM_TYPE_TREASURE_ATRRIB,
			"totem_chip", INSTANCE_ROOM_TYPE_TREASURE_TOTEM,
			"devil_metal", INSTANCE_ROOM_TYPE_EVENT_RECOVER);
		#endregion

		#region 精英房间组信息
		public const int EliteRoundNum = 4;
		public const int EliteFreeTimes = 3;
		/// <summary>
		/// EliteOpenedPage checks whether any of these localized names is a key in the user's
		/// elite_chapter mapping.
		/// </summary>
		private static string[] elitePage2Names = new string[] {
			L.InstancePanel_Item_58,
			L.InstancePanel_Item_59,
			L.InstancePanel_Item_60,
			L.InstancePanel_Item_61,
			L.InstancePanel_Item_62
		};
		#endregion

		#region 荒野副本状态
		/// <summary>
		/// Moor progress is stored in 4-bit nibbles, so 15 is the largest value one index can hold.
		/// </summary>
		public const int MOORLOCK = 0;
		public const int MOORUNLOCK = 15;
		/// <summary>
		/// MoorNoneBonus is also the starting value of curMoorBonusType.
		/// </summary>
		public const int MoorMapBonus = 1;
		public const int MoorSpecialBonus = 2;
		public const int MoorNormalBonus = 3;
		public const int MoorNoneBonus = -1;
		#endregion

		/// <summary>
		/// Server-sent adjacency that GetLogicMap prefers over logicMaps; Clear empties it.
		/// </summary>
		private static Dictionary<int, List<int>> dynamicLogicMap = new Dictionary<int, List<int>>();// 动态逻辑图
		/// <summary>
		/// OpenRoom is the only writer here and it only ever stores true; IsOpen treats a missing
		/// key as closed.
		/// </summary>
		private static Dictionary<int, bool> openedList = new Dictionary<int, bool>();
		/// <summary>
		/// Holds mainline instance names sorted by "sort". GetChapterCnName and
		/// instanceInChapterList assume the chapters follow one another in groups of seven.
		/// </summary>
		private static List<string> instanceList = new List<string>();
		public static List<string> chapterEnList = new List<string>();
		public static List<string> chapterCnList = new List<string>();
		/// <summary>
		/// Filled with the last name of each full group of seven in instanceList.
		/// </summary>
		public static List<string> instanceInChapterList = new List<string>();
		public static Dictionary<string, string> chapterNameDic = new Dictionary<string, string>();
		public static List<string> finishedTreatureChapterNames = new List<string>();
		/// <summary>
		/// Static adjacency loaded from config and keyed by room number; Clear leaves it in place,
		/// so it lasts across runs.
		/// </summary>
		private static Dictionary<int, List<int>> logicMaps = new Dictionary<int, List<int>>();
		/// <summary>
		/// Explore flag masks keyed by room number; SetExploreBits merges new values into it and
		/// UpdateExploreBit removes entries.
		/// </summary>
		private static Dictionary<int, int> exploreBits = new Dictionary<int, int>();
		/// <summary>
		/// Packed values: the room type sits above the low two bits and the scale sits in them (see
		/// GetRoomType and GetRoomScale).
		/// </summary>
		private static Dictionary<int, int> roomTypes = new Dictionary<int, int>();
		private static Dictionary<int, Dbase> visibleData = new Dictionary<int, Dbase>();		// 随机事件房间可视信息
		/// <summary>
		/// Rooms reached in this run; OpenRoom marks every room it opens.
		/// </summary>
		private static Dictionary<int, bool> arriveList = new Dictionary<int, bool>();
		private static LPCValue instanceScore;
		private static Dbase score = new Dbase();
		/// <summary>
		/// Starts as an empty mapping and is replaced wholesale by SetGambleList, never merged.
		/// </summary>
		private static LPCValue gambleList = LPCValueFactory.CreateMapping();	// 博弈列表
		private static LPCValue gambleCost = LPCValueFactory.CreateMapping();	// 博彩消耗
		public static bool isOnReporting = false;
		/// <summary>
		/// Raised once for each room number in an OpenRoom payload, in payload order.
		/// </summary>
		public delegate void OpenHook(int rno);
		public static event OpenHook eventOpen;
		public static bool isMop = false;
		public static string lastInstanceName = string.Empty;
		/// <summary>
		/// After OpenRoom it holds the last room of that payload, not the highest number.
		/// </summary>
		public static int lastOpenedRno = 0;
		public static InstanceMapRound mopData;
		public static int lastRoundIndex;
		public static LPCValue moorSpecialBonus;

		// 使用instance_final_bonus表中的id做key值
		// 但在这张表的索引0对应的是最精准的instance名字，索引1对应的则是},
		// worldmap所对应的instance名字。这样做兼容了很早之前的做法。后面优化副本配表的时候，
		// 需要注意这个问题。且目前的前端表现为，datatable中有instance_en这个字段
		private static Dictionary<int, string[]> instanceNames = new Dictionary<int, string[]>();

		// key,value 对应的是副本名中文:子副本数量
		private static Dictionary<string, int> moorInstanceSubNum = new Dictionary<string, int>();
		/// <summary>
		/// Starts at MoorNoneBonus, so no bonus kind is selected until something assigns it.
		/// </summary>
		public static int curMoorBonusType = -1;

		#region 荒野副本
		/// <summary>
		/// One list is reused and returned by reference from GetMoorInstanceIndexList and
		/// GetActiveMoorInstanceList, so each later call rewrites a list a caller may still hold.
		/// </summary>
		public static List<int> OpenMoorList = new List<int>();
		/// <summary>
		/// Holds moor indexes that are active now but were not in OpenMoorList when it was last
		/// filled.
		/// </summary>
		public static List<int> NewMoorList = new List<int>();
		/// <summary>
		/// Rebuilt on each GetAtiveMoor2Progress call and returned by reference.
		/// </summary>
		public static Dictionary<int, int> OpenMoorDic = new Dictionary<int, int>();
		public static List<LPCValue> newMapActive = new List<LPCValue>();	// 用于xml事件触发地图激活的信息
		public static bool IsShowGamble = true;								// 用于引导博弈是否显示博弈按钮
		#endregion

		/// <summary>
		/// 初始化
		/// </summary>
		public static void Init()
		{
			// The steps run in this order because each reads earlier results: chapterEnList comes
			// from the sorted instanceList, and chapterCnList and chapterNameDic come from
			// chapterEnList.
			Scheduler.Add("副本模块初始化开始");
			// Only rows whose category is "mainline" enter the list, so elite and moor rows are
			// left out of checkpoint logic.
			foreach (IRow row in GameConfig_instance.instance.Values)
			{
				if (row.Query<string>("category") == "mainline")
				{
					instanceList.Add(row.Query<string>("name"));
				}
			}
			// Sorts ascending by "sort" and looks up both rows on each comparison. List.Sort is
			// not stable, so names with equal sort values may swap places.
			instanceList.Sort((x, y) => {
				IRow left = GameConfig_instance.FindByName(x);
				IRow right = GameConfig_instance.FindByName(y);
				if (left.Query<int>("sort") < right.Query<int>("sort"))	return -1;
				if (left.Query<int>("sort") > right.Query<int>("sort"))	return 1;
				return 0;
			});
			instanceInChapterList.Clear();
			// Starts at 6 and steps by 7, so it takes indexes 6, 13, 20 and so on. With 20
			// instances it adds indexes 6 and 13, and the partial group 14 to 19 adds nothing.
			for (int i = 6; i < instanceList.Count; i = i + 7)
			{
				instanceInChapterList.Add(instanceList[i]);
			}

			chapterEnList.Clear();
			// Collects distinct "belong" values in first-seen order of the sorted list, so chapter
			// order follows instance order; names missing from config are skipped.
			foreach (string instanceName in instanceList)
			{
				IRow instanceInfo = GameConfig_instance.FindByName(instanceName);
				if (instanceInfo == null) continue;
				string chapterName = instanceInfo.Query<string>("belong");
				if (!chapterEnList.Contains(chapterName))
				{
					chapterEnList.Add(chapterName);
				}
			}

			chapterCnList.Clear();
			// Empty names are skipped here but kept in chapterEnList and chapterNameDic, so the
			// two lists line up index for index only while no chapter name is empty.
			foreach (string name in chapterEnList)
			{
				if (string.IsNullOrEmpty(name)) continue;
				chapterCnList.Add(GetCnNameByEn(name));
			}

			chapterNameDic.Clear();
			// Add would throw on a duplicate key, but chapterEnList holds distinct names and the
			// dictionary was just cleared.
			foreach (string name in chapterEnList)
			{
				chapterNameDic.Add(name, GetCnNameByEn(name));
			}

			// Parses around_rno as an LPC array of neighbour rooms; a later row with the same rno
			// replaces the earlier list.
			foreach (IRow mapInfo in GameConfig_instance_logical_map.instance.Values)
			{
				logicMaps[mapInfo.Query<int>("rno")] = new List<int>();
				LPCValue around = LPCRestoreString.RestoreFromString(mapInfo.Query<string>("around_rno"));
				foreach (LPCValue room in around.AsArray.Values)
				{
					logicMaps[mapInfo.Query<int>("rno")].Add(room.AsInt);
				}
			}

			// Slot 0 of each entry is the Chinese instance name from the bonus row, and slot 1 is
			// the English name that GetIdByEn compares against.
			foreach (IRow bonus in GameConfig_instance_final_bonus.instance.Values)
			{
				int id = bonus.Query<int>("id");
				instanceNames[id] = new string[] {string.Empty, string.Empty};
				instanceNames[id][0] = bonus.Query<string>("instance");

				// Finds the rno2instance row whose "instance" column equals that Chinese name; the
				// English slot comes from instance_en if present, otherwise from worldmap.
				IRow instanceInfo =
					GameConfig_rno2instance.instance.FindByKey("instance",  instanceNames[id][0]);
				if (instanceInfo != null)
				{
					string name = instanceInfo.Query<string>("instance_en");
					if (!string.IsNullOrEmpty(name))
					{
						instanceNames[id][1] = name;
					}
					else
					{
						instanceNames[id][1] = 
							instanceInfo.Query<string>("worldmap");
					}
				}
				else
				{
					// Ids whose instance has no rno2instance row are dropped, so GetRoundCnName
					// returns an empty string for them and GetIdByCn never returns them.
					instanceNames.Remove(id);
				}
			}

			// Counts moor rows per chapter. "belong" holds the English chapter key, which is
			// translated through instance_name so the count is keyed by the Chinese name. For
			// example, three moor rows in one chapter give a count of 3, and isFinishMoor compares
			// progress with that count.
			foreach (IRow instanceInfo in GameConfig_instance.instance.Values)
			{
				if (instanceInfo.Query<string>("category") != "moor") continue;
				string cnChapterName = instanceInfo.Query<string>("belong");
				IRow subInstanceInfo =
					GameConfig_instance_name.instance.FindByKey("en", cnChapterName);
				string chapterName = subInstanceInfo.Query<string>("cn");

				if (moorInstanceSubNum.ContainsKey(chapterName))
				{
					moorInstanceSubNum[chapterName]++;
				}
				else
				{
					moorInstanceSubNum[chapterName] = 1;
				}
			}

			Scheduler.Add("副本模块初始化完成");
		}

		public static int GetMoorSubInstanceNum(string chapter)
		{
			// The indexer throws KeyNotFoundException for a chapter that had no moor rows in Init;
			// the key is the Chinese chapter name.
			return moorInstanceSubNum[chapter];
		}

		/// <summary>
		/// 清理
		/// </summary>
		public static void Clear()
		{
			// Empties only the per-run dictionaries; the config-derived lists, logicMaps, scores
			// and gamble data are kept.
			App.log.Print("退出副本,清理资源");
			dynamicLogicMap.Clear();
			openedList.Clear();
			arriveList.Clear();
			exploreBits.Clear();
			roomTypes.Clear();
			visibleData.Clear();
		}

		public static int[] OpenedList
		{
			get
			{
				// Returns a new array of the opened keys, so changing it does not touch
				// openedList.
				return new List<int>(openedList.Keys).ToArray();
			}
		}

		public static bool IsOpen(int rno)
		{
			return openedList.ContainsKey(rno) && openedList[rno];
		}

		public static Dbase GetScore()
		{
			return score;
		}

		public static void SetScore(LPCValue data)
		{
			// Swaps the contents of the same Dbase, so a reference obtained earlier from GetScore
			// sees the new data.
			score.ReplaceEntireDbase(data.AsMapping);
		}

		public static LPCValue GetInstanceScore()
		{
			return instanceScore;
		}

		public static void SetInstanceScore(LPCValue data)
		{
			instanceScore = data;
		}

		public static LPCValue GetGambleList()
		{
			return gambleList;
		}

		public static void SetGambleList(LPCValue data)
		{
			gambleList = data;
		}

		public static LPCValue GetGambleCost()
		{
			return gambleCost;
		}

		public static void SetGambleCost(LPCValue data)
		{
			gambleCost = data;
		}

		public static string GetDependence(string instance)
		{
			IRow instanceInfo = GameConfig_instance_dependence.FindByName(instance);
			// An instance with no dependence row yields an empty string, which
			// GetLastInstanceIndex then looks up with IndexOf.
			if (null == instanceInfo) return string.Empty;
			return instanceInfo.Query<string>("dependence");
		}

		public static void OpenRoom(LPCValue para)
		{
			// Returns without any change when opened_rooms is missing or is not an array.
			LPCValue rooms = para.AsMapping["opened_rooms"];
			if (null == rooms || !rooms.IsArray) return;
			foreach (LPCValue room in rooms.AsArray.Values)
			{
				// For each room, in order, it marks arrival, marks it open, records it as the
				// latest and then notifies listeners, so handlers already see IsOpen and IsArrive
				// as true.
				MarkArrive(room.AsInt);
				openedList[room.AsInt] = true;
				lastOpenedRno = room.AsInt;
				// Skipped when no handler is subscribed.
				if (null != eventOpen)
				{
					eventOpen(room.AsInt);
				}
			}
		}

		public static void UpdateDynamicLogicMap(LPCValue para)
		{
			LPCValue dynamicMap = para.AsMapping["dynamic_map"];
			// A missing or non-mapping payload returns early, before Clear, so existing state
			// survives.
			if (null == dynamicMap || !dynamicMap.IsMapping) return;
			// Clear also wipes the opened, arrived, explore, room-type and visible data, so those
			// setters must run after this call if their data is to be kept.
			Clear();
			foreach (int key in dynamicMap.AsMapping.Keys)
			{
				dynamicLogicMap[key] = new List<int>();
				// Each value in the mapping is read as an array of neighbour room numbers.
				foreach (LPCValue value in dynamicMap.AsMapping[key].AsArray.Values)
				{
					dynamicLogicMap[key].Add(value.AsInt);
				}
			}
		}

		// 检查该房间是否属于副本房间
		public static bool IsInstanceRoom(int rno)
		{
			IRow roomInfo = RoomM.GetRoomInfo(rno);
			if (null == roomInfo) return false;
			// The room config stores its dbase as an LPC string; a room counts as a dungeon room
			// only when is_instance is present and nonzero.
			LPCValue dbase = LPCRestoreString.RestoreFromString(roomInfo.Query<string>("dbase"));
			return dbase.AsMapping.ContainsKey("is_instance") &&
					dbase.AsMapping["is_instance"].AsInt != 0;
		}
		public static bool IsInInstance()
		{
			// Uses 0 when the current room number is absent, and that is then looked up like any
			// other room.
			int rno = AroundM.dbase.Query("current_room/rno", 0);
			return IsInstanceRoom(rno);
		}
		public static string[] InstanceList
		{
			get
			{
				// Returns a copy, so callers cannot reorder the shared list.
				return instanceList.ToArray();
			}
		}

		public static List<int> GetLogicMap(int rno)
		{
			// A dynamic entry wins and is returned as a fresh copy. A static entry is returned by
			// reference, so changing that list alters logicMaps. An unknown room gets a new empty
			// list.
			List<int> ret = new List<int>();
			if (dynamicLogicMap.ContainsKey(rno))
			{
				ret.AddRange(dynamicLogicMap[rno]);
				return ret;
			}
			if (logicMaps.ContainsKey(rno))
			{
				return logicMaps[rno];
			}
			return ret;
		}

		public static bool IsAdjacent(int rno1, int rno2)
		{
			// Adjacency is checked one way only, from rno1's neighbour list.
			return GetLogicMap(rno1).Contains(rno2);
		}

		public static int GetBaseNo(int rno)
		{
			// Drops the last two digits: 12345 gives 12300.
			return rno / 100 * 100;
		}

		public static int GetInstanceNo(int rno)
		{
			// Drops the last three digits: 12345 gives 12000.
			return rno / 1000 * 1000;
		}

		public static int GetBaseIndex(int rno)
		{
			// Keeps the last two digits: 12345 gives 45.
			return rno % 100;
		}

		public static string GetTerrain(int rno)
		{
			// Builds the terrain key from the instance block: rno 12345 gives "map_12000".
			return string.Format("map_{0}", GetInstanceNo(rno));
		}

		public static IRow GetInstanceInfo(string name, int index)
		{
			// The lookup key is the name plus an underscore plus the index, for example "foo" and
			// 2 give "foo_2". It matches instance_en when that is set and worldmap otherwise, and
			// the first match wins.
			name = string.Format("{0}_{1}", name, index);
			foreach (IRow info in GameConfig_rno2instance.instance.Values)
			{
				var inameN = info.Query<string>("instance_en");
				if (!string.IsNullOrEmpty(inameN) && inameN == name ||
					string.IsNullOrEmpty(inameN) && info.Query<string>("worldmap") == name)
				{
					return info;
				}
			}
			return null;
		}

		public static string GetNameEn(int rno)
		{
			foreach (IRow info in GameConfig_rno2instance.instance.Values)
			{
				// Compares hundreds blocks, so exit_rno 12305 matches any rno from 12300 to 12399.
				// The first matching row wins and the name is returned in lower case.
				if (info.Query<int>("exit_rno") / 100 * 100 == GetBaseNo(rno))
				{
					if (!string.IsNullOrEmpty(info.Query<string>("instance_en")))
					{
						return info.Query<string>("instance_en").ToLower();
					}
					else
					{
						return info.Query<string>("worldmap").ToLower();
					}
				}
			}

			return string.Empty;
		}

		public static string GetWorldMapEn(int rno)
		{
			foreach (IRow info in GameConfig_rno2instance.instance.Values)
			{
				if (info.Query<int>("exit_rno") / 100 * 100 == GetBaseNo(rno))
				{
					// Always returns worldmap, even for rows that have an instance_en.
					return info.Query<string>("worldmap").ToLower();
				}
			}

			return string.Empty;
		}

		public static int GetExitRoom(int rno)
		{
			foreach (IRow info in GameConfig_rno2instance.instance.Values)
			{
				if (info.Query<int>("exit_rno") / 100 * 100 == GetBaseNo(rno))
				{
					// Returns the exact exit room of the first row in the same hundreds block, or
					// 0 when none matches.
					return info.Query<int>("exit_rno");
				}
			}

			return 0;
		}

		public static string GetNameCN(string enName)
		{
			if (string.IsNullOrEmpty(enName)) return string.Empty;
			foreach (IRow info in GameConfig_rno2instance.instance.Values)
			{
				string iName = info.Query<string>("instance_en");
				// Case-insensitive, with the same preference as GetInstanceInfo: instance_en when
				// set, worldmap otherwise.
				if (info.Query<string>("worldmap").ToLower() == enName.ToLower() && string.IsNullOrEmpty(iName)
					|| !string.IsNullOrEmpty(iName) && iName.ToLower() == enName.ToLower())
				{
					return info.Query<string>("instance");
				}
			}
			return string.Empty;
		}

		public static int GetInstanceCost(string enName)
		{
			// Goes from the English name to the Chinese name and then to the instance row; an
			// unknown name costs 0.
			string cName = GetNameCN(enName);
			IRow instance = GameConfig_instance.FindByName(cName);
			if (null == instance) return 0;
			return instance.Query<int>("vigor");
		}

		public static int GetLevel(string enName, int mode)
		{
			foreach (IRow info in GameConfig_rno2instance.instance.Values)
			{
				string iName = info.Query<string>("instance_en");
				// Uses the same case-insensitive matching as GetNameCN and returns the row's
				// level, or 0 when nothing matches.
				if (string.IsNullOrEmpty(iName) && info.Query<string>("worldmap").ToLower() == enName.ToLower()
					|| !string.IsNullOrEmpty(iName) && iName.ToLower() == enName.ToLower())
				{
					return info.Query<int>("level");
				}
			}

			return 0;
		}

		public static string GetRoundCnName(int id)
		{
			// Returns the Chinese instance name stored in slot 0, or an empty string for unknown
			// or dropped ids.
			if (instanceNames.ContainsKey(id))
			{
				return instanceNames[id][0];
			}
			return string.Empty;
		}

		public static int GetIdByCn(string cn)
		{
			// Returns the first id whose Chinese name matches, in dictionary enumeration order; 0
			// means not found.
			foreach (int id in instanceNames.Keys)
			{
				if (instanceNames[id][0] == cn)
				{
					return id;
				}
			}
			return 0;
		}

		public static int GetIdByEn(string en)
		{
			foreach (int id in instanceNames.Keys)
			{
				// Compares slot 1 exactly, with no change of case, unlike GetNameCN.
				if (instanceNames[id][1] == en)
				{
					return id;
				}
			}
			return 0;
		}

		public static string GetRoundProgress(int id)
		{
			// Reads the bonus row's step text; an unknown id gives an empty string.
			IRow bonus = GameConfig_instance_final_bonus.FindById(id);
			if (null == bonus) return string.Empty;
			return bonus.Query<string>("step");
		}

		public static string GetRoundBonusDesc(int id)
		{
			IRow bonus = GameConfig_instance_final_bonus.FindById(id);
			if (null == bonus) return string.Empty;
			return bonus.Query<string>("desc");
		}

		public static string GetInstanceNameByBonusID(int id)
		{
			IRow bonus = GameConfig_instance_final_bonus.FindById(id);
			if (null == bonus) return string.Empty;
			return bonus.Query<string>("instance");
		}

		/// <summary>
		/// Returns true only when every instance in the chapter has at least one finished bonus
		/// entry. For example, a chapter of three instances with finished bits on entries for two
		/// of them returns false.
		/// </summary>
		public static bool CheckChapterFinished(string chapterName)
		{
			// Accepts either name form: a Chinese chapter name is mapped to the English one by its
			// index in chapterCnList.
			if (!chapterEnList.Contains(chapterName) && chapterCnList.Contains(chapterName))
			{
				chapterName = chapterEnList[chapterCnList.IndexOf(chapterName)];
			}

			List<string> instanceList = GetInstanceNameListByChapter(chapterName);
			List<string> finishedList = new List<string>();

			// Entry i of ins_bonus belongs to bonus id i + 1, and that id is mapped back to its
			// instance name.
			LPCValue instanceStatus = ME.user.Query("ins_bonus");
			if (instanceStatus == null || instanceStatus.AsArray == null) return false;
			for (int i = 0; i < instanceStatus.AsArray.Count; i++)
			{
				string name = GetRoundCnName(i + 1);
				if (((instanceStatus.AsArray[i].AsInt & InstanceM.CP_STATUS_FINISH) == InstanceM.CP_STATUS_FINISH)
					&& instanceList.Contains(name) && !finishedList.Contains(name))
				{
					finishedList.Add(name);
				}
			}

			// A chapter with no instances also returns false.
			if (finishedList.Count != instanceList.Count || instanceList.Count == 0) return false;
			return true;
		}

		public static string GetChapterByInstanceName(string instanceCnName)
		{
			// Returns the chapter of the first row with that name, or an empty string when there
			// is none.
			foreach (IRow instanceInfo in GameConfig_instance.instance.Values)
			{
				if (instanceInfo.Query<string>("name") == instanceCnName)
				{
					return instanceInfo.Query<string>("belong");
				}
			}
			return string.Empty;
		}

		public static List<string> GetInstanceNameListByChapter(string chapterName)
		{
			List<string> ret = new List<string>();
			// Names come back in config order, not sorted by "sort".
			foreach (IRow instanceIR in GameConfig_instance.instance.Values)
			{
				if (instanceIR.Query<string>("belong") == chapterName)
				{
					ret.Add(instanceIR.Query<string>("name"));
				}
			}
			return ret;
		}

		public static List<string> GetRoundDescByName(string cnName)
		{
			List<string> ret = new List<string>();
			foreach (IRow bonusInfo in GameConfig_instance_final_bonus.instance.Values)
			{
				// Collects the descriptions of all bonus rows for the instance, in config order.
				if (bonusInfo.Query<string>("instance").Equals(cnName))
				{
					ret.Add(bonusInfo.Query<string>("desc"));
				}
			}
			return ret;
		}

		public static List<int> GetRoundBonusIDByName(string cnName)
		{
			List<int> ret = new List<int>();
			foreach (IRow bonusInfo in GameConfig_instance_final_bonus.instance.Values)
			{
				// Collects the ids of all bonus rows for the instance, in the same order as
				// GetRoundDescByName.
				if (bonusInfo.Query<string>("instance").Equals(cnName))
				{
					ret.Add(bonusInfo.Query<int>("id"));
				}
			}
			return ret;
		}

		public static LPCValue GetRoundBonusCount(int id)
		{
			IRow bonusRow = GameConfig_instance_final_bonus.FindById(id);
			// Returns null when there is no row; otherwise the bonus_para string is parsed into an
			// LPC value.
			if (null == bonusRow) return null;
			string para = bonusRow.Query<string>("bonus_para");
			return LPCRestoreString.RestoreFromString(para);
		}

		public static int GetRoundLevel(string cnNames)
		{
			IRow instanceInfo = GameConfig_instance.FindByName(cnNames);
			if (null == instanceInfo) return 0;
			return instanceInfo.Query<int>("request_level");
		}

		public static LPCValue GetInstanceBonus(string enName, string progressName)
		{
			LPCValue bonus = null;
			// The loop does not stop at a match, so when several rows share a group and step the
			// last one wins; null means no match.
			foreach (IRow bonusInfo in GameConfig_instance_group_final_bonus.instance.Values)
			{
				if (bonusInfo.Query<string>("group").Equals(enName) && bonusInfo.Query<string>("step").Equals(progressName))
				{
					bonus = LPCRestoreString.RestoreFromString(bonusInfo.Query<string>("bonus_para"));
				}
			}
			return bonus;
		}

		public static int[] GetRoomList(int rno)
		{
			// Lists only rooms known to the static logicMaps that share rno's hundreds block, in
			// dictionary order.
			int baseRoom = GetBaseNo(rno);
			List<int> roomList = new List<int>();
			foreach (int room in logicMaps.Keys)
			{
				if (room / 100 * 100 == baseRoom)
				{
					roomList.Add(room);
				}
			}
			return roomList.ToArray();
		}

		public static Dictionary<string, int> CheckPoints
		{
			get
			{
				// Recomputed on every access from mainline_cp, which names the last finished
				// mainline instance.
				LPCValue cp = ME.user.Query("mainline_cp");
				string instance = string.Empty;
				if (null != cp)
				{
					instance = cp.AsString;
				}
				Dictionary<string, int> cpList = new Dictionary<string, int>();
				// With no progress, only the first instance is returned, with START status.
				if (instance == string.Empty)
				{
					cpList.Add(instanceList[0], InstanceM.CP_STATUS_START);
					return cpList;
				}

				// The index stays -1 when the saved name is not in instanceList, and the loop then
				// breaks at once, returning an empty dictionary.
				int index = -1;
				if (instanceList.Contains(instance))
				{
					index = instanceList.IndexOf(instance);
				}
				foreach (string inst in instanceList)
				{
					if (index == -1) break;
					if (string.IsNullOrEmpty(inst)) continue;
					// Every instance up to the saved one is FINISH, the next one is START and the
					// rest are FORBID. For example, with [A, B, C, D] and cp B, A and B are
					// FINISH, C is START and D is FORBID.
					if (instanceList.IndexOf(inst) <= index)
					{
						cpList.Add(inst, InstanceM.CP_STATUS_FINISH);
					}
					else if (instanceList.IndexOf(inst) == index + 1)
					{
						cpList.Add(inst, InstanceM.CP_STATUS_START);
					}
					else
					{
						cpList.Add(inst, InstanceM.CP_STATUS_FORBID);
					}
				}
				return cpList;
			}
		}

		public static void MarkArrive(int rno)
		{
			// Entries only ever become true and are removed only by Clear.
			arriveList[rno] = true;
		}

		public static bool IsArrive(int rno)
		{
			if (arriveList.ContainsKey(rno))
			{
				return arriveList[rno];
			}
			return false;
		}

		public static List<string> GetDesc(string cnName) {
			var r = GameConfig_instance.FindByName(cnName);
			var lt = new List<string>();

			if (null == r) {
				return lt;
			}

			var str = r.Query<string>("desc");
			// Splits on the two-character text backslash-n, not on a newline, so "a\nb" written
			// literally in the table gives "a" and "b".
			var sttr = str.Split(new string[] { "\\n" }, StringSplitOptions.None);
			for (int i = 0; i < sttr.Length; i++) {
				lt.Add(sttr[i]);
			}

			return lt;
		}

		/// <summary>
		/// 设置探索标记
		/// </summary>
		/// <param name="para">para</param>
		public static void SetExploreBits(LPCValue para)
		{
			// Merges new values: rooms missing from the payload keep their old masks.
			if (null == para || !para.IsMapping) return;
			LPCValue bits = para.AsMapping["explore_bits"];
			if (null == bits || !bits.IsMapping) return;
			foreach (int key in bits.AsMapping.Keys)
			{
				exploreBits[key] = bits.AsMapping[key].AsInt;
			}
		}

		/// <summary>
		/// 探索完毕后，更新此房间的探索标记
		/// </summary>
		/// <param name="rno">房间号</param>
		public static void UpdateExploreBit(int rno)
		{
			if (exploreBits.ContainsKey(rno))
			{
				// Removing the entry makes GetExplore fall back to BIT_CREATE_NONE, dropping the
				// monster bit as well.
				exploreBits.Remove(rno);
			}
		}

		/// <summary>
		/// 获取房间的探索标记
		/// </summary>
		/// <param name="rno">房间号</param>
		/// <returns>探索标记</returns>
		public static int GetExplore(int rno)
		{
			int res = 0;
			// A room with no entry gives BIT_CREATE_NONE, which equals 0.
			if (exploreBits.TryGetValue(rno, out res))
			{
				return res;
			}
			return BIT_CREATE_NONE;
		}

		/// <summary>
		/// 判断房间是否可以探索
		/// </summary>
		/// <param name="rno">房间号</param>
		/// <returns>是否有探索</returns>
		public static bool IsExplore(int rno)
		{
			int bit = GetExplore(rno);
			return (bit & BIT_CREATE_EXPLORE) == BIT_CREATE_EXPLORE;
		}

		/// <summary>
		/// 去除房间的探索标记
		/// </summary>
		/// <param name="rno">房间号</param>
		public static void ClearExplore(int rno)
		{
			// The guard makes sure the explore bit is set and that the key exists, so the XOR only
			// clears it: 3 ^ 2 = 1, which keeps the monster bit.
			if (!IsExplore(rno)) return;
			int bits = exploreBits[rno];
			exploreBits[rno] = bits ^ BIT_CREATE_EXPLORE;
		}
        

		/// <summary>
		/// 设置房间类型
		/// </summary>
		/// <param name="para">para</param>
		public static void SetRoomType(LPCValue para)
		{
			if (null == para || !para.IsMapping) return;
			// Merges packed values into roomTypes; keys are room numbers.
			foreach (int key in para.AsMapping.Keys)
			{
				roomTypes[key] = para.AsMapping[key].AsInt;
			}
		}

		/// <summary>
		/// 获取房间类型
		/// </summary>
		/// <param name="rno">房间号</param>
		/// <returns>房间类型</returns>
		public static int GetRoomType(int rno)
		{
			if (roomTypes.ContainsKey(rno))
			{
				// Drops the two scale bits: a stored 26 gives 26 >> 2 = 6, the money event type.
				return roomTypes[rno]>>2;
			}
			return INSTANCE_ROOM_TYPE_NORMAL;
		}

		/// <summary>
		/// 获取房间的迷宫大小类型
		/// </summary>
		/// <param name="rno">房间号</param>
		/// <returns>房间迷宫大小</returns>
		public static int GetRoomScale(int rno)
		{
			if (roomTypes.ContainsKey(rno))
			{
				// The scale is read from the low two bits of the same stored value: 26 gives 26 & 3
				// = 2.
				return roomTypes[rno] & 3;
			}
			return INSTANCE_EVENT_SCALE_SMALL;
		}

		/// <summary>
		/// 设置迷宫里的可视信息
		/// </summary>
		public static void SetVisibleData(LPCValue para)
		{
			// Expects an array of mappings; anything else is ignored.
			if (null == para || !para.IsArray) return;
			foreach (LPCValue data in para.AsArray.Values)
			{
				AddVisibleData(data);
			}
		}

		private static void AddVisibleData(LPCValue data)
		{
			Dbase d = new Dbase(data.AsMapping);
			// An entry without an rno field is stored under room 0.
			int rno = d.Query("rno", 0);
			// The first entry for a room wins; later ones are ignored until Clear, and any NPC is
			// created only once per room.
			if (visibleData.ContainsKey(rno))
			{
				return;
			}

			// Entries whose type field is 8 and whose rid is not empty also create an NPC from the
			// full mapping before they are stored.
			if (d.Query("type", 0) == 8)
			{
				string rid = d.Query("rid", string.Empty);
				if (rid != string.Empty)
				{
					PropertyM.CreateNPC(rid, data.AsMapping);
				}
			}
			visibleData[rno] = d;
		}

		/// <summary>
		/// 获取迷宫里的可视信息
		/// </summary>
		/// <returns>迷宫里面的可视信息</returns>
		public static Dbase GetVisibleData(int rno)
		{
			Dbase res;
			// Gives null when the room has no visible data.
			visibleData.TryGetValue(rno, out res);
			return res;
		}

		// 获取整个副本的事件房间信息
		public static Dictionary<int, Dbase> GetVisibleData()
		{
			// Returns the live dictionary, so callers see later additions and any changes they
			// make themselves.
			return visibleData;
		}

		// 获取指定野外副本的描述
		// 描述位于instance_instance.xml(instance字段只实行按Instance(instance = "蛇骨地宫")聚合的方式，只需外传enName)
		public static List<string> GetWildInstanceRoundNameList(string instanceName)
		{
			List<string> ret = new List<string>();
			List<IRow> rowList = new List<IRow>();
			// Collects the rows of one chapter and sorts them by "sort", so the order matches the
			// chapter's round order.
			foreach (IRow roundRow in GameConfig_instance.instance.Values)
			{
				if (roundRow.Query<string>("belong") == instanceName)
				{
					rowList.Add(roundRow);
				}
			}

			rowList.Sort((x, y) => {
				if (x.Query<int>("sort") > y.Query<int>("sort"))
					return 1;
				if (x.Query<int>("sort") < y.Query<int>("sort"))
					return -1;
				return 0;
			});

			foreach (IRow roundRow in rowList)
			{
				ret.Add(roundRow.Query<string>("name"));
			}

			return ret;
		}

		#region 获取副本信息

		/// <summary>
		/// 此方法判断是否为荒野副本，instancel_name_chapter.xml and instancel_chapter.xml
		/// </summary>
		public static bool isMoorInstance(string enName)
		{
			// Translates the English name to the Chinese one through instance_name, then requires
			// a moor row for that chapter.
			if (null == GameConfig_instance_name.instance.FindByKey("en", enName))
			{
				return false;
			}
			string cName = GameConfig_instance_name.instance.FindByKey("en", enName).Query<string>("cn");
			if (null == GameConfig_moor.instance.FindByKey("chapter", cName))
			{
				return false;
			}
			return true;
		}

		public static List<int> GetMoorInstanceIndexList(byte[] buff, int status)
		{
			int n = 0;
			// Overwrites the shared OpenMoorList that other moor methods also return.
			OpenMoorList.Clear();

			for (int i = 0; i < buff.Length; i++)
			{
				n++;

				// Each byte holds two 1-based indexes: the high nibble is the odd index and the
				// low nibble the even one. For example, buff {0x21} with status 2 adds index 1
				// only.
				if ((((int)buff[i] & 0xf0) >> 4) == status)
				{
					OpenMoorList.Add(n);
				}
				n++;
				if ((((int)buff[i] & 0x0f)) == status)
				{
					OpenMoorList.Add(n);
				}

			}
			return OpenMoorList;
		}

		/// <summary>
		/// 获取已开放副本列表
		/// </summary>
		public static List<int> GetActiveMoorInstanceList()
		{
			int n = 0;
			// Runs before OpenMoorList is rebuilt, so NewMoorList gets the indexes that are active
			// now but were not active at the previous call.
			GetNewMoorInstanceList();
			byte[] buff = ME.user.dbase.Query("moor_cp").AsBuffer;
			OpenMoorList.Clear();
			if (buff == null) return OpenMoorList;
			for (int i = 0; i < buff.Length; i++)
			{
				n++;
				// Any nonzero nibble counts as active: 0x30 makes index 1 active and index 2
				// inactive.
				if ((((int)buff[i] & 0xf0) >> 4) != InstanceM.CP_STATUS_START)
				{
					OpenMoorList.Add(n);
				}
				n++;
				if ((((int)buff[i] & 0x0f)) != InstanceM.CP_STATUS_START)
				{
					OpenMoorList.Add(n);
				}
			}
			return OpenMoorList;
		}

		public static List<int> GetNewMoorInstanceList()
		{
			int n = 0;
			byte[] buff = ME.user.dbase.Query("moor_cp").AsBuffer;
			NewMoorList.Clear();
			if (buff == null) return NewMoorList;
			for (int i = 0; i < buff.Length; i++)
			{
				n++;
				// An index counts as new only when it is active and absent from OpenMoorList as
				// that list stands before this call changes anything.
				if ((((int)buff[i] & 0xf0) >> 4) != InstanceM.CP_STATUS_START && !OpenMoorList.Contains(n))
				{
					NewMoorList.Add(n);
				}
				n++;
				if ((((int)buff[i] & 0x0f)) != InstanceM.CP_STATUS_START && !OpenMoorList.Contains(n))
				{
					NewMoorList.Add(n);
				}

			}
			return NewMoorList;
		}

		/// <summary>
		/// 获取已开放副本索引:进度值
		/// </summary>
		public static Dictionary<int, int> GetAtiveMoor2Progress()
		{
			int n = 0;
			OpenMoorDic.Clear();
			byte[] buff = ME.user.dbase.Query("moor_cp").AsBuffer;
			if (buff == null) return OpenMoorDic;
			for (int i = 0; i < buff.Length; i++)
			{
				n++;
				// Keys are unique because n rises by one per nibble after the Clear: 0x52 gives
				// {1: 5, 2: 2}.
				OpenMoorDic.Add(n, (((int)buff[i] & 0xf0) >> 4));
				n++;
				OpenMoorDic.Add(n, (((int)buff[i] & 0x0f)));
			}
			return OpenMoorDic;
		}

		/// <summary>
		/// 获取荒野副本进度值,index从1开始
		/// </summary>
		public static int GetMoorInstanceProgress(int index)
		{
			// The index is 1-based: index 3 reads the high nibble of buff[1] and index 4 its low
			// nibble. An index past the buffer or a null buffer gives 0.
			int n = 0;
			byte[] buff = ME.user.dbase.Query("moor_cp").AsBuffer;
			if (buff == null) return 0;
			for (int i = 0; i < buff.Length; i++)
			{
				n++;
				if (n == index)
				{
					return (((int)buff[i] & 0xf0) >> 4);
				}
				n++;
				if (n == index)
				{
					return (((int)buff[i] & 0x0f));
				}
			}
			return 0;
		}

		/// <summary>
		/// 是否完成了该副本,完成了全部进度
		/// </summary>
		/// <param name="moorName">副本名</param>
		public static bool isFinishMoor(string moorName)
		{
			string cName = string.Empty;
			IRow instanceNameIR = GameConfig_instance_name.instance.FindByKey("en", moorName);

			// Accepts an English name, which is translated, or a Chinese one, which is used as it
			// is.
			if (null == instanceNameIR)
			{
				cName = moorName;
			}
			else
			{
				cName = instanceNameIR.Query<string>("cn");
			}

			// The moor row's order is the nibble index into moor_cp.
			int moorOrder = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("order");
			int pro = GetMoorInstanceProgress(moorOrder);
			if (pro == 0)
				return false;
			else
			{
				// Finished means progress equals the sub-instance count from Init: 3 of 3 returns
				// true, 2 of 3 returns false.
				int full = GetMoorSubInstanceNum(cName);
				if (pro == full)
					return true;
			}
			return false;
		}

		/// <summary>
		/// 获取副本奖励宠物,荒野。xml配置
		/// </summary>
		public static int GetMoorPetHeroID(string moorName)
		{
			int petHeroID = 0;
			// Like the getters below, it goes from the English name to the Chinese one and then
			// reads one column of the moor row for that chapter.
			string cName = GameConfig_instance_name.instance.FindByKey("en", moorName).Query<string>("cn");
			petHeroID = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("pet");
			return petHeroID;
		}

		/// <summary>
		/// 通过副本英文名关联宠物，获取拼图ID
		/// </summary>
		public static int GetMoorRigsawID(string moorName)
		{
			int rigsawID = 0;
			string cName = GameConfig_instance_name.instance.FindByKey("en", moorName).Query<string>("cn");
			rigsawID = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("jigsaw");
			return rigsawID;
		}

		public static int GetPetEvaluateID(string moorName)
		{
			int evaluateID = 0;
			string cName = GameConfig_instance_name.instance.FindByKey("en", moorName).Query<string>("cn");
			evaluateID = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("evaluate");
			return evaluateID;
		}

		public static int GetMoorRigsawIDByCn(string moorName)
		{
			int rigsawID = 0;
			// Takes the Chinese chapter name directly, skipping the name-table step.
			rigsawID = GameConfig_moor.instance.FindByKey("chapter", moorName).Query<int>("jigsaw");
			return rigsawID;
		}

		public static int GetMoorEnhanceID(string moorName)
		{
			int enhanceID = 0;
			string cName = GameConfig_instance_name.instance.FindByKey("en", moorName).Query<string>("cn");
			enhanceID = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("enhance");
			return enhanceID;
		}

		public static int GetMoorExtractID(string moorName)
		{
			int extractID = 0;
			string cName = GameConfig_instance_name.instance.FindByKey("en", moorName).Query<string>("cn");
			extractID = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("extract");
			return extractID;
		}

		public static int GetMoorExchangeID(string moorName)
		{
			int exchangeID = 0;
			string cName = GameConfig_instance_name.instance.FindByKey("en", moorName).Query<string>("cn");
			exchangeID = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("exchange");
			return exchangeID;
		}

		public static int GetMoorFruitID(string moorName)
		{
			int fruitID = 0;
			string cName = GameConfig_instance_name.instance.FindByKey("en", moorName).Query<string>("cn");
			fruitID = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("fruit");
			return fruitID;
		}

		public static int GetMoorGrabID(string moorName)
		{
			int grabID = 0;
			string cName = GameConfig_instance_name.instance.FindByKey("en", moorName).Query<string>("cn");
			grabID = GameConfig_moor.instance.FindByKey("chapter", cName).Query<int>("grab");
			return grabID;
		}

		/// <summary>
		/// 获取荒野副本事件结点的图标ID
		/// </summary>
		public static string GetMoorEventIcon(int theOrder)
		{
			string iconID = string.Empty;
			// Every row is scanned, so when several share an order the last one wins; an empty
			// string means no match.
			foreach (IRow ir in GameConfig_moor.instance.Values)
			{
				int order = ir.Query<int>("order");
				if (theOrder == order)
				{
					iconID = ir.Query<string>("explore_icon");
				}
			}
			return iconID;
		}

		public static string GetMoorEventIcon(LPCValue specialBonus)
		{
			if (specialBonus == null)
				return string.Empty;
			string iconID = string.Empty;
			// Reads the event_info array of the bonus; the last entry of type "bgmap" supplies the
			// icon.
			LPCValue bonusInfos = specialBonus.AsMapping["event_info"];
			if (bonusInfos != null)
			{
				for (int i = 0, size = bonusInfos.AsArray.Count; i < size; i++)
				{
					LPCValue info = bonusInfos.AsArray[i];
					if (info.AsMapping["bonus_type"].AsString == "bgmap")
					{
						iconID = info.AsMapping["icon"].AsString;
					}
				}
			}
			return iconID;
		}

		public static string GetMoorEventDescBySpecialBonus(LPCValue specialBonus)
		{
			if (specialBonus == null)
				return string.Empty;
			int eventID = 0;
			string desc = string.Empty;
			LPCValue bonusInfos = specialBonus.AsMapping["event_info"];
			if (bonusInfos != null)
			{
				for (int i = 0, size = bonusInfos.AsArray.Count; i < size; i++)
				{
					LPCValue info = bonusInfos.AsArray[i];
					if (info.AsMapping["bonus_type"].AsString == "event")
					{
						eventID = info.AsMapping["event_id"].AsInt;
					}
				}
			}
			// When no "event" entry exists the id stays 0, and that id is still looked up.
			IRow eventInfo = GameConfig_moor_explore_special.instance.FindByKey("event_id", eventID);
			if (eventInfo != null)
			{
				desc = eventInfo.Query<string>("desc");
			}
			return desc;
		}

		/// <summary>
		/// 获取荒野副本事件结点的描述
		/// </summary>
		public static string GetMoorEventDesc(int theOrder)
		{
			string desc = string.Empty;
			foreach (IRow ir in GameConfig_moor.instance.Values)
			{
				int order = ir.Query<int>("order");
				if (theOrder == order)
				{
					// The text is read from the column named "explore_dese".
					desc = ir.Query<string>("explore_dese");
				}
			}
			return desc;
		}

		public static string GetMoorNormalBonusEventIcon(int id)
		{
			string desc = string.Empty;
			// Ids above the row count are clamped to it, so with 5 rows id 9 reads row 5; ids
			// below 1 are not clamped.
			int maxID = GameConfig_moor_normal_event.instance.Count;
			if (id > maxID)
			{
				id = maxID;
			}
			IRow eventInfo = GameConfig_moor_normal_event.instance.FindByKey("id", id);
			if (eventInfo != null)
			{
				desc = eventInfo.Query<string>("icon");
			}
			return desc;
		}

		public static string GetMoorNormalBonusEventDesc(int id)
		{
			string desc = string.Empty;
			// Uses the same clamp as the icon lookup.
			int maxID = GameConfig_moor_normal_event.instance.Count;
			if (id > maxID)
			{
				id = maxID;
			}
			IRow eventInfo = GameConfig_moor_normal_event.instance.FindByKey("id", id);
			if (eventInfo != null)
			{
				desc = eventInfo.Query<string>("desc");
			}
			return desc;
		}
		/// <summary>
		/// 返回所有的荒野副本奖励精灵
		/// </summary>
		public static List<int> GetAllMoorPets()
		{
			List<int> petIDs = new List<int>();
			int petID = 0;
			foreach (IRow ir in GameConfig_moor.instance.Values)
			{
				petID = ir.Query<int>("pet");
				// Calls GetActiveMoorInstanceList for each row, which rebuilds OpenMoorList and
				// NewMoorList every time; only pets of moors whose order is active are returned.
				if (petID != 0 && InstanceM.GetActiveMoorInstanceList().Contains(ir.Query<int>("order")))
				{
					petIDs.Add(petID);
				}

			}
			return petIDs;
		}

		#endregion

		// 获取最后一个可开放副本的索引
		public static int GetLastInstanceIndex()
		{
			// Finds the first instance whose checkpoint is FORBID and returns the index of its
			// dependence. It returns -1 when nothing is forbidden or when the dependence is not in
			// instanceList, and CheckPoints is rebuilt on each access.
			foreach (string instance in instanceList)
			{
				string dependence = InstanceM.GetDependence(instance);
				if (CheckPoints.ContainsKey(instance) && CheckPoints[instance] == InstanceM.CP_STATUS_FORBID)
				{
					return instanceList.IndexOf(dependence);
				}
			}
			return -1;
		}

		public static string GetChapterCnName(string instanceName)
		{
			if (null != instanceList && instanceList.IndexOf(instanceName) >= 0)
			{
				// Assumes seven instances per chapter: index 15 gives chapter 2.
				int index = instanceList.IndexOf(instanceName) / 7;
				if (null != chapterCnList && chapterCnList.Count > index)
				{
					return chapterCnList[index];
				}
			}
			return string.Empty;
		}

		public static string GetFirstChapterCnName()
		{
			// Returns an empty string until Init has filled chapterCnList.
			if (null != chapterCnList && chapterCnList.Count > 0)
			{
				return chapterCnList[0];
			}
			return string.Empty;
		}

		public static string GetFirstInstanceName()
		{
			if (null != instanceList && instanceList.Count > 0)
			{
				// Returns the first mainline instance in "sort" order, or an empty string before
				// Init.
				return instanceList[0];
			}
			return string.Empty;
		}

		public static string GetEnNameByCn(string cn)
		{
			// Reverse lookup in instance_name; the first row with that Chinese name wins.
			foreach (IRow nameIR in GameConfig_instance_name.instance.Values)
			{
				if (nameIR.Query<string>("cn") == cn)
				{
					return nameIR.Query<string>("en");
				}
			}
			return string.Empty;
		}

		public static string GetEnNameByEn(string en)
		{
			foreach (IRow nameIR in GameConfig_instance_name.instance.Values)
			{
				if (nameIR.Query<string>("en") == en)
				{
					// Returns the "icon" column of the row whose en matches, not its English name.
					return nameIR.Query<string>("icon");
				}
			}
			return string.Empty;
		}

		public static string GetCnNameByEn(string en)
		{
			foreach (IRow nameIR in GameConfig_instance_name.instance.Values)
			{
				if (nameIR.Query<string>("en") == en)
				{
					// Returns an empty string when the English key is unknown.
					return nameIR.Query<string>("cn");
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// 像荒野副本是否加出来了报表
		/// </summary>
		public static bool IsMoorInstanceFinished(string instanceName)
		{
			// Builds fresh panel data for this chapter as a wilderness instance on every call.
			InstancePanel_Data data = new InstancePanel_Data(instanceName, InstanceM.InstanceType.WILDERNESS);
			if (data == null) return false;
			bool roundFinished = false;
			// roundFinished ends true only if every non-null round has its bonus and at least one
			// round is non-null; no rounds leaves it false.
			foreach (InstanceMapRound round in data.rounds)
			{
				if (round != null)
				{
					if (!round.HasRecvBonus())
					{
						roundFinished = false;
						break;
					}
					else
					{
						roundFinished = true;
					}
				}
			}
			// Also requires perfect progress to reach the round count, full moor progress, and
			// every bonus received for the three panel bonus groups.
			if (data.PerfectProgress >= (data.rounds.Count) && isFinishMoor(instanceName) &&
				data.HasRevAllBonus(L.InstancePanel_Item_5) && data.HasRevAllBonus(L.InstancePanel_Item_6)
				&& data.HasRevAllBonus(L.InstancePanel_Item_7) && roundFinished)
			{
				return true;
			}
			return false;
		}

		#region 钜惠活动中的副本模式
		/// <summary>
		/// 是否处于节日活动,历史遗留为情人节问题。。
		/// </summary>
		public static bool isFestivalActivity()
		{
			// The level gate comes first; the activity then counts only while the span up to the
			// end time minus the jigsaw time is positive.
			if (!isFitFestivalActivity())
				return false;
			if (GameUtil.GetTimeSpan(ActivityM.festivalActivityEndTime - ActivityM.jigsawRemainTime).Ticks <= 0)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// 查看是否是拼图趴操作时间
		/// </summary>
		public static bool isJigsawTime()
		{
			if (!isFitFestivalActivity())
				return false;
			// Jigsaw time lasts up to the end time itself, so it runs longer than
			// isFestivalActivity by the jigsaw span.
			if (GameUtil.GetTimeSpan(ActivityM.festivalActivityEndTime).Ticks <= 0)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// 满足活动等级限制
		/// </summary>
		public static bool isFitFestivalActivity()
		{
			// Levels gate access: 30 for SpringDay and Anniversary, none for ValentineDay or when
			// IsValentine is set, and 40 for anything else. IsValentine is consulted only when the
			// type is none of the first three.
			if (ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
			{
				return ME.user.Query<int>("level") >= 30;
			}
			else if (ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
			{
				return ME.user.Query<int>("level") >= 30;
			}
			else if (ActivityM.curFestivalType == ActivityM.FestivalType.ValentineDay)
			{
				return true;
			}
			else if (ActivityM.IsValentine)
			{
				return true;
			}
			else
			{
				return ME.user.Query<int>("level") >= 40;
			}
		}
		#endregion

		/// <summary>
		/// 获取中秋节副本cp
		/// </summary>
		public static int GetAcInstanceCp()
		{
			// Reads the ac_ins_cp attribute, the same one GetAnnualCp reads.
			return ME.user.QueryAttrib("ac_ins_cp");
		}

        /// <summary>
		/// 获取跨年夜副本cp
		/// </summary>
		public static int GetAnnualCp()
		{
			return ME.user.QueryAttrib("ac_ins_cp");
		}

		/// <summary>
		/// 是否可以扫荡
		/// </summary>
		public static bool AcMopUpEnable(int index, string parentName, InstanceM.InstanceType type)
		{
			// An index may be mopped up when it is at or below the checkpoint, which is made
			// page-relative for later pages: 5 off for page 2, and 10 and 15 for weekend pages 3
			// and 4. For example, ac_ins_cp 7 on "Anniversary2" gives 2, allowing indexes 0 to 2.
			if (type == InstanceM.InstanceType.FestivalActivity)
			{
				if (InstanceM.isFestivalActivity())
				{
					if ((ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
						|| (ActivityM.curFestivalType == ActivityM.FestivalType.None)
						|| (ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
						|| (ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay))
					{
						int activityInstanceCp = ME.user.Query<int>("ac_ins_cp");
						if (parentName == "Anniversary2") activityInstanceCp -= 5;
						if (parentName == "SpringFestival2") activityInstanceCp -= 5;
						// With no saved checkpoint at all, only index 0 is allowed.
						if ((ME.user.Query("ac_ins_cp") == null && index == 0)
							|| (index <= activityInstanceCp)
						)
						{
							return true;
						}
					}
				}
			}
			else if (type == InstanceM.InstanceType.WEEKEND)
			{
				if (ActivitySceneM.weekendEnable)
				{
					if (ActivitySceneM.curASType == ActivitySceneM.ASType.None)
					{
						int wkInstanceCp = ME.user.Query<int>("weekend_cp");
						if (parentName == "Weekendday2") wkInstanceCp -= 5;
						if (parentName == "Weekendday3") wkInstanceCp -= 10;
						if (parentName == "Weekendday4") wkInstanceCp -= 15;
						if ((ME.user.Query("weekend_cp") == null && index == 0)
							|| (index <= wkInstanceCp)
							)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public static int TodayAcMopUpTimes()
		{
			int useTimes = ME.user.QueryAttrib("activity_ins_mop_up");
			// The result is not clamped, so it goes negative when the uses exceed the formula's
			// maximum.
			int totalTimes = ScriptM.Formula<int>("CALC_ACTIVITY_INSTANCE_MOP_UP_MAX_TIMES");
			return totalTimes - useTimes;
		}
		#region 精英副本房间

		#region 精英房
		public static bool IsEliteInstance(string enName)
		{
			// A chapter counts as elite when any of its rows has the "elite" category.
			foreach (IRow instance in GameConfig_instance.instance.Values)
			{
				if (instance.Query<string>("belong") == enName && instance.Query<string>("category") == "elite")
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsEliteInstance(int rno)
		{
			// Goes from the room row to its instance name and then to the instance row; any
			// missing link gives false.
			IRow roomInfo = GameConfig_room.instance.FindByKey("rno", rno);
			if (null != roomInfo)
			{
				string instanceName = roomInfo.Query<string>("name");
				if (!string.IsNullOrEmpty(instanceName))
				{
					roomInfo = GameConfig_instance.instance.FindByKey("name", instanceName);
					if (null != roomInfo)
					{
						if (roomInfo.Query<string>("category") == "elite")
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 无极之城和深渊使用同一个场景。Query("reuse_id")是用来区分rno中进入深渊和无极之城的偏移量
		/// </summary>
		/// <param name="rno">房间号</param>
		public static int GetReuseID(int rno)
		{
			// Finds the named entry of the room's instance, then another entry with the same
			// worldmap, a different exit room and no instance_en, and returns the difference of
			// their exit rooms. For example, 52000 and 51000 give 1000; it returns 0 when no pair
			// is found.
			IRow roomInfo = GameConfig_room.instance.FindByKey("rno", rno);
			if (null != roomInfo)
			{
				string instanceName = roomInfo.Query<string>("name");
				int exitRno = -1;
				string modelName = string.Empty;
				foreach (IRow info in GameConfig_rno2instance.instance.Values)
				{
					if (info.Query<string>("instance") == instanceName && !string.IsNullOrEmpty(info.Query<string>("instance_en")))
					{
						exitRno = info.Query<int>("exit_rno");
						modelName = info.Query<string>("worldmap");
						break;
					}
				}

				if (exitRno > 0)
				{
					foreach (IRow info in GameConfig_rno2instance.instance.Values)
					{
						if (info.Query<string>("worldmap") == modelName && info.Query<int>("exit_rno") != exitRno
							&& string.IsNullOrEmpty(info.Query<string>("instance_en")))
						{
							return exitRno - info.Query<int>("exit_rno");
						}
					}
				}
			}
			return 0;
		}

		public static bool IsInEliteInstance()
		{
			// Uses room 0 when the current room is unknown.
			int rno = AroundM.dbase.Query("current_room/rno", 0);
			return IsEliteInstance(rno);
		}

		/// <summary>
		/// 是否允许进入精英挑战房间
		/// </summary>
		/// <param name="instance">副本名</param>
		/// <param name="index">索引0，1，2，**，N</param>
		/// <returns>是否允许进入精英</returns>
		public static bool EnableEliteInstance(string instance, int index)
		{
			// Index 0 is always open; any later index needs the one before it finished.
			if (index > 0)
			{
				return InstanceM.IsFinishEliteInstance(instance, index - 1);
			}
			return true;
		}

		/// <summary>
		/// 判断精英副本是否通关
		/// </summary>
		/// <param name="instance">instance</param>
		/// <param name="index">索引</param>
		/// <returns>是否已通关</returns>
		public static bool IsFinishEliteInstance(string instance, int index)
		{
			// Accepts an instance name or a chapter key and resolves either to the Chinese chapter
			// name used in elite_chapter.
			string chapter = instance;
			IRow tmpIR = GameConfig_instance.instance.FindByKey("name", instance);
			if (tmpIR != null)
			{
				chapter = tmpIR.Query<string>("belong");
			}
			if (!string.IsNullOrEmpty(chapter))
			{
				tmpIR = GameConfig_instance_name.instance.FindByKey("en", chapter);
				if (tmpIR != null)
				{
					chapter = tmpIR.Query<string>("cn");
				}
			}

			LPCValue chs = ME.user.Query("elite_chapter");
			if (chs != null && chs.IsMapping)
			{
				foreach (var c in chs.AsMapping.Keys)
				{
					// elite_chapter maps a chapter to its cleared count, and an index is finished
					// when the count exceeds it: with count 2, indexes 0 and 1 are finished.
					if (c.ToString() == chapter && chs.AsMapping[c.ToString()].AsInt > index)
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// 判断精英副本是否开启了
		/// </summary>
		public static bool IsEliteOpened()
		{
			// Elite mode counts as opened once elite_chapter exists as a mapping, even an empty
			// one.
			LPCValue chs = ME.user.Query("elite_chapter");
			return (chs != null && chs.IsMapping);
		}
		/// <summary>
		/// 已开启的精英副本页索引
		/// </summary>
		/// <returns>页索引从0开始</returns>
		public static int EliteOpenedPage()
		{
			// Returns only 0 or 2: 2 as soon as any page-2 chapter name appears in elite_chapter.
			int res = 0;
			LPCValue chs = ME.user.Query("elite_chapter");
			if (chs != null && chs.IsMapping)
			{
				foreach (var c in elitePage2Names)
				{
					if (chs.AsMapping.ContainsKey(c))
					{
						res = 2;
						break;
					}
				}
			}
			return res;
		}
		#endregion 精英房

		#endregion 精英副本房间

		public static void PlayInstanceSound()
		{
			int rno = AroundM.dbase.Query("current_room/rno", 0);
			// The sound key is "i" followed by the base room number: rno 12345 gives "i12300".
			string snd = SoundPlay.GetSoundFile("i" + InstanceM.GetBaseNo(rno));
			SoundPlay.Play(snd, true, true);
		}
	}
}
