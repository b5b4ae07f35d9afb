/*
 * Classifies rooms by flags stored in each room's serialized dbase string, and keeps a per-room
 * table of visible monster data for the current instance. The Is*Room checks work the same way:
 * they fetch the room row through RoomM, restore its dbase string into an LPC mapping and test for
 * one key. The IsIn* variants first read the current room number from AroundM. SetVisibleData
 * replaces the whole table from a server mapping and Clear empties it. CheckEnter and
 * GetPreMonster read the table to decide whether a room may be entered and which unbeaten monster
 * blocks it.
 */
#region Using
using System.Collections.Generic;
using UnityEngine;

using Logic;
using Logic.LPC;
#endregion

namespace Logic
{
    public class TaskInstanceM
    {

        public static LPCValue bonusOnFinish;

        /// <summary>
        /// Keyed by room number. Only SetVisibleData fills it; Clear and the next SetVisibleData
        /// empty it.
        /// </summary>
        private static Dictionary< int, Dbase > visibleData = new Dictionary< int, Dbase >();

        public static void Clear()
        {
            App.log.Print( "退出副本,清理资源" );
            visibleData.Clear();
        }

        public static bool IsTaskInstanceRoom(int rno)
        {
            IRow row=RoomM.GetRoomInfo(rno);
            if(row==null)return false;
            // Only the presence of the key is tested, so a room whose flag value is zero or empty
            // still counts.
            return LPCRestoreString.RestoreFromString(row.Query<string>("dbase")).AsMapping.ContainsKey("is_taskinstance");
        }

        public static bool IsTreasureInstanceRoom()
        {
            // When no current room is recorded, room 0 is looked up; a null row from RoomM yields
            // false.
            int rno = AroundM.dbase.Query("current_room/rno",0);
            IRow row=RoomM.GetRoomInfo(rno);
            if(row==null)return false;
            return LPCRestoreString.RestoreFromString(row.Query<string>("dbase")).AsMapping.ContainsKey("treasure");
        }


        public static bool IsMoorInstanceRoom(int rno)
        {
            IRow row=RoomM.GetRoomInfo(rno);
            if(row==null)return false;
            return LPCRestoreString.RestoreFromString(row.Query<string>("dbase")).AsMapping.ContainsKey("is_moor");
        }

        public static bool IsInTaskInstance()
        {
            int rno = AroundM.dbase.Query("current_room/rno",0);
            return IsTaskInstanceRoom(rno);
        }

        public static bool IsInMoorInstance()
        {
            int rno = AroundM.dbase.Query("current_room/rno",0);
            return IsMoorInstanceRoom(rno);
        }

        public static List< int > GetLogicMap(int rno)
        {
            List<int> map = InstanceM.GetLogicMap(rno);
            if( map == null )
            {
                map = new List<int>();
            }
            return map;
        }

        public static bool IsAdjacent(int rno1,int rno2)
        {
            return InstanceM.IsAdjacent(rno1,rno2);
        }

        public static void SetVisibleData(LPCValue para)
        {

            // The table is cleared before the argument is checked, so a null or non-mapping
            // argument leaves it empty rather than keeping stale rooms.
            visibleData.Clear();

            if( para == null || !para.IsMapping )
                return;

            foreach ( int rno in para.AsMapping.Keys)
            {
                visibleData[rno] = new Dbase(para.AsMapping[rno].AsMapping);
                // Every entry gets monster_type overwritten with the same localized label,
                // whatever the server sent.
                visibleData[rno].Set("monster_type", L.TaskInstanceM_1);
            }
        }

        public static Dbase GetVisibleData(int rno)
        {
            Dbase data = null;
            visibleData.TryGetValue(rno,out data );
            return data;
        }

        public static Dictionary<int, Dbase> GetVisibleData()
        {
            return visibleData;
        }

        public static bool CheckEnter(int rno)
        {
            var myData = GetVisibleData(rno);
            // A room with no visible data is treated as open.
            if (myData == null)
                return true;

            // A room that has data can be entered only once its monster has been fought (fighted
            // == 1).
            if( myData.Query("fighted",0) == 1 )
                return true;
            return false;
        }

        public static Dbase GetPreMonster(int rno)
        {
            var myData = GetVisibleData(rno);
            if (myData == null)
                return null;

            if( myData.Query("fighted",0) == 1 )
                return null;

            // Follows the pre_rno chain, where pre_rno names the room of a monster that must be
            // beaten first. Example: room 5 has pre_rno 3, and room 3 has pre_rno 0 and is
            // unfought, so room 3's data is returned. If room 3 were fought or had no data, the
            // recursion would return null and room 5's own data would be returned.
            int pre_rno = myData.Query("pre_rno",0);
            if( pre_rno == 0)
                return myData;
            
            var myPreData = GetPreMonster(pre_rno);
            return myPreData == null ? myData : myPreData;
        }

    }
}
