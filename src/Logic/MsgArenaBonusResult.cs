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
	public class MsgArenaBonusResult : MsgHandler
	{	//消息类标识名
		public MsgArenaBonusResult() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_arena_bonus_result"; }

        /// <summary>
        /// Handles msg_arena_bonus_result by passing the reward straight to the reward dialog.
        /// </summary>
        public void Go(LPCValue para)
        {
			// result is handed to RewardDialog.ShowReward unchanged, with no type check or
			// conversion here.
			LPCValue result = para.AsMapping["result"];

			RewardDialog.ShowReward(result);
        }
	}
}
