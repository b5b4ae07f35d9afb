using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// The room the player stands in and the entities seen in it. ME.EnteredRoom hands the room of
    /// msg_enter_room to NewRoom; dbase "current_room" holds it (rno, room, name, exit_list, ...).
    /// Move.Appear/Disappear report each entity that comes into or leaves the room.
    /// </summary>
    public class AroundM
    {
        public static Dbase dbase = new Dbase();

        public static event EntityAppearHook eventAppear;
        public static event EntityDisappearHook eventDisappear;

        /// <summary>
        /// rid -> entity of the current room.
        /// </summary>
        private static Dictionary<string, Property> entities = new Dictionary<string, Property>();

        /// <summary>
        /// Entities of the room left behind disappear first, then the new room is stored.
        /// </summary>
        public static void NewRoom(LPCMapping room)
        {
            List<string> rids = new List<string>(entities.Keys);
            foreach (string rid in rids)
            {
                Property ob;
                if (!entities.TryGetValue(rid, out ob) || ob == null || ob == ME.user)
                    continue;
                ob.move.Disappear();
            }

            LPCValue v = LPCValueFactory.CreateMapping();
            v.AsMapping = room;
            dbase.Set("current_room", v);
        }

        public static void SetExitList(LPCValue exitList)
        {
            dbase.Set("current_room/exit_list", exitList);
        }

        public static void EntityAppear(string rid, Property ob, string room)
        {
            entities[rid] = ob;
            if (eventAppear != null)
                eventAppear(ob);
        }

        public static void EntityDisappear(string rid)
        {
            Property ob;
            if (!entities.TryGetValue(rid, out ob))
                return;
            entities.Remove(rid);
            if (eventDisappear != null)
                eventDisappear(ob);
        }

        /// <summary>
        /// An entity may be released only while it is in the room.
        /// </summary>
        public static bool CheckRelease(string rid)
        {
            return entities.ContainsKey(rid);
        }
    }
}
