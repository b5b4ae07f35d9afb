using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Friends: the list (msg_friend_notify_list), the requests (msg_friend_request), the chat
    /// caches (msg_friend_chat) and the gift and invite state kept in the user's dbase
    /// (gift_info: gifts given and taken today; gift_list: friends whose gift waits; fb_invite /
    /// fb_invite_bonus: invited friends and invite bonuses already taken).
    /// </summary>
    public class FriendM
    {
        public const int MAX_FRIEND_NUM = 50;

        public static LPCValue FriendList;
        public static LPCValue RecordList;
        public static string lastRid = string.Empty;
        public static bool hasNewRecord = false;

        public static List<LPCValue> requestCache = new List<LPCValue>();
        public static Dictionary<string, Queue<LPCValue>> chatCache = new Dictionary<string, Queue<LPCValue>>();
        public static Dictionary<string, bool> newChatCahe = new Dictionary<string, bool>();

        /// <summary>
        /// Forgets everything of the character played before.
        /// </summary>
        public static void Init()
        {
            FriendList = null;
            RecordList = null;
            hasNewRecord = false;
            requestCache.Clear();
            chatCache.Clear();
            newChatCahe.Clear();
        }

        private static LPCArray Friends()
        {
            if (FriendList == null || !FriendList.IsMapping)
                return null;
            LPCValue list = FriendList.AsMapping["friend_detail"];
            if (list == null || !list.IsArray)
                return null;
            return list.AsArray;
        }

        public static int getTotalFriends()
        {
            LPCArray list = Friends();
            return list == null ? 0 : list.Count;
        }

        /// <summary>
        /// Friends on line first, each group in the order the server sent.
        /// </summary>
        public static List<LPCValue> getSortedFriendContent()
        {
            List<LPCValue> online = new List<LPCValue>();
            List<LPCValue> offline = new List<LPCValue>();
            LPCArray list = Friends();
            if (list != null)
            {
                foreach (LPCValue v in list.Values)
                {
                    if (!v.IsMapping)
                        continue;
                    LPCValue on = v.AsMapping["online"];
                    if (on != null && on.IsInt && on.AsInt == 1)
                        online.Add(v);
                    else
                        offline.Add(v);
                }
            }
            online.AddRange(offline);
            return online;
        }

        public static bool hasNewChat()
        {
            foreach (bool b in newChatCahe.Values)
            {
                if (b)
                    return true;
            }
            return false;
        }

        public static bool HasNewRecord()
        {
            return hasNewRecord && requestCache.Count > 0;
        }

        private static LPCArray GiftGiven()
        {
            return ME.user.Query<LPCArray>("gift_info/given");
        }

        private static bool Holds(LPCArray list, string rid)
        {
            return list != null && list.IndexOf(LPCValueFactory.Create(rid)) >= 0;
        }

        /// <summary>
        /// Gifts given to friends today.
        /// </summary>
        public static int GetHasFeedBackCount()
        {
            LPCArray given = GiftGiven();
            return given == null ? 0 : given.Count;
        }

        /// <summary>
        /// Whether today's gifts are all given (the limit is in gift_info/max).
        /// </summary>
        public static bool GetHasFeedBack()
        {
            return GetHasFeedBackCount() >= ME.user.Query<int>("gift_info/max");
        }

        public static bool GetHasInFeedBackList(string rid)
        {
            return Holds(GiftGiven(), rid);
        }

        /// <summary>
        /// Whether a friend's gift was taken today already.
        /// </summary>
        public static bool GetHasGift()
        {
            return ME.user.Query<int>("gift_info/got") > 0;
        }

        private static LPCArray GiftList()
        {
            return ME.user.Query<LPCArray>(Const.GIFT_LIST);
        }

        public static bool GetHasInGiftList(string rid)
        {
            return Holds(GiftList(), rid);
        }

        /// <summary>
        /// Gifts waiting to be taken, none once one was taken today.
        /// </summary>
        public static int GetGiftListCount()
        {
            LPCArray list = GiftList();
            if (list == null || GetHasGift())
                return 0;
            return list.Count;
        }

        /// <summary>
        /// Invite bonuses earned: one per invited friend.
        /// </summary>
        public static int GetBonusNum()
        {
            return ME.user.Query<int>(Const.FB_INVITE);
        }

        /// <summary>
        /// Invite bonuses already taken.
        /// </summary>
        public static int GetOverdueBonusNum()
        {
            return ME.user.Query<int>("fb_invite_bonus");
        }
    }
}
