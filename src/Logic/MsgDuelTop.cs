/*
 * Replaces DuelM.topInfo with the payload's top_data value.
 */
using Logic.LPC;

namespace Logic
{
	public class MsgDuelTop : MsgHandler
	{
		public MsgDuelTop() {}
        public string GetName() { return "msg_duel_top"; }
        public void Go(LPCValue para)
        {
			DuelM.topInfo = para.AsMapping["top_data"];
		}
	}
}
