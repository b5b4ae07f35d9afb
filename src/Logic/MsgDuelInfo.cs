/*
 * Keeps the whole duel info payload in DuelM.duelInfo, replacing any earlier value.
 */
using Logic.LPC;

namespace Logic
{
	public class MsgDuelInfo : MsgHandler
	{
		public MsgDuelInfo() {}
        public string GetName() { return "msg_duel_info"; }
        public void Go(LPCValue para)
        {
			DuelM.duelInfo = para;
		}
	}
}
