/*
 * Answers to msg_3rd_account_info by logging the received account payload as text.
 */
using Logic;
using Logic.LPC;
using UnityEngine;

namespace Logic
{
	public class Msg3rdAccountInfo : MsgHandler
	{
		public string GetName()
		{
			return "msg_3rd_account_info";
		}
		
		public void Go(LPCValue para)
		{
			Debug.Log(string.Format("取得帐号信息：{0}", para.ToString()));
		}
	}
}
