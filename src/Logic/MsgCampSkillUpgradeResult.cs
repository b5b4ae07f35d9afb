//----------------------------------------------------------
// Description: 宗门武功升级结果
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//宗门武功升级结果
	public class MsgCampSkillUpgradeResult : MsgHandler
	{	
		public MsgCampSkillUpgradeResult() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_camp_skill_upgrade_result"; }

        /// <summary>
        /// Registered as msg_camp_skill_upgrade_result. Go does not read the payload and changes no
        /// client state.
        /// </summary>
        public void Go(LPCValue para)
        {
		}
	}
}
