//----------------------------------------------------------
// Description: 奖励内容
// Property: 格式：	{
//						result:	奖励
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//竞技场挑战
	public class MsgArenaCombatBonusResult : MsgHandler
	{	//消息类标识名
		public MsgArenaCombatBonusResult() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_arena_combat_bonus_result"; }

        /// <summary>
        /// Handles msg_arena_combat_bonus_result. It does the same as the arena bonus handler: it
        /// reads result and shows it.
        /// </summary>
        public void Go(LPCValue para)
        {
			// The result value goes to RewardDialog.ShowReward as received, with no checks done in
			// this handler.
			LPCValue result = para.AsMapping["result"];
			RewardDialog.ShowReward(result);
		}
	}
}
