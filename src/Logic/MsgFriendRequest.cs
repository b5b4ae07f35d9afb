/*
 * Records the friend request list. If a different user was seen last time, FriendM is reset first.
 * Each request whose rid is not already in requestCache is added, and a new record is flagged.
 */
using Logic;
using Logic.LPC;
namespace Logic
{
	/// <summary>
	/// 好友请求列表
	/// </summary>
	public class MsgFriendRequest : MsgHandler
	{//消息类标识名
		public MsgFriendRequest() { }

		//输出该消息类的标识名
		public string GetName() { return "msg_friend_request"; }

		public void Go(LPCValue para)
		{
			if (!string.IsNullOrEmpty(FriendM.lastRid) && FriendM.lastRid != ME.user.GetRid()) {
				FriendM.Init();
			}
			FriendM.lastRid = ME.user.GetRid();
			FriendM.RecordList = para;
			// RecordList is already stored before this check, so it holds the payload even when
			// the list is missing.
			if (para == null || para.AsMapping["request_list"]==null 
				|| para.AsMapping["request_list"].AsArray == null) {
				return;
			}
			LPCArray requestList = para.AsMapping["request_list"].AsArray;
			for (int i = 0; i < requestList.Count; i++) {
				if (!requestList[i].IsMapping || requestList[i].AsMapping["rid"]==null) continue;
				// A rid already in requestCache is skipped, so resent requests leave hasNewRecord
				// unchanged.
				LPCValue cached = FriendM.requestCache.Find((LPCValue c)=> c.AsMapping["rid"].AsString == requestList[i].AsMapping["rid"].AsString);
				if (cached == null) {
					FriendM.requestCache.Add(requestList[i]);
					FriendM.hasNewRecord = true;
				}
			}
		}
	}
}
