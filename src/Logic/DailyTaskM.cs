/*
 * Answers daily-task queries from GameConfig rows and the player's "daily_task" arrays, in which
 * task or bonus id n sits at index n - 1. A task counts as completed only when its row exists, its
 * "ac" flag is active and its finished count, capped at the row's "request", reaches that request.
 * CheckTaskShow applies this test to a task's prerequisite id. Activity milestones unlock through
 * fixed thresholds on activity value, player level and VIP rank. A static constructor fills
 * TaskNames, a map from task id to a path string, with empty strings for ids that have no path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic.LPC;

namespace Logic
{
	public static class DailyTaskM
	{
		/// <summary>
		/// Runs once before the class is first used, so TaskNames is filled before any caller reads
		/// it; every id from 1 to 37 gets an entry, and several ids share a path.
		/// </summary>
		static DailyTaskM()
		{
			Dictionary<int, string> dict = new Dictionary<int, string>();
			dict.Add(1, "Bank/BankUI");
			dict.Add(2, "Reputation/Reputation");
			dict.Add(3, "Evocation/EvocationUI");
			dict.Add(4, "pathing/WorldMapUI");
			dict.Add(5, "pathing/WorldMapUI");
			dict.Add(6, "pathing/WorldMapUI");
			dict.Add(7, "SkillBookUI/SkillBookUI");
			dict.Add(8, "SkillBookUI/SkillBookUI");
			dict.Add(9, "Talent/TalentUI");
			dict.Add(10, "miracle/Miracle2");
			dict.Add(11, "lineage/Lineage");
			dict.Add(12, "pathing/WorldMapUI");
			dict.Add(13, "Baggage/Baggage");
			dict.Add(14, "PetStore/PetSacrificeUI");
			dict.Add(15, "PetStore/PetSacrificeUI");
			// Ids without a path hold empty strings instead of being left out, so indexing any id
			// from 1 to 37 finds a key.
			dict.Add(16, string.Empty);
			dict.Add(17, string.Empty);
			dict.Add(18, string.Empty);
			dict.Add(19, string.Empty);
			dict.Add(20, "AlliesGamble/AlliesGambleUI");
			dict.Add(21, "FriendUI/FriendsUI");
			dict.Add(22, "DevilBlood/DevilBlood");
			dict.Add(23, string.Empty);
			dict.Add(24, string.Empty);
			dict.Add(25, string.Empty);
			dict.Add(26, string.Empty);
			dict.Add(27, "AlliesGamble/HumanInvade");
			dict.Add(28, "Tournament/TournamentUI");
			dict.Add(29, "pathing/WorldMapUI");
			dict.Add(30, "pathing/WorldMapUI");
			dict.Add(31, "pathing/WorldMapUI");
			dict.Add(32, "PetStore/PetEvaluation");
			dict.Add(33, "PetStore/PetEvaluation");
			dict.Add(34, "Activity/ActivityUI");
			dict.Add(35, "Baggage/Baggage");
			dict.Add(36, "BlackSmith/EnchantMat");
			dict.Add(37, "BlackSmith/EnchantMat");

			TaskNames = dict;
		}
		#region 任务点数
		/// <summary>
		/// 获取任务点数
		/// </summary>
		public static int GetDailyActivity()
		{
			return ME.user.Query<int>("daily_activity");
		}
		#endregion
		#region 任务点数条
		/// <summary>
		/// 所有任务点数
		/// </summary>
		public static List<IRow>  GetAllActivity()
		{
			// Copies the table's rows into a new list on each call.
			return new List<IRow>(GameConfig_daily_task_activity.instance.Values);
		}
		/// <summary>
		/// 任务构件
		/// </summary>
		public static IRow GetActivityByID(int id)
		{
			return GameConfig_daily_task_activity.instance.FindByKey("id", id);
		}
		/// <summary>
		/// 是否活跃
		/// </summary>
		public static bool IsActivityLight(int activityId)
		{
			IRow activityRow = GetActivityByID(activityId);
			int activity = activityRow.Query<int>("activity");
			int level = ME.user.Query<int>("level");
			int vip_grade = VipM.GetUserVipRankLevel();

			// The activity row must exist. Example: 120 needs level 40, and 200 needs level 50
			// plus VIP rank 3; values not listed are never lit.
			if (activity == 30 || activity == 50)
				return true;
			else if (activity == 80 && level >= 35)
				return true;
			else if (activity == 120 && level >= 40)
				return true;
			else if (activity == 160 && level >= 50)
				return true;
			else if (activity == 200 && level >= 50 && vip_grade >= 3)
				return true;
			else
				return false;
		}
		/// <summary>
		/// 文字版开启
		/// </summary>
		public static string GetActivityLevel(IRow row)
		{
			if (row == null)
			{
				return string.Empty;
			}
			int activity = row.Query<int>("activity");
			int vip_grade = VipM.GetUserVipRankLevel();

			// Gives the label for the gate IsActivityLight checks; for 200 it shows the VIP
			// requirement only while the player is below rank 3.
			if (activity == 30 || activity == 50)
				return string.Empty;
			else if (activity == 80 )
				return "LV.35";
			else if (activity == 120)
				return "LV.40";
			else if (activity == 160)
				return "LV.50";
			else if (activity == 200)
			{
				if (vip_grade >= 3)
					return "LV.50";
				else
					return "VIP3";
			}
			return string.Empty;
		}
		/// <summary>
		/// 条件激活
		/// </summary>
		public static bool IsActivityEnough(int activityId)
		{
			IRow activityRow = GetActivityByID(activityId);
			// Enough once today's points reach the milestone value, for example 80 points or more
			// for the 80 milestone.
			return activityRow.Query<int>("activity") <= GetDailyActivity();
		}
		/// <summary>
		/// 此id是否已经领取
		/// </summary>
		public static bool IsActivityBonusFetched(int id)
		{
			LPCValue activity_bonus = ME.user.Query("daily_task/activity_bonus");
			// A missing or too-short array means unclaimed; id 3 reads index 2.
			if (activity_bonus == null || !activity_bonus.IsArray ||
				activity_bonus.AsArray.Count < id)
			{
				return false;
			}
			return activity_bonus.AsArray[id - 1].AsInt == 1;
		}
		#endregion

		#region 任务信息
		/// <summary>
		/// 所有任务
		/// </summary>
		public static List<IRow> GetAllDailyTask()
		{

			return new List<IRow>(GameConfig_daily_task_item.instance.Values);
		}
		/// <summary>
		/// 根据id找到rows
		/// </summary>
		public static IRow GetTaskByID(int id)
		{
			return GameConfig_daily_task_item.instance.FindByKey("id", id);
		}
		/// <summary>
		/// 今天任务已经开启该任务
		/// </summary>
		public static bool IsTaskActive(int taskID)
		{
			LPCValue ac = ME.user.Query("daily_task/ac");
			// No "ac" data makes every task active; otherwise the flag at taskID - 1 must be 1,
			// and a short or non-array value means inactive.
			if (ac == null)
			{
				return true;
			}
			if (ac != null && ac.IsArray && ac.AsArray.Count >= taskID && ac.AsArray[taskID - 1].AsInt == 1)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 获取该任务完成数量
		/// </summary>
		public static int GetTaskCompletedNum(int taskID)
		{
			LPCValue progress = ME.user.Query("daily_task/finish");
			if (progress == null || !progress.IsArray || progress.AsArray.Count < taskID)
			{
				return 0;
			}
			// Caps the count at the row's request, so 7 done of request 5 reports 5; the row must
			// exist whenever the progress array covers the id.
			IRow row = GetTaskByID(taskID);
			int max_num = row.Query<int>("request");
			int doneNum = progress.AsArray[taskID - 1].AsInt;
			if (doneNum > max_num)
			{
				return max_num;
			}
			return doneNum;
		}
		/// <summary>
		/// 是否开启任务
		/// </summary>
		public static bool CheckTaskShow(int taskID)
		{
			IRow row = GetTaskByID(taskID);
			int foreTask = row.Query<int>("foreDone");
			//没有前置任务
			if (foreTask == 0)
			{
				return true;
			}
			// A prerequisite counts only once IsTaskCompleted finds it active and fully done.
			return IsTaskCompleted(foreTask);
		}
		/// <summary>
		/// 任务奖励是否已经领取
		/// </summary>
		public static bool IsTaskBonusFetched(int id)
		{
			LPCValue bonus = ME.user.Query("daily_task/bonus");
			if (bonus == null || !bonus.IsArray || bonus.AsArray.Count < id)
			{
				return false;
			}
			return bonus.AsArray[id - 1].AsInt == 1;
		}
		
		/// <summary>
		/// 任务是否已经完成
		/// </summary>
		public static bool IsTaskCompleted(int taskID)
		{
			IRow row = GetTaskByID(taskID);
			if (row == null)
			{
				return false;
			}
			if (!IsTaskActive(taskID))
			{
				return false;
			}
			int doneNum = GetTaskCompletedNum(taskID);
			if (doneNum >= row.Query<int>("request"))
			{
				return true;
			}
			return false;
		}
		//  获取气运对应增加的生命基值
		public static int GetLineageBaseValue(int stepId)
		{
			IRow row = GameConfig_lineage_instance.instance.FindByKey("step", stepId);
			//默认增加1000
			if (row == null)
			{
				return 1000;
			}
			return row.Query<int>("lineage_base");
		}
		//  获取神迹对应的信仰基值
		public static int GetMiracleBaseValue(int stepId)
		{
			IRow row = GameConfig_miracle_instance.instance.FindByKey("step", stepId);
			if (row == null)
			{
				// Same 1000 fallback as the lineage lookup when the step has no row.
				return 1000;
			}
			return row.Query<int>("faith_base");
		}
		#endregion
		/// <summary>
		/// Assigned in the static constructor.
		/// </summary>
		public static Dictionary<int, string> TaskNames;
	}
}
