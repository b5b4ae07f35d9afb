/*
 * Builds User objects from server data, and reshapes the new-character config table for the
 * character-creation screen. CreateUser converts the mapping into a dbase and then sets the rid
 * and domain address. GetNewUserConfig turns every new_char row into a dictionary of values keyed
 * by style.
 */
#region Using
using System;
using System.Collections.Generic;
using UnityEngine;

using Logic;
using Logic.LPC;
#endregion

namespace Logic
{
    using XRow = IRow;

    public class UserM
    {
        public static User CreateUser(string rid, LPCMapping data)
        {
            User newUser = new User(PropertyM.ConvertDbase(data));
            
            newUser.rid.SetRid(rid);
            // data must contain domain_address, which is read after the dbase conversion.
            newUser.domain.SetDomainAddress(data["domain_address"].AsString);

            return newUser;
        }


        public static Dictionary<int, Dictionary<string, object>> GetNewUserConfig()
        {
            Dictionary< int, Dictionary< string, object > > ret = new Dictionary<int, Dictionary<string, object>>();
            foreach ( var config in GameConfig_new_char.instance.Values )
            {
                Dictionary< string, object > info = new Dictionary<string, object>();
                // Rows that share a style overwrite each other, so the last one enumerated wins.
                ret[config.Query<int>("style")] = info;

                info["gender"] = config.Query<int>("gender");
                info["model"] = config.Query<int>("model");
                // These four stats are stored as strings in the config and converted to float.
                info["attack"] = Convert.ToSingle (config.Query<string>("attack"));
                info["endurance"] = Convert.ToSingle (config.Query<string>("endurance"));
                info["range"] = Convert.ToSingle (config.Query<string>("range"));
                info["speed"] = Convert.ToSingle (config.Query<string>("speed"));
                info["desc"] = config.Query<string>("desc");
                info["physkill"] = config.Query<string>("physkill");
                info["magskill"] = config.Query<string>("magskill");

                // The skills column must list at least five comma-separated integers, and only the
                // first five are kept. For example, "1,2,3,4,5,6" gives [1,2,3,4,5].
                var skillList = GameUtil.Explode(config.Query<string>("skills"), ",");
                var skills = new int[5];
                for (int i = 0; i < skills.Length; i++)
                {
                    skills[i] = Convert.ToInt32(skillList[i]);
                }

                info["skills"] = skills;

            }

            return ret;
        }

        
    }


}
