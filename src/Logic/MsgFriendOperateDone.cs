/*
 * Registered as msg_friend_operate_done. Go reads nothing.
 */
using Logic;
using Logic.LPC;

namespace Logic
{
	/// <summary>
	/// 添加好友的操作信息综合反馈
	/// </summary>
	public class MsgFriendOperateDone : MsgHandler
	{	//消息类标识名
		public MsgFriendOperateDone() { }

		//输出该消息类的标识名
		public string GetName() { return "msg_friend_operate_done"; }

		public void Go(LPCValue para)
		{
		}
	}
}
