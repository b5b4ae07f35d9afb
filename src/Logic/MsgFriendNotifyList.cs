/*
 * Replaces FriendM.FriendList with the whole payload.
 */
using Logic;
using Logic.LPC;

namespace Logic
{
	/// <summary>
	/// 有人请求加自己为好友
	/// </summary>
	public class MsgFriendNotifyList : MsgHandler
	{	//消息类标识名
		public MsgFriendNotifyList() { }

		//输出该消息类的标识名
		public string GetName() { return "msg_friend_notify_list"; }

		public void Go(LPCValue para)
		{
			FriendM.FriendList = para;
		}
	}
}
