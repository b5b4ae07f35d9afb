//----------------------------------------------------------
// Description: 删除技能
// Property: 格式{ rid: 对像内码, skill_id: 技能编号 }
//-----------------------------------------------------------
using Logic;
using Logic.LPC;

namespace Logic
{
    //删除对像技能
    public class MsgDeleteSkill : MsgHandler
    {	//消息类标识名
        public MsgDeleteSkill() { }

        //输出该消息类的标识名
        public string GetName() { return "msg_delete_skill"; }

        public void Go(LPCValue para)
        {
            LPCMapping mapPara = para.AsMapping;
            string rid = mapPara["rid"].AsString;
            // An unknown rid returns before logging, so no skill is deleted for an object the
            // client does not hold.
            Property ob = Rid.FindObjectByRid(rid);
            //无对像
            if (ob == null) return;
            // The log runs before the delete, so the name and rid come from the object still
            // holding the skill.
            App.log.Print("{0}({1})的技能({2})被放弃了。", ob.GetName(), ob.GetRid(), mapPara["skill_id"]);
            // skill_id is converted to int for skill.Delete.
            ob.skill.Delete(mapPara["skill_id"].AsInt);
        }
    }
}
