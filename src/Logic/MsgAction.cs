/*
 * Answers to msg_action and leaves the received payload unused.
 */
using UnityEngine;

using Logic;
using Logic.LPC;

namespace Logic
{
	public class MsgAction : MsgHandler
	{
		public string GetName()
		{
			return "msg_action";
		}
		
		public void Go(LPCValue para)
		{
		}
	}
}
