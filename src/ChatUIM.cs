/*
 * Builds the text shown by the chat UI from the shared ChatRoomM.History list, and sends chat
 * through CmdSay. chatTypes filters the bubble views (bigMessage and smallMessage) and is changed
 * by ChannelOnOff. chatMsg ignores it and uses its own fixed uiForChatTypes list instead. Every
 * displayed line comes from ConvertMessage, which turns one history entry into an NGUI
 * color-tagged string. Send stamps a cooldown time, and canSay reads it to decide whether to
 * return a wait warning.
 */
using System.Collections.Generic;
using System.Text;

using UnityEngine;

using Logic;
using Logic.LPC;
using static Logic.Operation;

/// <summary>
/// 聊天UI模型
/// </summary>
public class ChatUIM {
	/// <summary>
	/// 小冒泡状态为false，大冒泡状态为true
	/// </summary>
	public static bool isBig = false;
	/// <summary>
	/// 聊天类型
	/// </summary>
	public static List<int> chatTypes = new List<int>(){
		3,
		2,
		6,
		9,
		7
	};
	/// <summary>
	/// 冒泡发送信息类型
	/// </summary>
	public static int sendType = 3;

	public static bool isWorld = true;
	/// <summary>
	/// Returns the colored warning while fewer than 10 seconds have passed since coolDown,
	/// otherwise null. For example, a send at 100s blocks until 110s. Privileged senders reset
	/// coolDown to 0, so for them this yields null once Time.time reaches 10.
	/// </summary>
	public static string canSay {
		get{
			if(Time.time - coolDown < 10){
				return "[df624d]" + L.ChatUIM_1; // 10秒内只能喊话一次
			}
			return null;
		}
	}
	
	/// <summary>
	/// Time.time of the last send by a sender whose privilege is 0 or less, or 0 after a privileged
	/// send.
	/// </summary>
	static float coolDown = 0;
	/// <summary>
	/// 玩家是否激活聊天功能(如果不激活则不显示冒泡聊天)
	/// </summary>
	public static bool active {
		get{

			return NewBie.Step >= 390;
		}
	}

	/// <summary>
	/// In the web player the page is opened through JavaScript via ExternalEval; other platforms
	/// use Application.OpenURL.
	/// </summary>
	public static void EnterForum(){
		if(UnityEngine.Application.isWebPlayer)
			UnityEngine.Application.ExternalEval("window.open('https://community.example/groups/game-forum')");
		else
			UnityEngine.Application.OpenURL("https://community.example/groups/game-forum");	
	}
	
	/// <summary>
	/// False for two specific platform2 values, true for any other.
	/// </summary>
	public static bool activeForum{
		get{
			return Logic.WebUrlM.platform2 != "kongregate" && Logic.WebUrlM.platform2 != "armorgames";
		}
	}
	/// <summary>
	/// 频道聊天开关
	/// </summary>
	/// <param name='type'>
	/// 聊天类型
	/// </param>
	public static void ChannelOnOff(int type){
		// Toggles membership: a present type is removed and an absent one is appended.
		if(chatTypes.Contains(type)){
			chatTypes.Remove(type);
		}else{
			chatTypes.Add(type);
		}
	}
	/// <summary>
	/// 大冒泡聊天文本信息
	/// </summary>
	/// <value>
	/// The big message.
	/// </value>
	public static List<string> bigMessage{
		get{
			//获得显示列表
			List<string> list = new List<string>();
			List<LPCValue> messages = ChatRoomM.History;
			// Scans newest to oldest and inserts at index 0, so the result stays in chronological
			// order. The cap keeps only the latest 50 matching entries; for example, 120 matches
			// give the last 50.
			for(int i = messages.Count-1; i >= 0; i--){
				LPCValue message = messages[i];
				//查看类型是否存在
				if(chatTypes.Contains(message.AsMapping["type"].AsInt)){
					list.Insert(0, ConvertMessage(message));
				}
				if(list.Count >= 50){
					break;
				}
			}
			return list;
		}
	}
	/// <summary>
	/// 小冒泡聊天文本
	/// </summary>
	/// <value>
	/// The small message.
	/// </value>
	public static string smallMessage{
		get{
            {
                // Returns the newest history entry whose type is enabled, converted to text.
                // Returns null when nothing matches or the history is empty.
                List<LPCValue> messages = ChatRoomM.History;
                for (int i = messages.Count - 1; i >= 0; i--)
                {
					LPCValue message = messages[i];
                    //查看类型是否存在
                    if (!chatTypes.Contains(message.AsMapping["type"].AsInt))
                    {
                        continue;
                    }

                    return ConvertMessage(message);
                }
                return null;
            }			
		}
	}
	/// <summary>
	/// 聊天界面聊天文本信息
	/// </summary>
	/// <value>
	/// The chat message.
	/// </value>
	public static List<string> chatMsg{
		get{
			List<string> list = new List<string>();
			for(int i = ChatRoomM.History.Count-1; i >= 0; i--){
				LPCValue message = ChatRoomM.History[i];
				int messageType = message.AsMapping["type"].AsInt;
				// Filters on uiForChatTypes, not chatTypes, so channel toggles do not change this
				// list. The scan order and the 50-entry cap are the same as in bigMessage.
				if(!uiForChatTypes.Contains(messageType))
					continue;
				//查看类型是否存在
				list.Insert(0, ConvertMessage(message));
				
				if(list.Count >= 50){
					break;
				}
			}
			return list;
		}
	}

    /// <summary>
    /// Same newest-first scan and 50-entry cap as chatMsg, but filtered by the caller's type list.
    /// </summary>
    public static List<string> GetChatMsgByType(List<int> types)
    {
        List<string> list = new List<string>();
        for (int i = ChatRoomM.History.Count - 1; i >= 0; i--)
        {
            LPCValue message = ChatRoomM.History[i];
            int messageType = message.AsMapping["type"].AsInt;
            if (!types.Contains(messageType))
                continue;
            //查看类型是否存在
            list.Insert(0, ConvertMessage(message));

            if (list.Count >= 50)
            {
                break;
            }
        }
        return list;
    }
	
	/// <summary>
	/// 发送聊天信息
	/// </summary>
	/// <param name='text'>
	/// 聊天文本内容
	/// </param>
	public static void Send(string text){		
		// Uses the static sendType field as the channel.
		Send (text, sendType);
	}
	/// <summary>
	/// 发送聊天信息
	/// </summary>
	/// <param name='text'>
	/// 聊天文本内容
	/// </param>
	/// <param name='sendType'>
	/// 聊天发送的类型
	/// </param>
	public static void Send(string text, int sendType){
 		// The sendType parameter shadows the static field. The cooldown is stamped before
 		// CmdSay.Go, whatever that call does.
 		if (ME.user.GetPrivilege() <= 0){
			coolDown = Time.time;
		} else {		
			coolDown = 0;
		}
		CmdSay.Go (sendType, text);
	}
	/// <summary>
	/// 查看该类型是否开启
	/// </summary>
	/// <returns>
	/// true：开启
	/// false：关闭
	/// </returns>
	/// <param name='type'>
	/// 聊天类型
	/// </param>
	public static bool IsChannelActive(int type){
		return chatTypes.Contains(type);
	}

	/// <summary>
	/// Formats one entry as label, sender and text, each opened with an NGUIColor tag; the type
	/// picks the label and the colors. Only types 3 and 8 pass the text through
	/// BanWordM.GenHarmoniousWord, and only type 2 allows a missing sender. Unknown types give an
	/// empty string.
	/// </summary>
	public static string ConvertMessage(LPCValue message){
		StringBuilder sb = new StringBuilder();
		int type = message.AsMapping["type"].AsInt;
		switch (type) {
		case 3:
			sb.Append(NGUIColor.BLUE).Append(L.ChatUIM_2);
			sb.Append(NGUIColor.GREEN).Append(message.AsMapping["sender_name"].AsString).Append(L.ChatUIM_9);
			sb.Append(NGUIColor.WHITE).Append(BanWordM.GenHarmoniousWord(message.AsMapping["message"].AsString));
			return sb.ToString();
		case 2:
			sb.Append(NGUIColor.VIOLET).Append(L.ChatUIM_3);
			LPCValue sender = message.AsMapping["sender_name"];
			// Without a sender, END closes the violet label and the message follows in the
			// enclosing color.
			if (sender != null && !string.IsNullOrEmpty(sender.AsString)) {
				sb.Append(NGUIColor.GREEN).Append(sender.AsString).Append(L.ChatUIM_9).Append(NGUIColor.WHITE);
			} else {
				sb.Append(NGUIColor.END);
			}
			sb.Append(message.AsMapping["message"].AsString);
			return sb.ToString();
		case 6:
		case 10:
			string sysText = message.AsMapping["message"].AsString;
			sb.Append(NGUIColor.YELLOW);
			// The marker prefix suppresses the system label and is cut off. For example,
			// "$HIDE_SYS_LABLEhi" yields YELLOW, END, WHITE, "hi", END.
			if (sysText.StartsWith("$HIDE_SYS_LABLE")) {
				sb.Append(NGUIColor.END).Append(NGUIColor.WHITE);
				sb.Append(sysText.Substring("$HIDE_SYS_LABLE".Length));
			} else {
				sb.Append(L.ChatUIM_4).Append(NGUIColor.END).Append(NGUIColor.WHITE);
				sb.Append(sysText);
			}
			sb.Append(NGUIColor.END);
			return sb.ToString();
		case 9:
			string rumorText = message.AsMapping["message"].AsString;
			// An empty or null rumor text yields an empty string rather than a bare label.
			if (!string.IsNullOrEmpty(rumorText)) {
				sb.Append(NGUIColor.RED).Append(L.ChatUIM_5).Append(NGUIColor.END);
				sb.Append(NGUIColor.RED).Append(rumorText).Append(NGUIColor.END);
			}
			return sb.ToString();
		case 1:
			sb.Append(NGUIColor.GREEN).Append(L.ChatUIM_6);
			sb.Append(NGUIColor.GREEN).Append(message.AsMapping["sender_name"].AsString).Append(L.ChatUIM_9);
			sb.Append(NGUIColor.WHITE).Append(message.AsMapping["message"].AsString);
			return sb.ToString();
		case 8:
			sb.Append(NGUIColor.DARKGOLDEN).Append(L.ChatUIM_7);
			sb.Append(NGUIColor.GREEN).Append(message.AsMapping["sender_name"].AsString).Append(L.ChatUIM_9);
			sb.Append(NGUIColor.WHITE).Append(BanWordM.GenHarmoniousWord(message.AsMapping["message"].AsString));
			return sb.ToString();
		case 7:
			sb.Append(NGUIColor.DARKGOLDEN).Append(L.ChatUIM_8);
			sb.Append(NGUIColor.DARKGOLDEN).Append(message.AsMapping["sender_name"].AsString).Append(L.ChatUIM_9);
			sb.Append(NGUIColor.BLUE).Append(message.AsMapping["message"].AsString);
			return sb.ToString();
		default:
			return string.Empty;
		}
	}
	
	public static int typeChatIndex = -1;
	
	public static int uiForSendType = 3;
	/// <summary>
	/// Types shown by chatMsg; private, and never changed anywhere in this class.
	/// </summary>
	private static List<int> uiForChatTypes = new List<int>(){
		7,
		3,
		1,
		8
	};
}
