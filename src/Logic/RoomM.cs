/*
 * Answers questions about rooms from the GameConfig_room table, keyed by room number (rno). It
 * checks whether a room is a city, a static map, a world map or a demon map by comparing its
 * "room_type" or "name" column with localized strings.
 */
namespace Logic
{
    public class RoomM
    {
        public static IRow GetRoomInfo(int rno)
        {
            return GameConfig_room.instance.FindByKey("rno", rno);
        }

        public static int GetAreaId(int rno)
        {
            // Unlike the checks below, this calls Query on the row without a null check.
            return GetRoomInfo(rno).Query<int>("area_id");
        }

        public static bool IsInCity()
        {
            // The player's current room number is read from AroundM's data; it falls back to 0
            // when none is stored, and then returns false unless the table has a room numbered 0.
            int rno = AroundM.dbase.Query("current_room/rno", 0);
            IRow table = GetRoomInfo(rno);

            if (table == null)
            {
                return false;
            }

            return table.Query<string>("room_type") == L.RoomM_1;
        }

        /// <summary>
        /// 判断房间是否是静态地图
        /// </summary>
        /// <param name="rno"></param>
        /// <returns></returns>
        public static bool IsStaticMap(int rno)
        {
            IRow table = GetRoomInfo(rno);
            if (table == null)
            {
                return false;
            }

            return table.Query<string>("room_type") == L.RoomM_2;
        }
        /// <summary>
        /// 判断房间是否是世界地图
        /// </summary>
        /// <param name="rno"></param>
        /// <returns></returns>
        public static bool IsWorldMap(int rno)
        {
            IRow table = GetRoomInfo(rno);
            if (table == null)
            {
                return false; 
            }

            return table.Query<string>("room_type") == L.RoomM_3;
        }

        /// <summary>
        /// 通过房间类型获取固定地图表
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetRoomByType(string type)
        {
            // Returns the rno of the first row whose room_type matches, in the order the table's
            // Values yields them, or 0 when no row matches.
            foreach (var table in GameConfig_room.instance.Values)
            {
                if (table.Query<string>("room_type") == type)
                {
                    return table.Query<int>("rno");
                }
            }

            return 0;
        }


        /// <summary>
        /// 判断房间是否是魔王地图
        /// </summary>
        /// <param name="rno"></param>
        /// <returns></returns>
        public static bool IsDemonMap(int rno)
        {
            IRow table = GetRoomInfo(rno);
            if (table == null)
            {
                return false;
            }

            return table.Query<string>("name") == L.RoomM_4;
        }
	    
    }
}
