/*
 * Names itself msg_360_account_info and does nothing with the received payload.
 */
using Logic;
using Logic.LPC;
using UnityEngine;

namespace Logic
{
	public class Msg360AccountInfo : MsgHandler
	{
		public string GetName()
		{
			return "msg_360_account_info";
		}
		
		public void Go(LPCValue para)
		{
			
		}
	}
}
