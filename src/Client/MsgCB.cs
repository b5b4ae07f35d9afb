using Logic;

namespace Client
{
    /// <summary>
    /// Takes the player from the data of the room that msg_enter_room stored (AroundM.dbase
    /// "current_room", and the combat stage and statuses) to the scene that shows it.
    /// </summary>
    public class MsgCB
    {
        /// <summary>
        /// Loads the scene of where the player is now: a running battlefield, an arena-like fight,
        /// the newbie opening, a task instance, the world map, an instance, or else the city.
        /// </summary>
        public static void DoEnterRoom()
        {
            if (ME.user == null || SceneM.Instance == null)
                return;
            string scene = GetRoomScene();
            // The way into a fight shows the combat loading over a screenshot of the room.
            SceneM.Instance.Load(scene, false, scene == "Combat" ? (ILoading)CombatLoading.New() : CommonLoading.New(), true);
        }

        private static string GetRoomScene()
        {
            if (CombatM.Stage == "battlefield" && ME.user.status.CheckStatus("COMBAT"))
                return "Combat";
            if (ME.user.status.CheckStatus("ARENA") || ME.user.status.CheckStatus("TOURNAMENT")
                || ME.user.status.CheckStatus("CROSS") || ME.user.status.CheckStatus("DUEL"))
                return "Arena";
            if (NewBie.Step < 30)
                return "Newbie";
            int rno = AroundM.dbase.Query("current_room/rno", 0);
            if (TaskInstanceM.IsTaskInstanceRoom(rno))
                return "TaskInstance";
            if (RoomM.IsWorldMap(rno))
                return "WorldMap";
            if (InstanceM.IsInstanceRoom(rno))
                return "Instance";
            return "Pathing";
        }
    }
}
