/*
 * Base behaviour for one activity tab. Awake builds one ActivityItem per entry of GetRewardData
 * under the grid. Show selects an item and subscribes GetReward to ActivityUI's reward event, and
 * Hide unsubscribes it. Subclasses override GetRewardData, UpdateRewardBtn, GetReward, UpdateHint
 * and Init, while the shared helpers drive the ActivityUI info panel, its reward button and the
 * menu badge.
 */
using Logic;
using Logic.LPC;
using System.Collections.Generic;
using UnityEngine;

public class ActivityPanel : MonoBehaviour
{
    /// <summary>
    /// Filled once by InitReward in reward-array order, so a subclass can index it by the same
    /// position as the reward entries.
    /// </summary>
    protected List<ActivityItem> items = new List<ActivityItem>();
    public GameObject itemPrefab;
    public UIGrid grid;
    public ActivityItem selectedItem;
    public UITexture image;
    public LPCValue reward;
    public ActivityMenuHint menuHint;
    /// <summary>
    /// -1 leaves the image unloaded.
    /// </summary>
    public int imageID = -1;

    public virtual void Show()
    {
        this.gameObject.SetActive(true);
        // Reselects the previous item, or the first one on the first show, so the description and
        // highlight are restored. With no items at all, the info panel is cleared.
        if ((Object) this.selectedItem == (Object) null && this.items.Count > 0)
            this.ItemSelected(this.items[0]);
        else if ((Object) this.selectedItem != (Object) null)
            this.ItemSelected(this.selectedItem);
        else
            ActivityUI.singleton.infoPanel.Clear();
        if ((Object) this.selectedItem != (Object) null)
            this.UpdateRewardBtn();
        this.ShowCountDown();
        // Each Show adds the handler once more, so Show and Hide must be paired or GetReward runs
        // several times per press.
        ActivityUI.singleton.getReward += new ActivityUI.GetReward(this.GetReward);
        NewBie.RecordNewbieOp("ShowActivityPanle", this.gameObject.name);
    }

    public virtual void Hide()
    {
        this.gameObject.SetActive(false);
        ActivityUI.singleton.getReward -= new ActivityUI.GetReward(this.GetReward);
        // Button 2 is cleared only if the info panel has it.
        if (!ActivityUI.singleton.infoPanel.isExsitButton(2))
            return;
        ActivityUI.singleton.infoPanel.ClearButton(2);
    }

    private void Awake()
    {
        this.InitReward();
    }

    protected virtual void ShowCountDown()
    {
        ActivityUI.singleton.ShowCountDown(0);
    }

    protected virtual void InitReward()
    {
        // Builds the items only once. Later calls, such as a subclass calling it again from Start,
        // return here.
        if (this.items.Count > 0)
            return;
        this.reward = this.GetRewardData();
        // A null or non-array reward leaves the panel with no items; the base GetRewardData
        // returns an empty array, so the base panel builds none.
        if (this.reward == null || !this.reward.IsArray)
            return;
        for (int index = 0; index < this.reward.AsArray.Count; ++index)
        {
            LPCValue rewardEntry = this.reward.AsArray[index];
            GameObject itemObject = GameObjectLoader.InstantiateLayer(this.itemPrefab, this.grid.transform);
            itemObject.SetActive(true);
            ActivityItem item = itemObject.GetComponent<ActivityItem>();
            item.SetItem(rewardEntry);
            item.itemSelected += new ActivityItem.ItemSelected(this.ItemSelected);
            this.items.Add(item);
        }
        this.grid.Reposition();
    }

    protected virtual void InitImage()
    {
        // Skips loading when imageID is unset or there is no image target. Id 31014 is loaded as
        // 31003.
        if (this.imageID == -1 || !((Object) this.image != (Object) null))
            return;
        if (WebUrlM.platform2 == "kongregate" && this.imageID == 31014)
            this.imageID = 31003;
        if (this.imageID == 31014)
            this.imageID = 31003;
        ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + this.imageID.ToString(), (ResourceCtr.DownLoadHook) (ob =>
        {
            // Guards against the panel being destroyed before the download returns.
            if ((Object) this.image == (Object) null)
                return;
            this.image.mainTexture = ob as Texture;
        }), ResourceCtr.PRIORITY.NORMAL, 0);
    }

    protected virtual LPCValue GetRewardData()
    {
        return LPCValueFactory.CreateArray();
    }

    protected virtual void ItemSelected(ActivityItem item)
    {
        // Clears the old highlight first. A null item leaves nothing selected and empties the info
        // text.
        if ((Object) this.selectedItem != (Object) null)
            this.selectedItem.SetSelected(false);
        this.selectedItem = item;
        if ((Object) item != (Object) null)
        {
            this.selectedItem.SetSelected(true);
            this.ShowDesc(item.data);
        }
        else
            ActivityUI.singleton.infoPanel.UpdateText(string.Empty);
    }

    protected void ShowDesc(LPCValue data)
    {
        ActivityUI.singleton.infoPanel.UpdateText(data.AsMapping["desc"].AsString);
    }

    protected void UpdateMenuHint(int hintNum)
    {
        if (!((Object) this.menuHint != (Object) null))
            return;
        this.menuHint.ShowHint(hintNum);
    }

    protected void UpdateMenuEffect(bool isActive)
    {
        if (!((Object) this.menuHint != (Object) null))
            return;
        this.menuHint.ShowEffect(isActive);
    }

    public virtual void UpdateHint()
    {
        // The base panel has no badge count, so it hides the badge.
        this.UpdateMenuHint(0);
    }

    protected virtual void UpdateRewardBtn()
    {
    }

    protected void EnableRewardBtn(bool enabled)
    {
        if ((Object) ActivityUI.singleton.rewardBtnOb == (Object) null)
            return;
        if (enabled)
        {
            // The effect is attached only when the button carries no EffectHintTool yet, so
            // repeated enables do not stack effects. Disabling destroys that component.
            if ((Object) ActivityUI.singleton.rewardBtnOb.GetComponent<EffectHintTool>() == (Object) null)
                EffectHintTool.Get(ActivityUI.singleton.rewardBtnOb).AttachEffect("EffectPrefabs/ef_ui_008_1", ActivityUI.singleton.rewardBtnOb.transform, new Vector3(-162.5f, 49.5f, 0.0f));
            ActivityUI.singleton.infoPanel.EnableButton(1, true, false);
        }
        else
        {
            if ((Object) ActivityUI.singleton.rewardBtnOb.GetComponent<EffectHintTool>() != (Object) null)
                Object.Destroy((Object) ActivityUI.singleton.rewardBtnOb.GetComponent<EffectHintTool>());
            ActivityUI.singleton.infoPanel.EnableButton(1, false, false);
        }
    }

    protected virtual void GetReward()
    {
    }

    public virtual void Init()
    {
        this.menuHint.gameObject.SetActive(true);
    }
}
