/*
 * A camp is defined by the actor_type value in its own data. Its members are all combat fighters
 * from CombatM that share that value, optionally keeping only the ones that are not dead. On
 * construction, a nested dbase mapping in the input is handed to dbase.Aborb.
 */
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    public class Camp : Property
    {
        public Camp(LPCMapping para)
            : base(para)
        {
            // The base constructor has already received the null para; only the dbase step is
            // skipped.
            if (para == null)
            {
                return;
            }
            LPCValue val = para["dbase"];
            // A missing dbase entry, or one that is not a mapping, is ignored.
            if (val != null && val.IsMapping)
            {
                dbase.Aborb(val.AsMapping);
            }
        }

        public List<Property> GetCampMember()    //获得本阵营存活人物
        {
            // The default keeps only living members, so fighters with status DIED are dropped.
            return GetCampMember(true);
        }

        /// <summary>
        /// Membership is an int match on actor_type; for a camp with actor_type 2, every fighter
        /// whose actor_type is 2 qualifies. With filterAlive false, dead fighters are included too.
        /// A new list is built on every call and is empty when nothing matches.
        /// </summary>
        public List<Property> GetCampMember(bool filterAlive)
        {
            int actor_type = Query("actor_type").AsInt;
            List<Property> campMembers = new List<Property>();
            foreach (Property fighter in CombatM.GetAllCombatFighters().Values)
            {
                if (fighter.Query("actor_type").AsInt != actor_type)
                {
                    continue;
                }
                if (filterAlive && fighter.status.CheckStatus("DIED"))
                {
                    continue;
                }
                campMembers.Add(fighter);
            }
            return campMembers;
        }
    }
}
