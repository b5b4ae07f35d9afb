/*
 * World Cup event state is kept in static fields that are fed by server data. The config sets the
 * bet-stop and count times as seconds since 1970. The record setter picks the current stage from
 * schedule_info and builds either a per-group view or a knockout view, and the time queries
 * compare against Communicate.ServerTime. worldCupTeam must be filled before SetWorldCupRecord
 * runs, because both its group path and its knockout path read it. GetWorldCupKnockoutResult
 * treats worldCupRecord as an array, which only the knockout path produces.
 */
using System;
using System.Globalization;
using Logic.LPC;

namespace Logic
{
    public class WorldCupM
    {
        /// <summary>
        /// These hold local wall-clock times parsed from config; a failed parse leaves
        /// DateTime.MinValue.
        /// </summary>
        public static DateTime count_time;
        public static DateTime stop_bet_time;
        /// <summary>
        /// These are seconds since the Unix epoch, in the same scale as Communicate.ServerTime.
        /// </summary>
        public static int iCountTime = 0;
        public static int iStopBetTime;
        /// <summary>
        /// Compared with Communicate.ServerTime by IsOpen and IsClose.
        /// </summary>
        public static int startTime;
        public static int endTime;
        /// <summary>
        /// In the group stage this is a mapping from group letter to date-sorted match arrays; in
        /// the knockout stages it is a flat array of finished matches.
        /// </summary>
        public static LPCValue worldCupRecord;
        public static LPCValue worldCupAllRecord;
        public static LPCValue worldCupTeam;
        /// <summary>
        /// In the group stage this maps group letter to team arrays; in the knockout stages it is a
        /// flat array of team pairs.
        /// </summary>
        public static LPCValue worldCupTeamRecord;
        public static WorldCupType worldCupType;
        public static LPCValue worldCupBetInfo;
        public static LPCValue worldCupBounsData;

        public static void SetWorldCupConfig(LPCValue v)
        {
            // Times must use the yyyyMMddHHmmss format, for example 20180614180000.
            DateTime.TryParseExact(
                v.AsMapping["stop_bet_time"].AsString,
                "yyyyMMddHHmmss",
                CultureInfo.CurrentCulture,
                DateTimeStyles.None,
                out stop_bet_time);
            DateTime.TryParseExact(
                v.AsMapping["count_time"].AsString,
                "yyyyMMddHHmmss",
                CultureInfo.CurrentCulture,
                DateTimeStyles.None,
                out count_time);
            // timeDiff is the local UTC offset. Shifting the epoch by it turns a local time into
            // UTC-based seconds; in UTC+8, local 1970-01-01 08:00:00 gives 0.
            TimeSpan timeDiff = DateTime.Now - DateTime.UtcNow;
            iStopBetTime = (int)(stop_bet_time - new DateTime(1970, 1, 1).Add(timeDiff)).TotalSeconds;
            iCountTime = (int)(count_time - new DateTime(1970, 1, 1).Add(timeDiff)).TotalSeconds;
        }

        public static bool IsOpen()
        {
            // Open means strictly after startTime and not yet closed.
            return startTime < Communicate.ServerTime && !IsClose();
        }

        public static bool IsClose()
        {
            // Closing happens three days (259200 seconds) after endTime; with an endTime of
            // 1000000, IsClose turns true once ServerTime passes 1259200.
            if (endTime + (3 * 24 * 60 * 60) < Communicate.ServerTime)
            {
                return true;
            }
            return false;
        }

        public static bool IsBetTime()
        {
            // Bets are accepted only while ServerTime is strictly before iStopBetTime.
            if (iStopBetTime > Communicate.ServerTime)
            {
                return true;
            }
            return false;
        }

        public static void SetWorldCupRecord(LPCValue v)
        {
            // A group key selects the group stage. Otherwise, the later checks override the
            // earlier ones, so the latest stage present wins: with both 16into8 and 8into4
            // present, the type ends up as Is8Into4. If no stage key is present, worldCupType
            // keeps its previous value.
            if (v.AsMapping["schedule_info"].AsMapping.ContainsKey("group"))
            {
                SetWorldCupGroupRecord();
                worldCupRecord = SortRecordByDate(v.AsMapping["schedule_info"].AsMapping["group"]);
                worldCupType = WorldCupType.IsGroup;
            }
            else
            {
                if (v.AsMapping["schedule_info"].AsMapping.ContainsKey("16into8"))
                {
                    worldCupType = WorldCupType.Is16Into8;
                }
                if (v.AsMapping["schedule_info"].AsMapping.ContainsKey("8into4"))
                {
                    worldCupType = WorldCupType.Is8Into4;
                }
                if (v.AsMapping["schedule_info"].AsMapping.ContainsKey("semifinals"))
                {
                    worldCupType = WorldCupType.IsSemifinals;
                }
                if (v.AsMapping["schedule_info"].AsMapping.ContainsKey("finals"))
                {
                    worldCupType = WorldCupType.IsFinals;
                }
                // This must be stored first, because SetWorldCupKnockoutRecord reads
                // worldCupAllRecord.
                worldCupAllRecord = v;
                SetWorldCupKnockoutRecord();
                worldCupRecord = DeleteIsOver0(worldCupAllRecord);
            }
        }

        /// <summary>
        /// The groups are walked from A upward and the walk stops at the first missing letter, so a
        /// missing B also skips C through H. Each group is sorted by repeatedly taking the entry
        /// with the largest numeric date, appending it and removing it from the source, which
        /// empties the input arrays. Dates 3, 1, 2 come out as 3, 2, 1, and on a tie the first
        /// entry found wins.
        /// </summary>
        static LPCValue SortRecordByDate(LPCValue v)
        {
            LPCValue sortV = LPCValueFactory.CreateMapping();

            for (int i = 0; i < 8; i++)
            {
                char groupCode = (char)('A' + i);
                string groupName = groupCode.ToString();
                if (!v.AsMapping.ContainsKey(groupName))
                {
                    break;
                }
                sortV.AsMapping.Add(groupName, LPCValueFactory.CreateArray());
                LPCValue r = v.AsMapping[groupName];
                while (r.AsArray.Count > 0)
                {
                    int time = 0;
                    LPCValue sortValue = LPCValueFactory.Create();
                    foreach (LPCValue infoV in r.AsArray.Values)
                    {
                        // A date string that is not numeric makes Convert.ToInt32 throw.
                        if (Convert.ToInt32(infoV.AsMapping["date"].AsString) > time)
                        {
                            time = Convert.ToInt32(infoV.AsMapping["date"].AsString);
                            sortValue = infoV;
                        }
                    }
                    sortV.AsMapping[groupName].AsArray.Add(sortValue);
                    r.AsArray.RemoveAt(r.AsArray.IndexOf(sortValue));
                }
            }
            return sortV;
        }

        static void SetWorldCupGroupRecord()
        {
            worldCupTeamRecord = LPCValueFactory.CreateMapping();
            for (int i = 0; i < 8; i++)
            {
                // Empty arrays for groups A through H are created up front, so that teams can be
                // appended by their letter.
                worldCupTeamRecord.AsMapping.Add(((char)('A' + i)).ToString(), LPCValueFactory.CreateArray());
            }
            foreach (LPCValue v in worldCupTeam.AsMapping.Values)
            {
                // Teams without a grouping entry are left out.
                if (v.AsMapping.ContainsKey("grouping"))
                {
                    worldCupTeamRecord.AsMapping[v.AsMapping["grouping"].AsString].AsArray.Add(v);
                }
            }
        }

        /// <summary>
        /// Only matches with is_over equal to 1 are collected, with stages read from finals back to
        /// 16into8, so later rounds come first. Stages that are missing are skipped.
        /// </summary>
        static LPCValue DeleteIsOver0(LPCValue v)
        {
            LPCValue sortV = LPCValueFactory.CreateArray();
            string[] gameType = { "finals", "semifinals", "8into4", "16into8" };
            for (int i = 0; i < 4; i++)
            {
                if (!v.AsMapping["schedule_info"].AsMapping.ContainsKey(gameType[i]))
                {
                    continue;
                }
                LPCValue lpc = v.AsMapping["schedule_info"].AsMapping[gameType[i]];
                foreach (LPCValue scheduleInfo in lpc.AsArray.Values)
                {
                    if (scheduleInfo.AsMapping["is_over"].AsInt == 1)
                    {
                        sortV.AsArray.Add(scheduleInfo);
                    }
                }
            }

            return sortV;
        }

        static void SetWorldCupKnockoutRecord()
        {
            worldCupTeamRecord = LPCValueFactory.CreateArray();
            // Only the Is16Into8 stage reads the 16into8 list; every other knockout stage reads
            // 8into4, which must therefore be present. The teams are added in pairs, so entries 2k
            // and 2k+1 are the two sides of the k-th match.
            if (worldCupType == WorldCupType.Is16Into8)
            {
                foreach (LPCValue match in worldCupAllRecord.AsMapping["schedule_info"].AsMapping["16into8"].AsArray.Values)
                {
                    worldCupTeamRecord.AsArray.Add(worldCupTeam.AsMapping[match.AsMapping["team1"].AsInt]);
                    worldCupTeamRecord.AsArray.Add(worldCupTeam.AsMapping[match.AsMapping["team2"].AsInt]);
                }
            }
            else
            {
                foreach (LPCValue match in worldCupAllRecord.AsMapping["schedule_info"].AsMapping["8into4"].AsArray.Values)
                {
                    worldCupTeamRecord.AsArray.Add(worldCupTeam.AsMapping[match.AsMapping["team1"].AsInt]);
                    worldCupTeamRecord.AsArray.Add(worldCupTeam.AsMapping[match.AsMapping["team2"].AsInt]);
                }
            }
        }

        /// <summary>
        /// The finished record for the pair is found in either order, and the id of the higher
        /// scorer is returned; because the comparison is strict, a draw returns team2ID. For
        /// example, a call with (5, 3) against a record where team1=3, team2=5 and the scores are 1
        /// and 2 takes the second branch and returns 5. The result is -1 when no finished record
        /// matches.
        /// </summary>
        public static int GetWorldCupKnockoutResult(int team1ID, int team2ID)
        {
            foreach (LPCValue record in worldCupRecord.AsArray.Values)
            {
                if (record.AsMapping["is_over"].AsInt == 0)
                {
                    continue;
                }
                if (record.AsMapping["team1"].AsInt == team1ID && record.AsMapping["team2"].AsInt == team2ID)
                {
                    return record.AsMapping["team1_score"].AsInt > record.AsMapping["team2_score"].AsInt ? team1ID : team2ID;
                }
                else if (record.AsMapping["team2"].AsInt == team1ID && record.AsMapping["team1"].AsInt == team2ID)
                {
                    return record.AsMapping["team2_score"].AsInt > record.AsMapping["team1_score"].AsInt ? team1ID : team2ID;
                }
            }
            return -1;
        }

        public static LPCValue GetBetOnDesc()
        {
            // Five bet tiers, in stage order from group to finals; gem comes from a COST constant,
            // while money and other are fixed values.
            LPCValue value = LPCValueFactory.CreateArray();

            LPCValue gem1 = LPCValueFactory.CreateMapping();
            gem1.AsMapping.Add("gem", LPCValueFactory.Create(COST.WORLD_CUP_BET_GROUP));
            gem1.AsMapping.Add("money", LPCValueFactory.Create(500000));
            gem1.AsMapping.Add("other", LPCValueFactory.Create(5));
            value.AsArray.Add(gem1);
     
            LPCValue gem2 = LPCValueFactory.CreateMapping();
            gem2.AsMapping.Add("gem", LPCValueFactory.Create(COST.WORLD_CUP_BET_16_INTO_8));
            gem2.AsMapping.Add("money", LPCValueFactory.Create(600000));
            gem2.AsMapping.Add("other", LPCValueFactory.Create(6));
            value.AsArray.Add(gem2);
    
            LPCValue gem3 = LPCValueFactory.CreateMapping();
            gem3.AsMapping.Add("gem", LPCValueFactory.Create(COST.WORLD_CUP_BET_8_INTO_4));
            gem3.AsMapping.Add("money", LPCValueFactory.Create(800000));
            gem3.AsMapping.Add("other", LPCValueFactory.Create(8));
            value.AsArray.Add(gem3);
    
            LPCValue gem4 = LPCValueFactory.CreateMapping();
            gem4.AsMapping.Add("gem", LPCValueFactory.Create(COST.WORLD_CUP_BET_SEMIFINALS));
            gem4.AsMapping.Add("money", LPCValueFactory.Create(1000000));
            gem4.AsMapping.Add("other", LPCValueFactory.Create(10));
            value.AsArray.Add(gem4);
    
            LPCValue gem5 = LPCValueFactory.CreateMapping();
            gem5.AsMapping.Add("gem", LPCValueFactory.Create(COST.WORLD_CUP_BET_FINALS));
            gem5.AsMapping.Add("money", LPCValueFactory.Create(1500000));
            gem5.AsMapping.Add("other", LPCValueFactory.Create(15));
            value.AsArray.Add(gem5);

            return value;
        }

        public static void SetBetInfo(LPCValue para)
        {
            // Stored as given, without checking.
            worldCupBetInfo = para;
        }

        public static bool CanGetReward()
        {
            if (worldCupBounsData == null)
            {
                return false;
            }
            // Returns false when there is no data, or when bonus_info exists but is empty; a
            // missing bonus_info key still yields true.
            if (worldCupBounsData.AsMapping.ContainsKey("bonus_info") && worldCupBounsData.AsMapping["bonus_info"].AsMapping.Count == 0)
            {
                return false;
            }
            return true;
        }
    }
}
