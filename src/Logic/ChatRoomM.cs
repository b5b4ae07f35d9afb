/*
 * Keeps an in-memory chat history capped at 500 messages. Once Init has subscribed, the history is
 * cleared whenever a game starts. Each accepted message is stored first, then eventNewChat
 * listeners are notified.
 */
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    public class ChatRoomM
    {
        // Message types as ChatUIM.ConvertMessage shows them; 6 is the system line.
        public enum MESSAGE_TYPE
        {
            SYS = ChatRoomConfig.CHATROOM_TYPE_SYSTEM,
        }

        public static void Init()
        {
            ME.eventStartGame += delegate
            {
                history.Clear();
            };
        }
        
        public static void AddMessage(LPCValue data)
        {
            if (string.IsNullOrEmpty(data.AsMapping["message"].AsString))
            {
                return;
            }
            history.Add(data);
            // Adding first and trimming afterwards keeps at most 500, so the 501st message drops
            // the oldest.
            if (history.Count > 500)
            {
                history.RemoveAt(0);
            }
            if (eventNewChat != null)
            {
                eventNewChat(data);
            }
        }

        public static List<LPCValue> History
        {
            get
            {
                // Returns the live list itself, so callers see later additions.
                return history;
            }
        }

        public delegate void NewChatHook(LPCValue msg);
        public static event NewChatHook eventNewChat;
        private static List<LPCValue> history = new List<LPCValue>();
    }
}
