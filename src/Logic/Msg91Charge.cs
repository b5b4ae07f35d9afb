/*
 * Answers to msg_91_charge by logging a notice together with the received payload.
 */
using Logic;
using Logic.LPC;
using UnityEngine;

namespace Logic
{
	public class Msg91Charge : MsgHandler
	{
		public string GetName()
		{
			return "msg_91_charge";
		}
		
		public void Go(LPCValue para)
		{
			Debug.Log("可以91充值了，参数：" + para.ToString());
		}
	}
}
