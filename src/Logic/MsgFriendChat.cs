/*
 * Files incoming friend chat entries by sender rid. Each sender is marked in FriendM.newChatCahe
 * as having new chat, and the entry is appended to that rid's queue in FriendM.chatCache.
 */
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

namespace Logic
{
	/// <summary>
	/// 好友聊天
	/// </summary>
	public class MsgFriendChat : MsgHandler
	{	//消息类标识名
		public MsgFriendChat() { }

		//输出该消息类的标识名
		public string GetName() { return "msg_friend_chat"; }

		public void Go(LPCValue para)
		{
			// A null payload or a missing chat_list array returns before anything is cached.
			if (para == null || para.AsMapping["chat_list"].AsArray == null) return;
			App.log.Print("{0}", para);
			LPCArray chatList = para.AsMapping["chat_list"].AsArray;
			string rid = string.Empty;
			for (int i = 0; i < chatList.Count; i++) {
				rid = chatList[i].AsMapping["rid"].AsString;
				if (FriendM.newChatCahe.ContainsKey(rid)) {
					FriendM.newChatCahe[rid] = true;
				} else {
					FriendM.newChatCahe.Add(rid, true);
				}

				if (FriendM.chatCache.ContainsKey(rid)) {
					// Each rid keeps at most 50 entries. At 50 the oldest is dequeued before the
					// new one is added, so the count stays at 50.
					if (FriendM.chatCache[rid].Count >= 50) {
						FriendM.chatCache[rid].Dequeue();
					}
					FriendM.chatCache[rid].Enqueue(chatList[i]);
				} else {
					Queue<LPCValue> queue = new Queue<LPCValue>();
					queue.Enqueue(chatList[i]);
					FriendM.chatCache.Add(rid, queue);
				}
			}
		}
	}
}
