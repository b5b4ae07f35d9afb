/*
 * Looks up the object named by "rid" and stores each entry of "skills_info" in its skill set,
 * keyed by the entry's skill_id.
 */
namespace Logic
{
    public class MsgUpdateSkill : MsgHandler
    {
        public string GetName()
        {
            return "msg_update_skill";
        }
        public void Go(Logic.LPC.LPCValue para)
        {
            Logic.LPC.LPCMapping map = para.AsMapping;
            string rid = map["rid"].AsString;
            Property ob = Rid.FindObjectByRid(rid);
            // When the rid matches no object, every skill in the payload is ignored.
            if (ob == null) return;

            Logic.LPC.LPCArray skillArr = map["skills_info"].AsArray;
            foreach (Logic.LPC.LPCValue skillval in skillArr.Values)
            {
                Logic.LPC.LPCMapping skillmap = skillval.AsMapping;
                App.log.Print("%{0}({1})的技能({2})被更新了。",
                            ob.GetName(), rid, skillmap["skill_id"]);
                // The whole skill mapping is stored, replacing any entry with the same skill_id.
                ob.skill.Set(skillmap["skill_id"].AsInt, skillval);
            }
        }
    }
}
