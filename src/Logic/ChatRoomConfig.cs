/*
 * Integer channel ids for chat rooms, referred to by name elsewhere. ALL is -1, outside the range
 * of single channels, and COMBAT and CROSS both hold 8, so an id of 8 compares equal to either
 * name.
 */
namespace Logic
{
    public class ChatRoomConfig
    {
        public const int CHATROOM_TYPE_COMBAT = 8;
        public const int CHATROOM_TYPE_ALL = -1;
        public const int CHATROOM_TYPE_SAY = 0;              // 附近用户
        public const int CHATROOM_TYPE_TEAM = 1;             // 队伍
        public const int CHATROOM_TYPE_GROUP = 2;            // 帮派
        public const int CHATROOM_TYPE_WORLD = 3;            // 大家                
        public const int CHATROOM_TYPE_WHISPER = 4;          // 私聊                
        public const int CHATROOM_TYPE_SYSTEM = 6;           // 系统                
        public const int CHATROOM_TYPE_GM = 7;               // GM
        public const int CHATROOM_TYPE_CROSS = 8;
        public const int CHATROOM_TYPE_NOTICE = 9;           // 公告
        public const int CHATROOM_TYPE_DUEL = 10;            // 擂台
    }
}
