/***
 * 	好友对话提示组件
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;
using Logic.LPC;

public class FriendHint : BaseHint
{
    /// <summary>
    /// Shared across instances; SetCounter sets it true whenever the computed message count is
    /// above 0.
    /// </summary>
    public static bool isShow = false;
    public GameObject hint;		//提示图标
    public UILabel counter;		//数量

    /// <summary>
    /// Cached gift list size, refreshed on friend list notifications and on GIFT_LIST or FB_INVITE
    /// changes, then added into the badge count.
    /// </summary>
    int giftCount = 0;

    public override void InitOnAwake()
    {
        base.InitOnAwake();

        Scheduler.Call
        (
            delegate()
            {
                // All three message hooks share the fixed key "FriendHint.cs", which
                // ClearOnDestroy passes to remove them.
                MsgM.RegisterDoneHook("MSG_FRIEND_CHAT", "FriendHint.cs", CheckMessage);
                MsgM.RegisterDoneHook("MSG_FRIEND_REQUEST", "FriendHint.cs", CheckMessage);
                MsgM.RegisterDoneHook
                (
                    "MSG_FRIEND_NOTIFY_LIST",
                    "FriendHint.cs",
                    delegate(string cmd, Logic.LPC.LPCValue para)
                    {
                        // 删除不在列表中的好友缓存
                        //      做法是判断当前缓存中的好友id是否在当前服务端数据中，不在则删除。                
                            List<LPCValue> list = FriendM.getSortedFriendContent(); // 获取最新服务端返回的数据
                            bool noFriend = true; // 默认没有好友了
                            // Drops cached chat entries whose friend id no longer appears in the
                            // sorted friend list. The loop stops after the first removal because
                            // the dictionary being enumerated has just changed, so further stale
                            // ids wait for the next notification.
                            foreach (KeyValuePair<string, bool> item in FriendM.newChatCahe)
                            {
                                noFriend = true;
                                for (int i = 0 ; i < list.Count; i++ )
                                {
                                    // 在新列表中进行遍历匹配
                                    if (item.Key == list[i].AsMapping["rid"].AsString ) // 找到好友发言信息
                                    {
                                        // 匹配到好友id，有这个好友
                                        noFriend = false;
                                        break;
                                    }
                                }
                                
                                if (noFriend) // 没有在列表里找到，则把这个好友从缓存里面删除
                                {
                                    FriendM.newChatCahe.Remove(item.Key);
                                    break; //直接退出
                                }
                            }

                        giftCount = FriendM.GetGiftListCount();
                        SetHint();
                    }
                );

                ME.user.dbase.RegisterTriggerField
                (
                    gameObject.GetInstanceID().ToString(),
                    new[] { Const.GIFT_LIST, Const.FB_INVITE },
                    new Task
                    (
                        delegate(object para, object[] list)
                        {
                            giftCount = FriendM.GetGiftListCount();
                            SetHint();
                        }
                    )
                );

                giftCount = FriendM.GetGiftListCount();
                // Initial state: any unread chat, new record, gift or unexpired bonus shows the
                // hint; otherwise it stays hidden until a hook or UpdateHint changes it. The
                // friend list request follows, so its notification can prune the chat cache.
                if(FriendM.hasNewChat() || FriendM.HasNewRecord() || giftCount > 0 || FriendM.GetBonusNum() > FriendM.GetOverdueBonusNum())
                {
                    OnMsgChatEventHandler();
                }
                else
                {
                    hint.gameObject.SetActive(false);
                }
                Logic.Operation.CmdFriendGetList.Do();
            }
        );
    }

    public override void ClearOnDestroy()
    {
        base.ClearOnDestroy();

        Scheduler.Call
        (
            delegate()
            {
                MsgM.RemoveDoneHook("MSG_FRIEND_CHAT", "FriendHint.cs");
                MsgM.RemoveDoneHook("MSG_FRIEND_REQUEST", "FriendHint.cs");
                MsgM.RemoveDoneHook("MSG_FRIEND_NOTIFY_LIST", "FriendHint.cs");
                if (Logic.ME.isInGame)
                {
                    ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
                }
            }
        );
    }

    #region 来消息动画相关

    public override void UpdateHint()
    {
        base.UpdateHint();
        // New chats or records take the message path. With no gifts and no unexpired bonus, the
        // hint and its effect are removed, and in every other case nothing changes here.
        if (FriendM.hasNewChat() || FriendM.HasNewRecord())
        {   // 来信息了
            OnMsgChatEventHandler();
        }
        else if (giftCount <= 0 && FriendM.GetBonusNum() <= FriendM.GetOverdueBonusNum())
        {
            hint.gameObject.SetActive(false);
            if (null != gameObject.GetComponent<EffectHintTool>())
            {
                EffectHintTool.Get(gameObject).DetachEffect(); // 停止来信息播放                 
            }
        }
    }

    void OnMsgChatEventHandler()
    {
        // When the friend held in FriendItem.lastItem has an unread flag, that flag is cleared and
        // the effect detached instead of refreshing the badge.
        if (FriendItem.lastItem != null && !string.IsNullOrEmpty(FriendItem.lastItem.rid) &&
        FriendM.newChatCahe.ContainsKey(FriendItem.lastItem.rid) && FriendM.newChatCahe[FriendItem.lastItem.rid])
        {
            FriendM.newChatCahe[FriendItem.lastItem.rid] = false;
            EffectHintTool.Get(gameObject).DetachEffect();
        }
        else
        {
            SetHint();
        }
    }

    void SetHint()
    {
        SetCounter();

        // The counter still updates with effects turned off; only attaching the effect is skipped.
        if (!EffectM.showEffect)
            return;

        // Attaching only when no EffectHintTool exists yet keeps repeated calls from stacking
        // effects.
        if (null == gameObject.GetComponent<EffectHintTool>())
        {

            EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_3", transform, new Vector3(6f, 0f, -20f), new Vector3(85f, 95f, 1f));
        }
    }

    int GetMessageCount()
    {
        int count = 0;

        Dictionary<string, bool> chatDir = FriendM.newChatCahe;
        // Counts only entries whose flag is true, then adds the cached gift count and the pending
        // friend requests.
        foreach (KeyValuePair<string, bool> item in chatDir)
        {
            if (item.Value)
            {
                count++;
            }
        }
        count += giftCount;
        count += FriendM.requestCache.Count;

        return count;
    }

    void SetCounter()
    {
        int count = GetMessageCount();

        // An unexpired bonus adds one. Example: 2 unread chats, 1 gift, 0 requests and 3 bonuses
        // with 1 overdue give 4.
        if (FriendM.GetBonusNum() > FriendM.GetOverdueBonusNum())
            count += 1;

        isShow = count > 0;

        if (counter != null)
        {
            hint.gameObject.SetActive(true);
            // With a counter present the hint is always activated, and a count of 0 shows an empty
            // label.
            counter.text = count == 0 ? string.Empty : count.ToString();
        }
    }

    //说话消息
    void CheckMessage(string cmd, Logic.LPC.LPCValue para)
    {
        OnMsgChatEventHandler();

        // Each chat or friend request message also plays a sound after the hint update.
        SoundPlay.Play("ef_btn_013", false);
    }
    #endregion
}
