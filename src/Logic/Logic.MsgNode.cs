/*
 * Carries a message name, its LPC parameter and a MsgExecutedHook together as one object.
 */
using Logic;
using Logic.LPC;

namespace Logic
{
	public class MsgNode
	{
		public string msg;
		public LPCValue para;
		public MsgExecutedHook f;

		public MsgNode(string msg,LPCValue para,MsgExecutedHook f)
		{
			this.msg = msg;
			this.para = para;
			this.f = f;
		}
	}
}
