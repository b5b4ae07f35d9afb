using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Exits of a room (the "exit_list" of the room mapping kept by AroundM).
    /// </summary>
    public class ExitM
    {
        /// <summary>
        /// The room's exit list, or an empty array when the room has none.
        /// </summary>
        public static LPCValue GetRoomExits(LPCValue room)
        {
            if (room != null && room.IsMapping)
            {
                LPCValue exits = room.AsMapping["exit_list"];
                if (exits != null && exits.IsArray)
                    return exits;
            }
            return LPCValueFactory.CreateArray();
        }
    }
}
