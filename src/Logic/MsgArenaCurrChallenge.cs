//----------------------------------------------------------
// Description: 竞技场当前挑战对象
// Property: 格式：	{
//						rid:	0,
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//竞技场当前挑战对象
	public class MsgArenaCurrChallenge : MsgHandler
	{	//消息类标识名
		public MsgArenaCurrChallenge() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_arena_curr_challenge"; }
		
        /// <summary>
        /// Only writes a trace log of the current arena opponent's rid. No game state is read or
        /// changed.
        /// </summary>
        public void Go(LPCValue para)
        {
			// rid is read as a string, so the payload must hold it under exactly that key.
			App.log.Trace("MsgArenaCurrChallenge.cs", "当前挑战对手为：{0}", para.AsMapping["rid"].AsString);
		}
	}
}
