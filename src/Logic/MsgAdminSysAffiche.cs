/*
 * Turns an msg_admin_sys_affiche payload into a system chat message, and for priority 1 text also
 * shows it on the notice panel.
 */
using Logic;
using Logic.LPC;

namespace Logic
{
	public class MsgAdminSysAffiche : MsgHandler
	{
		public string GetName()
		{
			return "msg_admin_sys_affiche";
		}
		
		public void Go(LPCValue para)
		{
			LPCValue msg = LPCValueFactory.CreateMapping();
			msg.AsMapping["type"] = LPCValueFactory.Create((int)ChatRoomM.MESSAGE_TYPE.SYS);
	        // The payload's msg value goes into the chat entry unchanged.
	        msg.AsMapping["message"] = para.AsMapping["msg"];
			
	        ChatRoomM.AddMessage(msg);

	        //显示文档中 ss_admin_sys_affiche priority 1 的广播消息
	        string sys_msg = msg.AsMapping["message"].AsString;
	        int priority = para.AsMapping["priority"].AsInt;
	        // Empty text, or any priority other than 1, stays in chat only.
	        if (!string.IsNullOrEmpty(sys_msg) && priority == 1)
	        {
	            NoticeMsgUI.ShowPanel(sys_msg);
	        }
		}
		
	}
}
