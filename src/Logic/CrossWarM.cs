/*
 * Holds the client-side state of a cross-server tournament in static fields: setters store
 * LPCValue data pushed to the client, and getters read it back, many with defaults when nothing is
 * set. The stage mapping drives most checks. Its "stage" string gates team selection, betting and
 * the final-match tests, and its "timeout" array gives stage times. The final bracket combines two
 * values: a schedule array of server names and a result array of rounds, where each round lists
 * schedule indices whose adjacent pairs are opponents. Match records in crossRecord feed the win,
 * loss and head-to-head counters. NotifyFestivalMessage waits on login and scene-load events until
 * the player is in a city scene, then shows a one-time stage hint.
 */
using System;
using Logic.LPC;
using System.Collections.Generic;

namespace Logic
{
	/// <summary>
	/// 处理跨服争霸赛
	/// </summary>
	public class CrossWarM
	{
		#region 赛程
		/// <summary>
		/// Mapping with a "stage" string and a "timeout" array; while it is null the stage getters
		/// return an empty string or 0.
		/// </summary>
		static LPCValue stageType;
		//当前赛程时间
		static int crossTime = 0;
		public static void SetCrossTime(int time)
		{
			crossTime = time;
		}
		public static int GetCrossTime()
		{
			return crossTime;
		}

		/// <summary>
		/// Replaces the whole stage mapping, so IsFinishSelect, CanBetOn, IsFinalMatch and the hint
		/// all see the new stage on their next call.
		/// </summary>
		public static void SetStageType(LPCValue v)
		{
			stageType = v;
		}
		/// <summary>
		/// 获取当前赛程文字
		/// </summary>
		public static string GetCrossStage()
		{
			if (stageType == null)
			{
				return string.Empty;
			}
			// Only the whole value is null-checked, so a set mapping must carry a "stage" key.
			return stageType.AsMapping["stage"].AsString;
		}
		/// <summary>
		/// 获取当前赛程计时
		/// </summary>
		/// <returns></returns>
		public static int GetCrossStageTime()
		{
			if (stageType == null)
			{
				return 0;
			}
			// Returns the first timeout entry, which IsFinishSelect compares directly with
			// Communicate.ServerTime.
			return stageType.AsMapping["timeout"].AsArray[0].AsInt;
		}

		public static int GetCrossStageTime(int i)
		{
			// Bounds check on the index: with a three-entry timeout array, i = 3 returns 0 instead
			// of reading past the end.
			if (stageType == null || stageType.AsMapping["timeout"].AsArray.Count <= i)
			{
				return 0;
			}
			return stageType.AsMapping["timeout"].AsArray[i].AsInt;
		}
		#endregion

		#region 组队
		public static bool IsFinishSelect()
		{
			//不在none阶段或已超过阶段时间，表示选组队结束
			if (GetCrossStage() != "none" || Communicate.ServerTime > GetCrossStageTime())
			{
				return true;
			}
			return false;
		}
		static LPCValue crossGroup;
		/// <summary>
		/// 设置本服所在群的服务器信息
		/// 以服务器简称为键，包含name（服务器名称）和members（报名成员信息）
		/// </summary>
		public static void SetCrossGroup(LPCValue v)
		{
			crossGroup = v;
		}
		/// <summary>
		/// Hands back a fresh empty mapping, which is not stored, so callers can iterate without a
		/// null check.
		/// </summary>
		public static LPCValue GetCrossGroup()
		{
			if (crossGroup == null)
			{
				return LPCValueFactory.CreateMapping();
			}
			return crossGroup;
		}

		public static LPCValue GetPlayerData(string server, string rid)
		{
			// Returns null when no group is set, when it is not a mapping, or when the server key
			// is absent.
			if (crossGroup == null || !crossGroup.IsMapping || !crossGroup.AsMapping.ContainsKey(server))
			{
				return null;
			}
			LPCValue members = crossGroup.AsMapping[server].AsMapping["members"];
			// Linear scan of that server's members; the first mapping whose "rid" matches wins, so
			// later duplicates are never returned.
			foreach (LPCValue v in members.AsArray.Values)
			{
				if (v.AsMapping["rid"].AsString == rid)
				{
					return v;
				}
			}
			return null;
		}
		#endregion
		/// <summary>
		/// 上届冠军信息
		/// "dist","name","win_total","chop","members"
		/// </summary>
		static LPCValue lastChampion;
		public static void SetChampion(LPCValue v)
		{
			lastChampion = v;
		}
		public static string GetLastChampion()
		{
			// All three of null, non-mapping and missing "dist" give the empty string that stands
			// for no champion.
			if (lastChampion == null || !lastChampion.IsMapping ||
				!lastChampion.AsMapping.ContainsKey("dist"))
			{
				return string.Empty;
			}
			return lastChampion.AsMapping["dist"].AsString;
		}

		public static string GetLastChampionDesc()
		{
			string Desc = string.Empty;
			// Without champion data or a name, the text is only L.CrossWarM_1; otherwise it is the
			// L.CrossWarM_2 line followed by one L.CrossWarM_3 line per member.
			if (lastChampion == null || !lastChampion.IsMapping || lastChampion.AsMapping["name"] == null)
			{
				Desc += L.CrossWarM_1;
			}
			else
			{
				string Name = lastChampion.AsMapping["name"].AsString;
				int winnum = 0;
				int chop = 0;
				// Win total and chop default to 0 when their keys are missing, so the formatted
				// line still renders.
				if (lastChampion.AsMapping["win_total"] != null)
				{
					winnum = lastChampion.AsMapping["win_total"].AsInt;
				}
				if (lastChampion.AsMapping["chop"] != null)
				{
					chop = lastChampion.AsMapping["chop"].AsInt;
				}
				// Starts from an empty array, so a missing or non-array "members" value yields no
				// member lines.
				LPCValue members = LPCValueFactory.CreateArray();
				if (lastChampion.AsMapping["members"] != null && lastChampion.AsMapping["members"].IsArray)
				{
					members = lastChampion.AsMapping["members"];
				}
				Desc += string.Format(L.CrossWarM_2, Name, winnum, chop);
				// The blank-line separator is appended even when there are no members.
				string memberDesc = "\n\n";
				if (members != null && members.AsArray.Count > 0)
				{
					foreach (LPCValue v in members.AsArray.Values)
					{
						// Each member mapping must carry "style", "name" and "level";
						// PlayerStyle.DescCN turns the style number into text.
						string schoolDesc = PlayerStyle.DescCN(v.AsMapping["style"].AsInt);
						string nameD = v.AsMapping["name"].AsString;
						int levelL = v.AsMapping["level"].AsInt;
						memberDesc += string.Format(L.CrossWarM_3, nameD, levelL, schoolDesc);
					}
				}
				Desc += memberDesc;
			}
			return Desc;
		}

		/// <summary>
		/// Mapping whose "group" string is read by GetGroupName and IsHighGroup.
		/// </summary>
		static LPCValue groupDesc;
		public static void SetGroupDesc(LPCValue v)
		{
			groupDesc = v;
		}
		public static LPCValue GetGroupDesc()
		{
			return groupDesc;
		}
		public static string GetGroupName()
		{
			if (groupDesc == null)
			{ 
				return string.Empty;
			}
			// Unlike IsHighGroup, this checks only for null, so a set value must be a mapping with
			// a "group" key.
			return groupDesc.AsMapping["group"].AsString;
		}

		#region 组内冠军

		/// <summary>
		/// 当天的晋级名额内容
		/// </summary>
		static LPCValue groupChampion;
		public static void SetGroupChampion(LPCValue v)
		{
			groupChampion = v;
		}

		public static LPCValue GetGroupChampion()
		{
			return groupChampion;
		}
		/// <summary>
		/// group_match阶段完毕的，晋级赛中展示冠军头衔
		/// </summary>
		/// <returns></returns>
		public static bool IsCrossGroupFinished()
		{
			// Any non-null value counts as finished, even an empty array; only
			// SetGroupChampion(null) resets it.
			return (groupChampion != null);
		}
		/// <summary>
		/// 服务器群冠军
		/// </summary>
		public static bool IsGroupChampion(string name)
		{
			if (groupChampion == null)
			{ 
				return false;
			}
			// Reads groupChampion as an array of names; a match on any entry makes the name a
			// champion.
			foreach (LPCValue v in groupChampion.AsArray.Values)
			{
				if (v.AsString == name)
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region 赛程进程
		/// <summary>
		/// Short name of the player's own server, stored as given and read only through GetMyDist.
		/// </summary>
		static string myDist;
		public static void SetMyDist(string dist)
		{
			myDist = dist;
		}
		public static string GetMyDist()
		{
			return myDist;
		}
		#endregion
		#region 响应查询
		/// <summary>
		/// 是否高级区
		/// </summary>
		public static bool IsHighGroup()
		{
			// Each link is checked before the next is read, so a missing or non-string "group"
			// gives false instead of failing; the comparison is an exact string match.
			if (groupDesc != null && groupDesc.IsMapping && groupDesc.AsMapping["group"] != null
				&& groupDesc.AsMapping["group"].IsString && groupDesc.AsMapping["group"].AsString == "高级区")
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 根据服务器简称获得群内服务器名称
		/// </summary>
		public static string GetServerName(string server)
		{
			if (crossGroup == null || !crossGroup.IsMapping ||
				!crossGroup.AsMapping.ContainsKey(server))
			{
				// Falls back to the short name itself when the group has no entry for it, so
				// callers always get a displayable string.
				return server;
			}
			return crossGroup.AsMapping[server].AsMapping["name"].AsString;
		}
		/// <summary>
		/// 根据服务器简称获得服务器选择的成员array
		/// </summary>
		/// <param name="server"></param>
		/// <returns></returns>
		public static LPCValue GetServerMembers(string server)
		{
			if (crossGroup == null || !crossGroup.IsMapping ||
				!crossGroup.AsMapping.ContainsKey(server))
			{
				// Returns null, not an empty array, when the server is unknown.
				return null;
			}
			return crossGroup.AsMapping[server].AsMapping["members"];
		}
		#endregion

		#region 第1轮详细战斗信息
		/// <summary>
		///dist1:本服简称
		/// dist2:对方简称
		/// servername1:本服全名
		/// servername2对方全名
		/// result:本服队员的战斗结果,1表示胜利,0表示失败
		/// next:下次战斗时间
		/// </summary>
		static LPCValue crossFightingDetail;
		public static void SetCrossFightingDetail(LPCValue v)
		{
			crossFightingDetail = v;
		}

		public static LPCValue GetCrossFightingDetail()
		{
			return crossFightingDetail;
		}
		#endregion

		#region 最后阶段
		/// <summary>
		/// 判断是否镜像
		/// </summary>
		public static bool IsReverseFormation()
		{
			// Not mirrored without fight details or without a watched server; otherwise mirrored
			// whenever the watched server is not dist1, for example when watching dist2.
			if (crossFightingDetail == null || GetCrossLookOn() == string.Empty)
			{
				return false;
			}
			if (crossFightingDetail.AsMapping["dist1"].AsString == GetCrossLookOn())
			{
				return false;
			}
			return true;
		}

		#region 决赛赛程及结果
		/// <summary>
		/// Array of server names indexed by bracket position; the rounds in finalResult store these
		/// indices.
		/// </summary>
		static LPCValue finalSchedule;
		public static void SetFinalSchedule(LPCValue v)
		{
			finalSchedule = v;
		}

		public static LPCValue GetFinalSchedule()
		{
			return finalSchedule;
		}
		public static int GetFinalServerNum()
		{
			if (finalSchedule == null || !finalSchedule.IsArray)
			{
				return 0;
			}
			return finalSchedule.AsArray.Count;
		}
		/// <summary>
		/// 获取参加该轮比赛的服务器
		/// </summary>
		public static List<string> GetFinalServerByRound(int final)
		{
			// Picks the first round with at most final entries and maps its indices to names.
			// Example: rounds of sizes [8,4,2] with final = 4 skip the eight-entry round and
			// return the four names of the second round.
			List<string> list = new List<string>();
			if (finalResult == null || finalSchedule == null)
			{
				return list;
			}
			for (int i = 0; i < finalResult.AsArray.Count; ++i)
			{
				LPCValue dis = finalResult.AsArray[i];
				if (dis.AsArray.Count > final)
				{
					continue;
				}
				foreach (LPCValue v in dis.AsArray.Values)
				{
					list.Add(finalSchedule.AsArray[v.AsInt].AsString);
				}
				// Stops after the first matching round, so later, smaller rounds are not added.
				break;
			}
			return list;
		}
		/// <summary>
		/// 根据轮次获取所有数字
		/// </summary>
		public static List<int> GetFinalServer(int final)
		{
			List<int> list = new List<int>();
			if (finalResult == null || finalSchedule == null)
			{
				return list;
			}
			for (int i = 0; i < finalResult.AsArray.Count; ++i)
			{
				LPCValue dis = finalResult.AsArray[i];
				if (dis.AsArray.Count > final)
				{
					continue;
				}
				// The chosen round must also follow a round of exactly final * 2 entries. With
				// rounds [8,4] and final = 4 the indices come back, but with rounds [8,2] and
				// final = 2 the previous round has 8 entries, not 4, and the list stays empty.
				if (i > 0)
				{
					LPCValue temp = finalResult.AsArray[i - 1];
					if (temp.AsArray.Count != final * 2)
					{
						break;
					}
				}
				foreach (LPCValue v in dis.AsArray.Values)
				{
					list.Add(v.AsInt);
				}
				break;
			}
			return list;
		}
		/// <summary>
		/// Array of rounds: round 0 lists every schedule index, and each later round lists the
		/// indices that advanced, in pairing order.
		/// </summary>
		static LPCValue finalResult;
		/// <summary>
		/// final_result为空时，把全部序号作为第一轮加进去
		/// </summary>
		/// <param name="v"></param>
		public static void SetFinalResult(LPCValue v)
		{
			finalResult = v;
			// An empty result gets a first round holding 0 to n - 1 for the n schedule entries, so
			// finalSchedule must be set first. Example: four scheduled servers give [[0,1,2,3]].
			if (finalResult.AsArray.Count == 0)
			{
				LPCValue value = LPCValueFactory.CreateArray();
				for (int i = 0; i < finalSchedule.AsArray.Count; ++i)
				{
					value.AsArray.Add(LPCValueFactory.Create(i));
				}
				finalResult.AsArray.Add(value);
			}

		}
		public static LPCValue GetFinalResult()
		{
			return finalResult;
		}
		/// <summary>
		/// 是否是最后4强赛
		/// </summary>
		public static bool IsLastFourMatch()
		{
			// True when at most four matches remain or the schedule has exactly eight servers;
			// with no result data restNum is 0, so it is true then as well.
			int restNum = GetFinalRestNum();
			if (restNum <= 4 || GetFinalServerNum() == 8)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 获取这轮剩余比赛场次
		/// </summary>
		public static int GetFinalRestNum()
		{
			if (finalResult == null || !finalResult.IsArray || finalResult.AsArray.Count == 0)
			{
				return 0;
			}
			// With only the seeded first round this returns that round's entry count; otherwise it
			// returns half the second-to-last round, so rounds [8,4] give 8 / 2 = 4.
			if (finalResult.AsArray.Count == 1)
			{
				return finalResult.AsArray[0].AsArray.Count;
			}
			return finalResult.AsArray[finalResult.AsArray.Count - 2].AsArray.Count / 2;
		}
		#endregion
		#region 赛程进度
		/// <summary>
		/// 某一位玩家是否死亡
		/// </summary>
		public static bool IsPlayerDead(string rid, int index, int side)
		{
			if (crossFightingDetail == null)
			{
				return false;
			}
			LPCValue results = crossFightingDetail.AsMapping["result"];
			if (results == null || !results.IsArray || index >= results.AsArray.Count)
			{
				return false;
			}
			// Result entries are read from side 1's view: side 1 is dead on 0 and side 2 on 1, and
			// any other side value is never dead.
			int result = results.AsArray[index].AsInt;
			//0表示己方队员失败
			if ((side == 1 && result == 0) || (side == 2 && result == 1))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 1：胜利，-1：失败
		/// </summary>
		public static int GetTeamResult(int side)
		{
			if (crossFightingDetail == null)
			{
				return 0;
			}
			LPCValue results = crossFightingDetail.AsMapping["result"];
			// Gives 0 until more than four results exist; then three or more losses give -1.
			// Example: results [1,0,0,1,0] give side 1 three losses (-1) and side 2 two losses
			// (1).
			if (results == null || !results.IsArray || results.AsArray.Count <= 4)
			{
				return 0;
			}
			int losses = 0;
			for (int i = 0; i < results.AsArray.Count; ++i)
			{
				int result = results.AsArray[i].AsInt;
				if ((side == 1 && result == 0) || (side == 2 && result == 1))
				{
					++losses;
				}
			}
			if (losses >= 3)
			{
				return -1;
			}
			return 1;
		}
		#endregion

		#region 最后阶段赛场阶段
		/// <summary>
		/// Mapping with "stage_type" and "timeout", read by the round getters and by CanBetOn.
		/// </summary>
		static LPCValue finalRoundStage;
		/// <summary>
		/// 进入rest时清除本轮押注
		/// 只有在rest的时候方可以押注
		/// </summary>
		public static void SetFinalRoundStage(LPCValue v)
		{
			finalRoundStage = v;
			// Entering "rest" clears the recorded bet so that a new one can be placed this round;
			// other stages keep the bet.
			if (GetRoundStage() == "rest")
			{
				SetCrossBtnOn(null);
			}
		}
		public static LPCValue GetFinalRoundStage()
		{
			return finalRoundStage;
		}
		/// <summary>
		/// 当前轮次阶段
		/// </summary>
		public static string GetRoundStage()
		{
			if (finalRoundStage == null)
			{
				return string.Empty;
			}
			return finalRoundStage.AsMapping["stage_type"].AsString;
		}
		public static int GetRoundNestTime()
		{
			if (finalRoundStage == null)
			{
				return 0;
			}
			// Here "timeout" is a single int, unlike the array in the overall stage mapping.
			return finalRoundStage.AsMapping["timeout"].AsInt;
		}
		#endregion

		#region 下注
		/// <summary>
		/// Whatever was bet on this round, written through SetCrossBtnOn; any non-empty value makes
		/// CanBetOn return false.
		/// </summary>
		static string crossBetOn;
		/// <summary>
		/// 可以下注
		/// </summary>
		public static bool CanBetOn(string name)
		{
			if (finalRoundStage == null)
			{ 
				return false;
			}
			//状态限制
			if (finalRoundStage.AsMapping["stage_type"].AsString != "rest"
				|| (GetCrossStage() != "final" && GetCrossStage() != "final_prepare"))
			{
				return false;
			}
			//不能已经下注过了
            if (!string.IsNullOrEmpty(GetCrossBtnOn()))
			{
				return false;
			}
			if (name == string.Empty)
			{
				return false;
			}
			if (finalResult == null || finalSchedule == null)
			{
				return false;
			}
			//找到自己的编号
			int scheduleIndex = 0;
			for (int i = 0; i < finalSchedule.AsArray.Count; i++)
			{
				if (finalSchedule.AsArray[i].AsString == name)
				{
					scheduleIndex = i;
					break;
				}
			}
			int slot = -1;
			// Looks for the server only in the latest round, so a server missing from it cannot be
			// bet on.
			LPCValue lastRound = finalResult.AsArray[finalResult.AsArray.Count - 1];
			for (int i = 0; i < lastRound.AsArray.Count; i++)
			{
				if (lastRound.AsArray[i].AsInt == scheduleIndex)
				{
					slot = i;
					break;
				}
			}
			if (slot == -1)
			{
				return false;
			}
			//寻找另一个方
			int opponentSlot = 0;
			// Opponents sit in adjacent slots, 0 with 1, 2 with 3 and so on, so slot 5 pairs with
			// slot 4.
			if (slot % 2 == 0)
			{
				opponentSlot = slot + 1;
			}
			else
			{
				opponentSlot = slot - 1;
			}
			// In an odd-sized last round the final slot has no partner, which returns false.
			if (lastRound.AsArray.Count <= opponentSlot)
			{
				return false;
			}
			// The opponent must also have a non-empty name in the schedule.
			if (string.IsNullOrEmpty(finalSchedule.AsArray[lastRound.AsArray[opponentSlot].AsInt].AsString))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// 某一服务器是否淘汰
		/// </summary>
		public static bool IsServerLose(int index)
		{
			if (finalResult == null || finalSchedule == null)
			{
				return false;
			}
			// With only the first round no match has been decided yet, so no server is out; a
			// server present in the latest round is not out either.
			if (finalResult.AsArray.Count == 1)
			{
				return false;
			}
			//判断是否在最后一轮
			int lastSlot = -1;
			LPCValue lastRound = finalResult.AsArray[finalResult.AsArray.Count - 1];
			for (int i = 0; i < lastRound.AsArray.Count; ++i)
			{
				if (lastRound.AsArray[i].AsInt == index)
				{
					lastSlot = i;
					break;
				}
			}
			if (lastSlot != -1)
			{
				return false;
			}
			//计算最后一轮对方
			int prevSlot = -1;
			// Otherwise the server is looked up in the round before; if it is not there either, it
			// went out earlier and counts as lost.
			LPCValue prevRound = finalResult.AsArray[finalResult.AsArray.Count - 2];
			for (int i = 0; i < prevRound.AsArray.Count; ++i)
			{
				if (prevRound.AsArray[i].AsInt == index)
				{
					prevSlot = i;
					break;
				}
			}
			if (prevSlot == -1)
			{
				return true;
			}
			int opponentPrevSlot = -1;
			//对方进最后一轮就是淘汰
			if (prevSlot % 2 == 0)
			{
				opponentPrevSlot = prevSlot + 1;
			}
			else
			{
				opponentPrevSlot = prevSlot - 1;
			}
			int opponentLastSlot = -1;

			// Example: with rounds [[0,1,2,3],[1,2]], index 0 was paired with 1, and 1 advanced,
			// so 0 is out; index 3 was paired with 2, which advanced, so 3 is out too.
			for (int i = 0; i < lastRound.AsArray.Count; ++i)
			{
				if (lastRound.AsArray[i].AsInt == prevRound.AsArray[opponentPrevSlot].AsInt)
				{
					opponentLastSlot = i;
					break;
				}
			}
			if (opponentLastSlot == -1)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// 本次战斗结果数量
		/// </summary>
		public static int GetFightingRound()
		{
			if (crossFightingDetail == null)
			{
				return 0;
			}
			LPCValue results = crossFightingDetail.AsMapping["result"];
			if (results == null || !results.IsArray)
			{
				return 0;
			}
			// One entry per fight in "result"; 0 when it is missing or not an array.
			return results.AsArray.Count;
		}
		/// <summary>
		/// 下次战斗时间
		/// </summary>
		public static int GetNextFightingTime()
		{
			if (crossFightingDetail == null)
			{
				return 0;
			}
			return crossFightingDetail.AsMapping["next"].AsInt;
		}
		#endregion
		#region 押注操作
		/// <summary>
		/// 观战的服务器
		/// </summary>
		public static string GetCrossLookOn()
		{
			// Queried on each call, not cached; IsReverseFormation compares it with dist1.
			return ME.user.Query<string>("cross_look_on");
		}
		public static void SetCrossBtnOn(string v)
		{
			crossBetOn = v;
		}
		public static string GetCrossBtnOn()
		{
			return crossBetOn;
		}
		#endregion
		#region 评分
		/// <summary>
		/// 各轮押注内容
		/// </summary>
		public static LPCValue GetBetOnDesc()
		{
			// Builds a new five-entry table on every call, ordered from the 2-to-1 bet down to
			// 32-to-16, each entry with a gem cost from COST and fixed money and other amounts.
			LPCValue data = LPCValueFactory.CreateArray();
			LPCValue info = LPCValueFactory.CreateMapping();
			info.AsMapping.Add("gem", LPCValueFactory.Create(COST.MATCH_BET_2_TO_1));
			info.AsMapping.Add("money", LPCValueFactory.Create(777777));
			info.AsMapping.Add("other", LPCValueFactory.Create(2));
			data.AsArray.Add(info);

			info = LPCValueFactory.CreateMapping();
			info.AsMapping.Add("gem", LPCValueFactory.Create(COST.MATCH_BET_4_TO_2));
			info.AsMapping.Add("money", LPCValueFactory.Create(500000));
			info.AsMapping.Add("other", LPCValueFactory.Create(2));
			data.AsArray.Add(info);

			info = LPCValueFactory.CreateMapping();
			info.AsMapping.Add("gem", LPCValueFactory.Create(COST.MATCH_BET_8_TO_4));
			info.AsMapping.Add("money", LPCValueFactory.Create(320000));
			info.AsMapping.Add("other", LPCValueFactory.Create(1));
			data.AsArray.Add(info);

			info = LPCValueFactory.CreateMapping();
			info.AsMapping.Add("gem", LPCValueFactory.Create(COST.MATCH_BET_16_TO_8));
			info.AsMapping.Add("money", LPCValueFactory.Create(250000));
			info.AsMapping.Add("other", LPCValueFactory.Create(1));
			data.AsArray.Add(info);
			info = LPCValueFactory.CreateMapping();
			info.AsMapping.Add("gem", LPCValueFactory.Create(COST.MATCH_BET_32_TO_16));
			info.AsMapping.Add("money", LPCValueFactory.Create(150000));
			info.AsMapping.Add("other", LPCValueFactory.Create(1));
			data.AsArray.Add(info);
			return data;
		}
		#endregion
		#region 评分记录

		public static int GetServerWin(string name)
		{
			int wins = 0;
			if (crossRecord == null)
			{ 
				return wins;
			}
			foreach (LPCValue v in crossRecord.Values)
			{
				// A record's third entry is 1 when the first server won and 2 when the second did,
				// so a win means being first with 1 or second with 2.
				if ((v.AsArray[0].AsString == name && v.AsArray[2].AsInt == 1) ||
					(v.AsArray[1].AsString == name && v.AsArray[2].AsInt == 2))
				{
						++wins;
				}
			}
			return wins;
		}
		public static int GetServerLose(string name)
		{
			int losses = 0;
			if (crossRecord == null)
			{
				return losses;
			}
			foreach (LPCValue v in crossRecord.Values)
			{
				// Mirror of GetServerWin: being first with 2 or second with 1 counts as a loss.
				if ((v.AsArray[0].AsString == name && v.AsArray[2].AsInt == 2) ||
					(v.AsArray[1].AsString == name && v.AsArray[2].AsInt == 1))
				{
					++losses;
				}
			}
			return losses;
		}
		/// <summary>
		/// 战绩记录
		/// </summary>
		public static int GetServerRecored(string dist1, string dist2)
		{
			if (crossRecord == null)
			{ 
				return 0;
			}
			foreach (LPCValue v in crossRecord.Values)
			{
				// Returns the first record between the two servers from dist1's view: 1 for a
				// dist1 win, -1 for a loss, 0 if they never met; any winner value other than 1
				// counts as a win for the other server.
				if (v.AsArray[0].AsString == dist1 && v.AsArray[1].AsString == dist2)
				{
					if (v.AsArray[2].AsInt == 1)
					{
						return 1;
					}
					else
					{
						return -1;
					}
				}
				else if (v.AsArray[0].AsString == dist2 && v.AsArray[1].AsString == dist1)
				{
					if (v.AsArray[2].AsInt == 1)
					{
						return -1;
					}
					else
					{
						return 1;
					}
				}
			}
			return 0;
		}
		public static bool IsFinalMatch()
		{
			if (GetCrossStage() == "final_prepare"
				|| GetCrossStage() == "final"
				|| GetCrossStage() == "final_finish")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 最新一轮的服务器数量
		/// </summary>
		public static int GetFinalMatchRound()
		{
			if (finalResult == null || !finalResult.IsArray || finalResult.AsArray.Count == 0)
			{
				return 0;
			}
			// Entry count of the latest round, for example 4 after rounds [8,4]; 0 with no data.
			return finalResult.AsArray[finalResult.AsArray.Count - 1].AsArray.Count;
		}
		#endregion
		#endregion
		//战绩记录
		public static LPCArray crossRecord;
		/// <summary>
		/// [u1.dist,u2.dist,who_win,who_walk]
		/// </summary>
		public static void SetCrossRecord(LPCValue v)
		{
			// Non-array input is ignored, which keeps the earlier records.
			if (v == null || !v.IsArray)
			{ 
				return;
			}
			crossRecord = v.AsArray;
		}
		public static void RefreshCrossRecord(LPCValue v)
		{
			if (v == null || !v.IsMapping || v.AsMapping["record_id"] == null)
			{ 
				return;
			}
			int rid = v.AsMapping["record_id"].AsInt;
			string dist1 = string.Empty;
			string dist2 = string.Empty;
			// -1 marks a value as missing, so the check below drops updates that lack defeat or
			// dieout or carry negative values.
			int defeat = -1;
			int dieout = -1;
			if (v.AsMapping["slaver1"] != null && v.AsMapping["slaver1"].IsString)
			{ 
				dist1 = v.AsMapping["slaver1"].AsString;
			}
			if (v.AsMapping["slaver2"] != null && v.AsMapping["slaver2"].IsString)
			{
				dist2 = v.AsMapping["slaver2"].AsString;
			}
			if (v.AsMapping["defeat"] != null)
			{
				defeat = v.AsMapping["defeat"].AsInt;
			}
			if (v.AsMapping["dieout"] != null)
			{
				dieout = v.AsMapping["dieout"].AsInt;
			}
			if (string.IsNullOrEmpty(dist1) || string.IsNullOrEmpty(dist2) || defeat < 0 || dieout < 0)
			{ 
				return;
			}
			LPCValue info = LPCValueFactory.CreateArray();
			info.AsArray.Add(LPCValueFactory.Create(dist1));
			info.AsArray.Add(LPCValueFactory.Create(dist2));
			//战胜
			if (defeat == 1)
			{
				// defeat 1 becomes winner 1 (dist1 won); any other non-negative value becomes 2.
				info.AsArray.Add(LPCValueFactory.Create(1));
			}
			else//战败
			{
				info.AsArray.Add(LPCValueFactory.Create(2));
			}
			info.AsArray.Add(LPCValueFactory.Create(dieout));
			if (crossRecord == null)
			{
				crossRecord = LPCValueFactory.CreateArray().AsArray;
			}
			// An id past the end is appended, not placed at that index: with three records and rid
			// 7 the entry lands at index 3, so the stored index equals rid only when ids arrive in
			// sequence.
			if (crossRecord.Count - 1 < rid)
			{
				crossRecord.Add(info);
			}
			else
			{
				crossRecord[rid] = info;
			}
		}
		/// <summary>
		/// 查看服务器第二次输掉时的记录序号
		/// </summary>
		public static int GetServerLoseIndex(string name)
		{
			// Returns the index of the record holding the server's second loss, int.MaxValue when
			// it has fewer than two losses, and 0 when there are no records.
			int losses = 0;
			if (crossRecord == null)
			{
				return losses;
			}
			for (int i = 0; i < crossRecord.Count; ++i)
			{
				LPCValue v = crossRecord[i];
				if ((v.AsArray[0].AsString == name && v.AsArray[2].AsInt == 2) ||
					(v.AsArray[1].AsString == name && v.AsArray[2].AsInt == 1))
				{
					++losses;
				}
				if (losses >= 2)
				{ 
					return i;
				}
			}
			return int.MaxValue;
		}
		#region 组队信息
		static LPCArray myTeamInfo;
		public static void SetMyTeamInfo(LPCValue v)
		{
			if (v == null || !v.IsArray)
			{ 
				return;
			}
			// Array input also sets CrossWar.inTeam to true, and nothing here clears that flag.
			CrossWar.inTeam = true;
			myTeamInfo = v.AsArray;
		}
		public static LPCArray GetMyTeamInfo()
		{
			if (myTeamInfo == null)
			{ 
				// Returns a fresh empty array rather than null before any team info arrives.
				return LPCValueFactory.CreateArray().AsArray;
			}
			return myTeamInfo;
		}
		#endregion
		#region 提示信息
		static public bool hasHint = false;//只提示一次

		static public void NotifyFestivalMessage()
		{
			// Once the hint has been shown, later calls return at once.
			if (hasHint)
			{
				return;
			}
			if (!ME.isInGame)
			{
				// Before login, waits for the login event; removing the handler first keeps a
				// single subscription across repeated calls.
				ME.eventLoginOK -= new ME.LoginOKHook(LoginOk);
				ME.eventLoginOK += new ME.LoginOKHook(LoginOk);
			}
			else  if (!RoomM.IsInCity() || WorldMapControl.singleton != null 
				|| CrossWar.singleton != null)
			{ 
				// Outside a city, or while the WorldMapControl or CrossWar singleton exists, waits
				// for the next scene load and retries through SeceneOk.
				SceneM.eventLoaded -= new SceneHook(SeceneOk);
				SceneM.eventLoaded += new SceneHook(SeceneOk);
			}
			else
			{
				string desc = string.Empty;
				// Only the final_prepare and group_prepare stages have a message; in any other
				// stage nothing is shown, but hasHint is still set, so no later hint appears.
				if (GetCrossStage() == "final_prepare")
				{
					desc = L.MsgNotifyActivityTime_6;
				}
				else if (GetCrossStage() == "group_prepare")
				{ 
					desc = L.MsgNotifyActivityTime_7;
				}
				if (desc != string.Empty)
				{
					MessageM.ShowMessage(desc);
				}
				hasHint = true;
			} 
			return;
		}
		static void LoginOk()
		{ 
			// After login, waits for a scene load; this handler stays subscribed, and each later
			// load calls NotifyFestivalMessage again, which returns at once after the hint.
			SceneM.eventLoaded += new SceneHook(SeceneOk);
		}
		static void SeceneOk(string secene)
		{ 
			NotifyFestivalMessage();
		}
		#endregion
	}
}
