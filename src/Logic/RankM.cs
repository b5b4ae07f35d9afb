/*
 * Keeps the client's cached ladder, level and pet leaderboards, merging each page of rank rows the
 * server sends into the list for that board. UpdateData reads the mapping's "type" to pick the
 * board and its "data" array for the rows. A later page is appended to what is already held and
 * the whole list is re-sorted by each row's first element. Each board then clears its slot in
 * autoRefresh.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

namespace Logic
{
    public class RankM
    {
        public static LPCArray ladderRankData;
        public static LPCArray levelRankData;
        public static LPCArray petRankData;


        public static int myLadderRank;
        public static int myLevelRank;

        public static bool hasRankData = false;
        /// <summary>
        /// One flag per board, indexed 0 ladder, 1 level, 2 pet; UpdateData sets the matching slot
        /// to false whenever rows for that board arrive.
        /// </summary>
        public static List<bool> autoRefresh = new List<bool>() { false, false, false };

        /// <summary>
        /// Does nothing unless data is a mapping with a non-empty "type" that is one of the three
        /// known names and a "data" entry that is an array; any other input leaves every board
        /// untouched.
        /// </summary>
        public static void UpdateData(LPCValue data)
        {
            if (data != null && data.IsMapping && data.AsMapping["type"] != null)
            {
                string type = data.AsMapping["type"].AsString;
                if (!string.IsNullOrEmpty(type))
                {
                    switch (type)
 	                {
                        case "ladder":
                            if (data.AsMapping["data"] != null && data.AsMapping["data"].IsArray)
                            {
                                // The first page becomes the list itself, so it is kept in the
                                // order the server sent it and is not sorted.
                                if (ladderRankData == null)
                                {
                                    ladderRankData = data.AsMapping["data"].AsArray;
                                }
                                else
                                {
                                    // Later pages are appended and then sorted ascending by the
                                    // first element of each row, so out-of-order pages still end
                                    // up in order: rows starting 11..20 followed by a page
                                    // starting 1..10 end up as 1..20.
                                    ladderRankData.Append(data.AsMapping["data"].AsArray);
                                    GameUtil.SortLPCArray(ladderRankData, delegate(LPCValue x, LPCValue y)
                                    {
                                        return x.AsArray[0].AsInt - y.AsArray[0].AsInt;
                                    });
                                }
                                autoRefresh[0] = false;
                            }
                            break;
                        case "level":
                            if (data.AsMapping["data"] != null && data.AsMapping["data"].IsArray)
                            {
                                if (levelRankData == null)
                                {
                                    levelRankData = data.AsMapping["data"].AsArray;
                                }
                                else
                                {
                                    levelRankData.Append(data.AsMapping["data"].AsArray);
                                    GameUtil.SortLPCArray(levelRankData, delegate(LPCValue x, LPCValue y)
                                    {
                                        return x.AsArray[0].AsInt - y.AsArray[0].AsInt;
                                    });
                                }
                                autoRefresh[1] = false;
                            }
                            break;
                        case "pet":
                            if (data.AsMapping["data"] != null && data.AsMapping["data"].IsArray)
                            {
                                if (petRankData == null)
                                {
                                    petRankData = data.AsMapping["data"].AsArray;
                                }
                                else
                                {
                                    petRankData.Append(data.AsMapping["data"].AsArray);
                                    GameUtil.SortLPCArray(petRankData, delegate(LPCValue x, LPCValue y)
                                    {
                                        return x.AsArray[0].AsInt - y.AsArray[0].AsInt;
                                    });
                                }
                                autoRefresh[2] = false;
                            }
                            break;
 	                }
                }
            }
        }
    }
}
