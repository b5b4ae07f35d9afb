/*
 * Registered as msg_friend_nearby_info. Go does not read the payload.
 */
using Logic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 附近的好友信息
    /// </summary>
    public class MsgFriendNearbyInfo : MsgHandler
    {	//消息类标识名
        public MsgFriendNearbyInfo() { }

        //输出该消息类的标识名
        public string GetName() { return "msg_friend_nearby_info"; }

        public void Go(LPCValue para)
        {
        }
    }
}
