/*
 * Registered as msg_friend_search_info. Go does not read the payload.
 */
using Logic;
using Logic.LPC;

namespace Logic
{
	/// <summary>
	/// 搜索的好友列表
	/// </summary>
	public class MsgFriendSearchInfo : MsgHandler
	{	//消息类标识名
		public MsgFriendSearchInfo() { }

		//输出该消息类的标识名
		public string GetName() { return "msg_friend_search_info"; }

		public void Go(LPCValue para)
		{
		}
	}
}
