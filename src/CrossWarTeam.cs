/*
 * Shows the player's cross-war team as a row of five avatar slots and lets the team leader reorder
 * members by dragging one avatar onto another. Redraw pulls the team from CrossWarM, sorts it by
 * each member's "sort" value, picks the leader and fills the slots. Redraw also rebuilds the rid
 * list that drag swaps edit before it is sent to the server. Setup runs once in Awake through
 * Scheduler.Call: it registers a team-info message hook that calls Redraw again and attaches the
 * click and drag-end handlers. Clicking a filled slot shows that member's details through
 * CrossWar.singleton, and OnEnable switches that panel back to chat.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class CrossWarTeam : MonoBehaviour
{
    /// <summary>
    /// 头像列表
    /// </summary>
    public List<GameObject> players;
    /// <summary>
    /// Static, so every instance shares it; it holds the "Selected" frame child of a slot, and its
    /// parent is the slot itself.
    /// </summary>
    private static GameObject lastSelected;
    private bool isLeader;
    /// <summary>
    /// Lowest rank found among online members during Redraw; because the scan starts at 4, a member
    /// whose rank is above 4 can never become leader.
    /// </summary>
    private int playerRank = 4; //队伍权限
    private int leaderIndex;
    /// <summary>
    /// 我的队伍
    /// </summary>
    private Logic.LPC.LPCArray playerData;
    //交换阵容排序后的rid
    private LPCValue playerRid = LPCValueFactory.CreateArray();

    void Awake()
    {
        // The hook is keyed by this file name, and OnDestroy removes it with the same key.
        Scheduler.Call(() =>
        {
            // 监听更新数据的消息
            MsgM.RegisterDoneHook("MSG_CROSS_MY_TEAM_INFO", "CrossWarTeam.cs", (cmd, para) =>
            {
                Redraw();
            });

            Redraw();

            // 选择头像事件改变
            foreach (CButton button in U3DUtil.GetComponentsInChildren<CButton>(gameObject))
            {
                // A second click on the slot that already has the frame does nothing, unless the
                // panel is in chat mode; any other click leaves chat mode and selects the slot.
                button.ClickHandler += (sender) =>
                {
                    // 已选中的位置，不切换
                    if (lastSelected != null && sender == lastSelected.transform.parent.gameObject && !CrossWar.singleton.isChat)
                    {
                        return;
                    }
                    CrossWar.singleton.isChat = false;
                    SetSelected(sender);
                };
            }
            foreach (UIDragItem item in U3DUtil.GetComponentsInChildren<UIDragItem>(gameObject))
            {
                // 拖动结束事件
                item.dragEnd += (go) =>
                {
                    // The object under the touch when the drag ends can be anything, so the checks
                    // below make sure it is another draggable slot in a team panel.
                    GameObject target = UICamera.currentTouch.current;
                    // 不是战队拖动球员，不切换
                    if (NGUITools.FindInParents<CrossWarTeam>(target) == null)
                    {
                        return;
                    }
                    // 同个球员，或目标球员未激活，不能拖动，不切换
                    if (go == target || null == target.GetComponent<UIDragItem>() || !target.GetComponent<UIDragItem>().canDrag)
                    {
                        return;
                    }
                    // Only the local user can reorder, and only when their rid is on the row
                    // Redraw chose as leader; anyone else gets an alert.
                    if (playerData[leaderIndex].AsMapping["rid"].AsString != ME.user.GetRid())
                    {
                        App.alart.Show(L.CrossWarTeam_6);
                        return;
                    }
                    // 获取, 拖动，与目标序号
                    int indexm = players.IndexOf(go);
                    int indexo = players.IndexOf(target);

                    // 判断
                    if (CheckSwitch(indexm, indexo))
                    {
                        OnSwitch(indexm, indexo);
                    }
                };
            }
        });
    }

    void OnEnable()
    {
        // NOTE: editor仍然可能运行了这个脚本...
        if (CrossWar.singleton == null)
            return;

        CrossWar.singleton.ClearButtons();

        if (lastSelected != null)
            lastSelected.SetActive(false);

        // In chat mode the click guard lets the first click through, even on the slot that is
        // already framed.
        CrossWar.singleton.isChat = true;
        CrossWar.singleton.ShowInfo(ChatUIM.chatMsg);
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("MSG_CROSS_MY_TEAM_INFO", "CrossWarTeam.cs");
        });
    }

    // 显示成员简介（用于点击等触发）
    void UpdateDesc(int index)
    {
        var data = playerData[index].AsMapping;
        List<string> texts = new List<string>();

        // 名称，等级，战役积分
        texts.Add("[e4751b]" + data["name"].AsString);
        texts.Add(string.Format(L.CrossWarTeam_7, data["level"].AsInt, "[d9d9d9]"));
        texts.Add(string.Format(L.CrossWarTeam_8, data["arena_score"].AsInt, "[d9d9d9]"));

        CrossWar.singleton.ShowInfo(texts);
    }
    // 判断位置，是否能交换（向谁，界限！）
    bool CheckSwitch(int fromPos, int toPos)
    {
        // Rejects a position past the last member; with 3 members, a drop onto slot 3 or 4 returns
        // false.
        if (fromPos >= playerData.Count || toPos >= playerData.Count)
        {
            return false;
        }

        return true;
    }

    // 交换信息
    void OnSwitch(int pos1, int pos2)
    {
        // The swap changes only the rid order, and the whole array is sent; the avatars stay as
        // they are until Redraw runs again and rebuilds playerRid from server data.
        LPCValue temValue = playerRid.AsArray[pos1];
        playerRid.AsArray.Set(pos1, playerRid.AsArray[pos2]);
        playerRid.AsArray.Set(pos2, temValue);

        // 向服务器发送重新排布战队的指令
        Logic.Operation.CmdCrossArrangeTeam.Go(playerRid);
    }

    /// <summary>
    /// 更新成员列表及相关表现
    /// </summary>
    public void Redraw()
    {
        // 获取Team信息
        playerData = CrossWarM.GetMyTeamInfo();
        // 根据战队顺序对playerData进行排序
        playerData.Sort((x, y) =>
        {
            // Sorts ascending, so the member with the smallest "sort" value takes slot 0.
            if (x.AsMapping["sort"].AsInt < y.AsMapping["sort"].AsInt) return -1;
            else if (x.AsMapping["sort"].AsInt > y.AsMapping["sort"].AsInt) return 1;
            else return 0;
        });

        // 用于排兵布阵时交换切换对象的顺序
        playerRid = LPCValueFactory.CreateArray();
        // Reset before the scan so a leader from an earlier redraw cannot carry over; if no online
        // member qualifies, slot 0 is treated as leader.
        playerRank = 4;
        leaderIndex = 0;
        for (int i = 0; i < playerData.Count; i++)
        {
            // The list is rebuilt on each redraw, a rid a member in the sorted order.
            playerRid.AsArray.Add(LPCValueFactory.Create(playerData[i].AsMapping["rid"].AsString));

            // 比较队长的优先级
            if (playerData[i].AsMapping["online"].AsInt == 1 && playerRank >= playerData[i].AsMapping["rank"].AsInt)
            {
                // The test uses >=, so ties go to the later member; with online ranks 2, 1, 1 the
                // leader ends up at index 2.
                playerRank = playerData[i].AsMapping["rank"].AsInt;
                leaderIndex = i;
            }
        }

        // Always walks five slots, so players needs at least five entries; isLeader is set before
        // InitIcon because InitIcon reads that field.
        for (int i = 0; i < 5; i++)
        {
            if (leaderIndex == i)
            {
                isLeader = true;
            }
            else
            {
                isLeader = false;
            }

            if (i < playerData.Count)
            {
                InitIcon(players[i], playerData[i]);
            }
            else
            {
                InitIcon(players[i], null);
            }
        }

        // 点选时刷新描述
        if (lastSelected != null && lastSelected.activeInHierarchy && !CrossWar.singleton.isChat)
        {
            // Refreshes the details of the framed slot, since its member may have changed after
            // sorting.
            UpdateDesc(players.IndexOf(lastSelected.transform.parent.gameObject));
        }
    }

    // 设置选中画框
    void SetSelected(GameObject ob)
    {
        // 判断是否为空选项
        if (null == ob) return;
        // Only slots whose Icon is shown, meaning a filled slot, can be selected.
        if (U3DUtil.FindChild(ob, "Icon").activeInHierarchy)
        {
            if (lastSelected != null)
                lastSelected.SetActive(false);
            lastSelected = U3DUtil.FindChild(ob, "Selected");
            lastSelected.SetActive(true);

            UpdateDesc(players.IndexOf(ob));
        }
    }

    // 初始化头像
    void InitIcon(GameObject ob, LPCValue v)
    {
        GameObject icon = U3DUtil.FindChild(ob, "Icon");
        GameObject lv = U3DUtil.FindChild(ob, "Level");
        GameObject name = U3DUtil.FindChild(ob, "Name");
        GameObject tag = U3DUtil.FindChild(ob, "Tag");
        GameObject selected = U3DUtil.FindChild(ob, "Selected");

        if (v == null)
        {
            icon.SetActive(false);
            lv.SetActive(false);
            name.SetActive(false);
            tag.SetActive(false);
            selected.SetActive(false);
        }
        else
        {
            icon.SetActive(true);
            lv.SetActive(true);
            name.SetActive(true);
            tag.SetActive(true);
            ob.GetComponent<UIDragItem>().canDrag = true;
            var sprite = tag.GetComponent<UISprite>();
            // The leader gets the leader tag; other members are tagged by their "online" value,
            // and any value other than 0 or 1 keeps the previous sprite name.
            if (isLeader)
            {
                // 队长
                tag.GetComponent<UISprite>().spriteName = "队长";
            }
            else
            {
                if (v.AsMapping["online"].AsInt == 1)
                {
                    // 在队中
                    tag.SetActive(false);
                }
                else if (v.AsMapping["online"].AsInt == 0)
                {
                    // 暂离
                    tag.GetComponent<UISprite>().spriteName = "暂离";
                }
            }
            sprite.MakePixelPerfect();

            // 姓名
            name.GetComponent<UILabel>().text = string.Format("{0}{1}", "[b6ff83]", v.AsMapping["name"].AsString);
            // 等级
            lv.GetComponent<UILabel>().text = v.AsMapping["level"].AsString;
            // 头像
            string path = TextureLoader.GetPlayerBigIcon(v.AsMapping["style"].AsInt);
                // The portrait overrides the style icon when it is a positive int or a string
                // other than "0"; for example, portrait_id 0 keeps the big icon for the member's
                // style.
                if (v.AsMapping["portrait_id"].IsInt && v.AsMapping["portrait_id"].AsInt > 0)
            {
                path = TextureLoader.GetPlayerPortraitIcon(v.AsMapping["portrait_id"].AsInt);
            }
            else if (v.AsMapping["portrait_id"].IsString && v.AsMapping["portrait_id"].AsString != "0")
            {
                path = TextureLoader.GetPlayerPortraitIcon(v.AsMapping["portrait_id"].AsString);
            }
            ResourceCtr.DownLoad(path,
                (texture) =>
                {
                    // The download finishes later, and Unity's null check skips the update if the
                    // slot's icon was destroyed by then.
                    if (icon == null)
                        return;
                    icon.GetComponent<UITexture>().mainTexture = (Object)texture as Texture;
                }, ResourceCtr.PRIORITY.NORMAL, 0);
        }
    }
}
