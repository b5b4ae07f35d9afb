/*
 * Names itself msg_37ww_account_info and does nothing with the received payload.
 */
using Logic;
using Logic.LPC;
using UnityEngine;

namespace Logic
{
	public class Msg37WWAccountInfo : MsgHandler
	{
		public string GetName()
		{
			return "msg_37ww_account_info";
		}
		
		public void Go(LPCValue para)
		{
			
		}
	}
}
