/*
 * Builds display text and simple checks for the god kingdom feature from server data held in
 * LPCValue mappings. The public description methods pick localized lines from L according to the
 * caller's state, and three of the four then append GodDesc, which formats rank, name, level,
 * score and remaining time for a god, using GetBeGodTime for the time part. isGodKingdomEnable
 * decides availability from one checkpoint's status in InstanceM, and GetRanks returns fixed sets
 * of four rank labels. The static fields hold shared tuning values and worship data for other code
 * to read.
 */
using System;
using System.Collections.Generic;

using Logic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 神王窟管理器
    /// </summary>
    public static class GodKingdomM
    {
		public static int[] GodSkillId = {23018, 23019, 23020, 23021, 23022, 23023, 23024, 23025}; //神王技能Id
		public static bool isWorshipOpen = false;      //是否打开拜神启示
		public static LPCValue GodRecordData;			//拜神的数据
		public const int InitScore = 40;           //每个神的初始积分
		public const int SortNum = 19;             //显示的排名数量
		public const int LAWLIMIT = 100;           //声望上限
		public const int Timing = 60;              //每隔多少秒数据刷新一次
        /// <summary>
        /// 是否开启神王窟开启
        /// </summary>
        public static bool isGodKingdomEnable()
        {
            // Availability hinges on a single checkpoint keyed by L.GodKingdomM_1: a missing
            // entry, or status UnFinish or UnOpen, means disabled, and any other status enables
            // it.
            Dictionary<string, int> dictNum = InstanceM.CheckPoints;
            string cityGodID = L.GodKingdomM_1;
            if (!dictNum.ContainsKey(cityGodID) || dictNum[cityGodID] == (int)InstanceM.CheckPointStatus.UnFinish || dictNum[cityGodID] == (int)InstanceM.CheckPointStatus.UnOpen)
                return false;

            return true;
        }

        /// <summary>
        /// 当为神王时，还能存活的时间
        /// </summary>
        public static string GetBeGodTime(int beGodTime)
        {
            // The span from GameUtil.GetTimeSpan is negated before its parts are checked, and the
            // checks below treat positive parts as time left; a negated span of 1 day 5 hours
            // formats GodKingdomM_2 with 1 and 5.
            TimeSpan words = -GameUtil.GetTimeSpan(beGodTime);

            if (words.Days > 0 || words.Hours > 0)
                return string.Format(L.GodKingdomM_2, words.Days, words.Hours);
            
            // Under an hour left, with only minutes or seconds positive, gives the fixed
            // GodKingdomM_3 text with no numbers.
            if (words.Seconds > 0 || words.Minutes > 0)
				return L.GodKingdomM_3;

			// Zero or negative remaining time lands here.
			return L.GodKingdomM_4;
        }

        /// <summary>
        /// 获取神王描述
        /// </summary>
        public static string GetGodDesc(bool isActive, LPCValue godInfo)
        {
            string descStr = string.Empty;

            if (isActive) //当前神为神王
            {
                descStr += L.GodKingdomM_5;
				descStr += L.GodKingdomM_6;
                // Only the active case gets the detailed block, and the inactive branch shows its
                // three fixed lines alone.
                descStr = descStr + "\n" + GodDesc(godInfo);
            }
            else //当前神不是神王
            {
				descStr += L.GodKingdomM_7;
				descStr += L.GodKingdomM_8;
				descStr += L.GodKingdomM_9;
            }
            
            return descStr;
        }

        /// <summary>
        /// 获取神王显灵描述
        /// </summary>
        public static string GetGodFireDesc(bool isActive)
        {
            string descStr = string.Empty;

            if (isActive) //显灵激活状态
            {
                descStr +=L.GodKingdomM_10;
				descStr += L.GodKingdomM_11;
            }
            else //显灵未发动状态
            {
				descStr += L.GodKingdomM_12;
				descStr += L.GodKingdomM_13;
				descStr += L.GodKingdomM_14;
				descStr += L.GodKingdomM_15;
				descStr += L.GodKingdomM_16;
				descStr += L.GodKingdomM_17;
				descStr += L.GodKingdomM_18;
            }

            return descStr;
        }

        /// <summary>
        /// 获得禅让描述  
        /// </summary>
        public static string GetWorshipDesc(bool isGod, LPCValue godInfo)
        {
            string descStr = string.Empty;
            if (!isGod)
            {
                // The count shown is 4 minus worship_times, so 1 worship gives 3, and exactly 4
                // switches to the GodKingdomM_51 line instead.
                int worshipTime = ME.user.QueryAttrib("worship_times");
                descStr += worshipTime == 4 ? L.GodKingdomM_51 : string.Format(L.GodKingdomM_55,4 - worshipTime);
				descStr += L.GodKingdomM_52;
				descStr += L.GodKingdomM_53;         
            }
            else
            {
				descStr += L.GodKingdomM_50;
				descStr += L.GodKingdomM_54;
            }

            // Both branches append the god details, which come back empty when godInfo lacks rank
            // or name, leaving a trailing newline.
            descStr = descStr + "\n" + GodDesc(godInfo);

            return descStr;
        }

        /// <summary>
        /// 获取挑战神王描述
        /// </summary>
        public static string GetChallengeGodDesc(string rid, int times, LPCValue godInfo)
        {
            string descStr = string.Empty;

            bool isSelf = false;
            // A null godInfo or a missing "rid" makes the caller count as not the god, so it gets
            // the challenge text with the times count.
            if (godInfo != null
                && godInfo.AsMapping["rid"] != null
                && rid == godInfo.AsMapping["rid"].AsString)
            {
                isSelf = true;
            }


            if (isSelf)
            {
				descStr += L.GodKingdomM_19;
				descStr += L.GodKingdomM_20;
            }
            else
            {
				descStr += string.Format(L.GodKingdomM_21, times);
				descStr += L.GodKingdomM_22;
				descStr += L.GodKingdomM_23;
            }

            descStr = descStr + "\n" + GodDesc(godInfo);

            return descStr;
        }

        /// <summary>
        /// 神王描述
        /// </summary>
        private static string GodDesc(LPCValue godInfo)
        {
            string descStr = string.Empty;

            // Rank and name must both be present to produce anything, and level, score and time
            // are each optional and appended in that order.
            if (godInfo != null && godInfo.AsMapping["rank"] != null && godInfo.AsMapping["name"] != null)
            {
				descStr += string.Format(L.GodKingdomM_24, godInfo.AsMapping["rank"].AsString, godInfo.AsMapping["name"].AsString);
                //神头衔
                if (godInfo.AsMapping["level"] != null)
					descStr += string.Format(L.GodKingdomM_25, godInfo.AsMapping["level"].AsInt);

                //神威望
                if (godInfo.AsMapping["score"] != null)
					descStr += string.Format(L.GodKingdomM_26, godInfo.AsMapping["score"].AsInt);

                //神文成时间
                if (godInfo.AsMapping["time"] != null)
					descStr += string.Format(L.GodKingdomM_27, GetBeGodTime(godInfo.AsMapping["time"].AsInt));
            }

            return descStr;
        }

		/// <summary>
		/// Styles 1 to 5 each yield four labels, and any other style returns an empty list rather
		/// than null.
		/// </summary>
		public static List<string> GetRanks(int style)
		{
			List<string> rank = new List<string>();
			switch (style) {
			case 1:
				rank.Add(L.GodKingdomM_28);
				rank.Add(L.GodKingdomM_29);
				rank.Add(L.GodKingdomM_30);
				rank.Add(L.GodKingdomM_31);
				break;
			case 2:
				rank.Add(L.GodKingdomM_32);
				rank.Add(L.GodKingdomM_33);
				rank.Add(L.GodKingdomM_34);
				rank.Add(L.GodKingdomM_35);
				break;
			case 3:
				rank.Add(L.GodKingdomM_36);
				rank.Add(L.GodKingdomM_37);
				rank.Add(L.GodKingdomM_38);
				rank.Add(L.GodKingdomM_39);
				break;
			case 4:
				rank.Add(L.GodKingdomM_40);
				rank.Add(L.GodKingdomM_41);
				rank.Add(L.GodKingdomM_42);
				rank.Add(L.GodKingdomM_43);
				break;
			case 5:
				rank.Add(L.GodKingdomM_44);
				rank.Add(L.GodKingdomM_45);
				rank.Add(L.GodKingdomM_46);
				rank.Add(L.GodKingdomM_47);
				break;
			}
			return rank;
		}
    }
}
