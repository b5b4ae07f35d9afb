/*
 * Copies the duel start_time and end_time, both as ints, into DuelM.
 */
using Logic.LPC;

namespace Logic
{
	public class MsgDuelTime : MsgHandler
	{
		public MsgDuelTime() {}
        public string GetName() { return "msg_duel_time"; }
        public void Go(LPCValue para)
        {
			DuelM.startTime = para.AsMapping["start_time"].AsInt;
			DuelM.endTime = para.AsMapping["end_time"].AsInt;
		}
	}
}
