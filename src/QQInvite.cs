/*
 * Shows the friend-invite reward tiers and claims them. Setup runs directly in Awake: it builds
 * items from the CALC_QQ_INVITE_REWARD formula, sets labels from fixed text plus the current
 * invite count, and then watches qq_inv_num and qq_inv_bonus to redraw everything when either
 * changes. The tier at index i counts as claimed when i is below qq_inv_bonus. It counts as
 * claimable when its step is at most qq_inv_num and i is at least qq_inv_bonus, so tiers are
 * claimed in list order.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class QQInvite : ActivityPanel
{
    public GameObject inviteBtn;
    public UILabel title;
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    // Use this for initialization
    void Awake()
    {
        InitImage();
        InitReward();
        UpdateLabels();
        UpdateItems();
        UpdateHint();
        inviteBtn.GetComponent<CButton>().ClickHandler += InviteBtnCallBack;

        Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "qq_inv_num", "qq_inv_bonus" },
        new Task(delegate(object para, object[] list)
        {
            UpdateLabels();
            UpdateItems();
            UpdateRewardBtn();
            UpdateHint();
        }));
    }

    void OnDestroy()
    {
        if (Logic.ME.isInGame)
        {
            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }

    void UpdateLabels()
    {
        title.text = "邀请好友送好礼";
        label1.text = "[ffc75a]尊敬的魔族，欢迎您邀请好友共同讨伐天堂！";
        // The invite count is read again from the user attributes on every refresh and fills the
        // {2} slot.
        label2.text = string.Format("{0}成功邀请可领取对应奖励（您已邀请名{1}{2}[-]好友）", "[ffc75a]", "[d9d9d9]", Logic.ME.user.QueryAttrib("qq_inv_num"));
        label3.text = "[df624d]以下为邀请好友奖励：";
        inviteBtn.GetComponentInChildren<UILabel>().text = "[ffc75a]邀请好友";
    }

    protected override Logic.LPC.LPCValue GetRewardData()
    {
        return ScriptM.Formula<Logic.LPC.LPCValue>("CALC_QQ_INVITE_REWARD");
    }

    void UpdateItems()
    {
        int invNum = Logic.ME.user.QueryAttrib("qq_inv_num");
        int invBonus = Logic.ME.user.QueryAttrib("qq_inv_bonus");
        for (int i = 0; i < items.Count; ++i)
        {
            int step = items[i].data.AsMapping["step"].AsInt;
            items[i].SetNum(step);

            // For example, with qq_inv_num 5, qq_inv_bonus 1 and steps 1, 3, 10: item 0 is
            // claimed, item 1 is claimable and highlighted, and item 2 is pending.
            if (invBonus > i)
            { //已经领取
                items[i].SetCompleted(true);
            }
            else
            { //未领取
                items[i].SetCompleted(false);
            }

            if (step <= invNum && i >= invBonus)
            {  //可高亮的
                // Only the first claimable tier is auto-selected, and only when no item is
                // selected yet.
                if (selectedItem == null)
                {
                    selectedItem = items[i];
                }
                EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
            }
            else
            {
                EffectHintTool.Get(items[i].gameObject).DetachEffect();
            }
        }
        // The description is refreshed only when the selected item is active.
        if (selectedItem != null && selectedItem.gameObject.activeInHierarchy)
        {
            ShowDesc(selectedItem.data);
        }
    }

    protected override void GetReward()
    {
        int invNum = Logic.ME.user.QueryAttrib("qq_inv_num");
        int invBonus = Logic.ME.user.QueryAttrib("qq_inv_bonus");
        int step = 0;
        for (int i = 0; i < items.Count; ++i)
        {
            step = items[i].data.AsMapping["step"].AsInt;
            if (step <= invNum && i >= invBonus)
            {
                // The command carries no tier index. It is sent once, as soon as any tier passes
                // the claimable test.
                Logic.Operation.CmdQqGetInvBonus.Go();
                break;
            }
        }
    }

    protected override void UpdateRewardBtn()
    {
        int invNum = Logic.ME.user.QueryAttrib("qq_inv_num");
        int invBonus = Logic.ME.user.QueryAttrib("qq_inv_bonus");
        int step = 0;
        for (int i = 0; i < items.Count; ++i)
        {
            step = items[i].data.AsMapping["step"].AsInt;
            // Uses the same test as GetReward, so the button is enabled exactly when a claim would
            // send the command.
            if (step <= invNum && i >= invBonus)
            {
                EnableRewardBtn(true);
                return;
            }
        }
        EnableRewardBtn(false);
    }


    public override void UpdateHint()
    {
        // The hint count comes from ActivityM rather than from the loop above.
        UpdateMenuHint(Logic.ActivityM.GetQQInvRewardNum());
    }

    void InviteBtnCallBack(GameObject go)
    {

    }

    public override void Init()
    {
        menuHint.gameObject.SetActive(false);
    }
}
