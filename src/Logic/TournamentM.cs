/*
 * Caches the tournament state sent by the server and derives the flags and counts the tournament
 * screens need. Most getters read the tournamentData mapping and return a neutral value (null,
 * empty, -1, 0 or false) when it is missing. tournamentTop holds the leaderboard, and
 * tournamentMsg holds a rolling log of at most 50 lines. The static constructor registers a
 * disconnect handler that drops both mappings and the log, so stale state is not shown after
 * reconnecting. Per-player figures come from locating the local player's entry inside pair_info.
 */
#region Using
using System.Collections.Generic;
using UnityEngine;

using Logic;
using Logic.LPC;
#endregion

namespace Logic
{
    using XRow = IRow;

    public class TournamentM
    {
        public static LPCValue tournamentData;
        /// <summary>
        /// Server-time seconds that bound the window checked by GetIsInTime; both ends are
        /// inclusive.
        /// </summary>
        public static int tournamentStartTime;
        public static int tournamentEndTime;
        public static List<string> tournamentMsg;
        public static LPCValue tournamentTop;
        
        static TournamentM()
        {
            tournamentMsg = new List<string>();
            // The start and end times are not reset here, so GetIsInTime keeps using the last
            // window after a disconnect.
            MsgM.eventDisconnect += ( ) =>
            {
                tournamentData = null;
                tournamentTop = null;
                tournamentMsg.Clear();
            };
        }
        
        public static bool GetIsInTime()
        {
            return Communicate.ServerTime >= tournamentStartTime && Communicate.ServerTime <= tournamentEndTime;
        }

        public static LPCValue GetTournamentFighters()
        {
            if(tournamentData == null || ! tournamentData.IsMapping)
            {
                return null;
            }
            if(tournamentData.AsMapping.ContainsKey("pair_info"))
            {
                return tournamentData.AsMapping["pair_info"];
            }
            return null;
        }

        public static string GetTournamentType()
        {
            if (tournamentData == null || !tournamentData.IsMapping)
            {
                return string.Empty;
            }
            if(tournamentData.AsMapping.ContainsKey("type"))
            {
                // Type 0 and type 1 map to two localized names; any other value gives an empty
                // string.
                if(tournamentData.AsMapping["type"].AsInt == 0)
                {
                    return L.TournamentM_2;
                }
                else if(tournamentData.AsMapping["type"].AsInt == 1)
                {
                    return L.TournamentM_3;
                }
            }
            
            return string.Empty;
        }

        public static int GetStep()
        {
            if (tournamentData == null || !tournamentData.IsMapping)
            {
                return -1;
            }
            if (tournamentData.AsMapping.ContainsKey("step"))
            {
                return tournamentData.AsMapping["step"].AsInt;
            }
            return -1;
        }

        public static int GetRound()
        {
            int step = GetStep();
            // Steps 1 to 50 are fighting steps, two per round: steps 1 and 2 give round 1, step 3
            // gives round 2, and step 50 gives round 25. Missing data (-1), 0 and anything above
            // 50 give round 0.
            if(step <= 0 || step > 50)
            {
                return 0;
            }
            return (step+1)/2;
        }
        
        public static bool IsFinished()
        {
            if (tournamentData == null || !tournamentData.IsMapping)
            {
                return false;
            }
            // The tournament counts as finished once fetch_version is present and holds anything
            // other than pre_apply.
            if (tournamentData.AsMapping.ContainsKey("fetch_version") && tournamentData.AsMapping["fetch_version"].AsString != "pre_apply")
            {
                return true;
            }
            return false;
        }

        public static bool CanGetReward()
        {
            // The fetched key is read only after IsFinished has confirmed the mapping exists;
            // fetched 0 means the reward is still unclaimed.
            if(IsFinished() && tournamentData.AsMapping["fetched"].AsInt == 0)
            {
                return true;
            }
            return false;
        }

        public static bool IsAplly()
        {
            if (tournamentData == null || !tournamentData.IsMapping)
            {
                return false;
            }
            if (tournamentData.AsMapping.ContainsKey("apply"))
            {
                return tournamentData.AsMapping["apply"].AsInt == 1;
            }
            return false;
        }

        public static int GetNextRoundTime()
        {
            if (tournamentData == null || !tournamentData.IsMapping)
            {
                return 0;
            }
            if (tournamentData.AsMapping.ContainsKey("next_step_start_time"))
            {
                return tournamentData.AsMapping["next_step_start_time"].AsInt;
            }
            return 0;
        }

        public static bool IsFighting()
        {
            int step = GetStep();
            // This uses the same 1 to 50 step range that GetRound treats as rounds.
            if(step > 0 && step <= 50)
            {
                return true;
            }
            return false;
        }

        public static bool CanAutoPray()
        {
            // Auto-pray and auto pre-apply exclude each other: while pre-apply is available,
            // praying is off.
            if(CanAutoPre())
            {
                return false;
            }
            // Without pray_count, the result is true only if the player has applied, step is 0 or
            // lower, and the player's own pray count is 0. With pray_count, the result is true
            // only if that value is undefined or the integer 0. Example: pray_count absent,
            // applied, no step key (so -1) and a pray count of 0 gives true. No data gives false.
            if (tournamentData == null || !tournamentData.IsMapping 
                || (!tournamentData.AsMapping.ContainsKey("pray_count") 
                && (! IsAplly() || (IsAplly() && (GetStep() > 0 || GetUserPrayCount() > 0) )) )
                || (tournamentData.AsMapping.ContainsKey("pray_count")
                && ! tournamentData.AsMapping["pray_count"].IsUndefined
                && (! tournamentData.AsMapping["pray_count"].IsInt
                || tournamentData.AsMapping["pray_count"].AsInt != 0)))
            {
                return false;
            }
            return true;
        }

        public static bool IsAutoAplly()
        {
            if (tournamentData == null || !tournamentData.IsMapping)
            {
                return false;
            }
            if (tournamentData.AsMapping.ContainsKey("pre_apply"))
            {
                return tournamentData.AsMapping["pre_apply"].AsInt == 1;
            }
            return false;
        }

        public static bool CanAutoPre()
        {
            // Pre-apply is offered only when pre_apply is present as the integer 0 and no
            // finished-tournament reward is waiting.
            if (tournamentData == null || !tournamentData.IsMapping
                || !tournamentData.AsMapping.ContainsKey("pre_apply") 
                || !tournamentData.AsMapping["pre_apply"].IsInt
                || tournamentData.AsMapping["pre_apply"].AsInt != 0
                || CanGetReward())
            {
                return false;
            }
            return true;
        }

        public static LPCValue GetMyTournamentData()
        {
            // pair_info is read as an array of groups, each group an array of player mappings. The
            // first mapping whose rid equals the local player's rid is returned.
            LPCValue realtionInfo = GetTournamentFighters();
            if(realtionInfo == null || ! realtionInfo.IsArray)
            {
                return null;
            }
            for (int i = 0; i < realtionInfo.AsArray.Count; i++)
            {
                LPCValue unit = realtionInfo.AsArray[i];
                for (int j = 0; j < unit.AsArray.Count; j++)
                {
                    LPCValue info = unit.AsArray[j];
                    if(info.AsMapping["rid"].AsString == ME.GetRid())
                    {
                        return info;
                    }
                }
            }
            return null;
        }

        public static int GetUserPrayCount()
        {
            LPCValue info = GetMyTournamentData();
            if(info == null || !info.IsMapping)
            {
                return 0;
            }
            return info.AsMapping["pray_count"].AsInt;
        }

        public static int GetUserBurstCount()
        {
            LPCValue info = GetMyTournamentData();
            if (info == null || !info.IsMapping)
            {
                return 0;
            }
            return info.AsMapping["burst_count"].AsInt;
        } 

        public static bool IsBurst()
        {
            LPCValue info = GetMyTournamentData();
            if (info == null || !info.IsMapping)
            {
                return false;
            }
            return info.AsMapping["burst"].AsInt == 1;
        }

        public static void AddTournamentMsg(string msg)
        {
            // Each line gets a colour tag and a localized label in front. Once the list passes 50
            // lines, the oldest is dropped, so the last 50 remain.
            tournamentMsg.Add("[d9d9d9]"+L.TournamentM_1+msg);
            if (tournamentMsg.Count > 50)
            {
                tournamentMsg.RemoveAt(0);
            }
        }

        public static void AddCharMsg(LPCValue data)
        {
            // Chat messages go into the same 50-line log, converted to display text by ChatUIM.
            tournamentMsg.Add(ChatUIM.ConvertMessage(data));
            if (tournamentMsg.Count > 50)
            {
                tournamentMsg.RemoveAt(0);
            }
        }

        public static int GetTournamentTopRound()
        {
            // round and top_info come from the separate leaderboard mapping, not from
            // tournamentData.
            if(tournamentTop == null || !tournamentTop.IsMapping || !tournamentTop.AsMapping.ContainsKey("round"))
            {
                return 0;
            }
            return tournamentTop.AsMapping["round"].AsInt;
        }

        public static LPCValue GetTournamentTopInfo()
        {
            if (tournamentTop == null || !tournamentTop.IsMapping || !tournamentTop.AsMapping.ContainsKey("top_info"))
            {
                return null;
            }
            return tournamentTop.AsMapping["top_info"];
        }
    };

}
