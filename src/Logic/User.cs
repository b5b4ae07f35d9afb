namespace Logic
{

    /// <summary>
    /// Receives only the rid string, so any other entity state must be looked up by the check
    /// itself.
    /// </summary>
    public delegate bool CheckDisappearRelease(string rid);

    /// <summary>
    /// 玩家（类型2）。
    /// </summary>
    public class User : Container
    {
        public User(Logic.LPC.LPCMapping data)
            : base(data)
        {
            // As in Monster: the type first, then the server's dbase over it.
            dbase.Set("type", Logic.LPC.LPCValueFactory.Create(ObjectType.OBJECT_TYPE_USER));
            if (data != null && data["dbase"] != null && data["dbase"].IsMapping)
                dbase.Aborb(data["dbase"].AsMapping);
        }

        public int QueryGem()
        {
            return QueryAttrib("gem");
        }

        /// <summary>
        /// The privilege that msg_grant_cmd_list gave the player of this client.
        /// </summary>
        public int GetPrivilege()
        {
            return ME.privilege;
        }

        /// <summary>
        /// How many of that class the baggage holds, all stacks added.
        /// </summary>
        public int GetItemCountByClassID(int classId)
        {
            int count = 0;
            foreach (Property ob in baggage.GetCarry().Values)
            {
                if (ob.GetClassID() == classId)
                    count += ob.GetAmount();
            }
            return count;
        }
    }

}
