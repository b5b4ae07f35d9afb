/*
 * Drives a seven-day task screen made of a row of day tiles, the task groups configured for the
 * selected day, and that day's reward items with a claim button. Awake builds the info panel with
 * return and claim buttons, registers a trigger that refreshes the reward items when
 * seven_days_bonus_data changes, and sets up the tile labels and click handlers. Start then picks
 * the first day to show and loads the tile icons. Every day change goes through ClickDayDetail,
 * which rebuilds the group list and reward items and then calls UpdateItems to set completion
 * marks, hint effects and the claim button. Day indexes are zero-based in this class, while the
 * reward formula and the config rows receive the index plus one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using static Logic.Operation;
using Logic.LPC;

// 七天任务
public class SevenDaysTaskUI : MonoBehaviour
{
    public UnityEngine.Texture returnTex;
    public UnityEngine.Texture rewardTex;
    public UILabel typeName;
    public UILabel typeComplete;
    public ScrollInfoPanel infoPanel;
    public UnityEngine.GameObject taskGroupItem;
    public UIGrid groupGrid;
    public UnityEngine.GameObject itemPrefab;
    public UIGrid rewardGrid;

    /// <summary>
    /// Reward item views, reused by position across days; views beyond the current day's reward
    /// count stay in the list but are hidden.
    /// </summary>
    private List<ActivityItem> items = new List<ActivityItem>();
    /// <summary>
    /// Task group views, reused by position in the same way as the reward items.
    /// </summary>
    private List<SDTGroupItem> groupItems = new List<SDTGroupItem>();
    public ActivityItem selectedItem = null;
    /// <summary>
    /// Zero-based position in details of the day being shown; it stays -1 until the first
    /// ClickDayDetail.
    /// </summary>
    int selectedDetailID = -1;

    public List<GameObject> details = null;
    /// <summary>
    /// Icon names matched to the day tiles by position, so tile i takes entry i.
    /// </summary>
    private static string[] DetailsName = new string[] {
        "rep_gem_2",
        "rep_gem_3",
        "rep_gem_1",
        "rep_gem_12",
        "rep_gem_11",
        "rep_gem_10",
        "rep_gem_9"
    };

    public UILabel title;

    #region system methods
    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            singleton = this;
            this.title.text = L.SevenDaysTaskUI_1;
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject infopanelOb = GameObjectLoader.InstantiateLayer(prefab, this.transform.FindChild("Panel"));
            this.infoPanel = infopanelOb.GetComponent<ScrollInfoPanel>();

            GameObject background = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(background, this.transform.FindChild("Panel"));
            // The claim button's handle is kept in rewardBtn so EnableRewardBtn can toggle its
            // hint effect.
            this.infoPanel.AddButton(this.returnTex, delegate (int index)
            {
                FullScreenUICtr.Close();
            });
            this.rewardBtn = this.infoPanel.AddButton(this.rewardTex, delegate (int index)
            {
                CmdGetSevenDaysTaskBonus.Go();
            });
            // The trigger key is this object's instance ID, which OnDestroy uses to remove the
            // same trigger.
            ME.user.dbase.RegisterTriggerField(base.gameObject.GetInstanceID().ToString(), new string[]
            {
                "seven_days_bonus_data"
            }, new Task(delegate (object para, object[] list)
            {
                this.UpdateItems();
            }));
            // Tile labels and click handlers are set up here, before Start selects a day.
            ShowDaysInfo();
        });
    }

    private void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            // Removal is skipped when ME.isInGame is false.
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(base.gameObject.GetInstanceID().ToString());
            }
        });
    }

    private void Start()
    {
        Scheduler.Call(delegate()
        {
            // Example: if GetSevenDaysStatus returns 3 and day 3 is not yet showable, the tile at
            // index 2 is selected. Day 0 is selected even when it is not showable, which matches
            // ClickDayDetail never rejecting index 0. When day is not below details.Count, no tile
            // is selected here.
            int day = ActivityM.GetSevenDaysStatus();
            if (day < this.details.Count)
            {
                if (ActivityM.EnableShowDay(day))
                {
                    this.ClickDayDetail(this.details[day]);
                }
                else
                {
                    if (day == 0)
                    {
                        this.ClickDayDetail(this.details[day]);
                    }
                    else
                    {
                        this.ClickDayDetail(this.details[day - 1]);
                    }
                }
            }
            SetDetailsIcon();
        });
    }

    /// <summary>
    /// Loads each tile's icon asynchronously. The callback first checks that the UITexture still
    /// exists, because the tile may be gone before the download finishes.
    /// </summary>
    private void SetDetailsIcon()
    {
        if (this.details == null)
        {
            return;
        }
        for (int i = 0; i < this.details.Count; i++)
        {
            GameObject detail = this.details[i];
            if (detail != null)
            {
                GameObject icon = U3DUtil.FindChild(detail, "Panel/Icon");
                string path = TextureLoader.GetItemIconTexture(DetailsName[i]);
                if (icon != null && icon.GetComponent<UITexture>() != null)
                {
                    UITexture iconTex = icon.GetComponent<UITexture>();
                    ResourceCtr.DownLoad(path, delegate (UnityEngine.Object texture)
                    {
                        if (iconTex == null)
                        {
                            return;
                        }
                        iconTex.mainTexture = (texture as UnityEngine.Texture);
                    }, null, ResourceCtr.PRIORITY.NORMAL, true, 0);
                }
            }
        }
    }

    private void ShowDaysInfo()
    {
        // Localized tile names. This local array hides the static icon-name array of the same
        // name, so tile i gets label i here.
        string[] DetailsName = new string[]
        {
            L.SevenDaysTaskUI_2,
            L.SevenDaysTaskUI_3,
            L.SevenDaysTaskUI_4,
            L.SevenDaysTaskUI_5,
            L.SevenDaysTaskUI_6,
            L.SevenDaysTaskUI_7,
            L.SevenDaysTaskUI_8
        };
        if (this.details != null && this.details.Count > 0)
        {
            for (int i = 0; i < this.details.Count; i++)
            {
                GameObject detail = this.details[i];
                UILabel label = U3DUtil.FindChild(detail, "Panel/Name").GetComponent<UILabel>();
                if (label != null)
                {
                    label.text = DetailsName[i];
                }
                // Every tile forwards its clicks to ClickDayDetail, including tiles that are
                // grayed below.
                if (detail.GetComponent<CButton>() != null)
                {
                    detail.GetComponent<CButton>().ClickHandler += delegate (GameObject sender)
                    {
                        this.ClickDayDetail(sender);
                    };
                }
                // Tile 0 always stays active. Later tiles whose day is not showable lose their
                // collider and are grayed, so they receive no clicks.
                if (i != 0 && !ActivityM.EnableShowDay(i))
                {
                    detail.GetComponent<BoxCollider>().enabled = false;
                    GrayCtr.StartGray(detail);
                }
            }
        }
    }

    private void ClickDayDetail(GameObject detail)
    {
        // Finds the tile's position; index stays -1 when detail is not in details.
        int index = -1;
        for (int i = 0; i < this.details.Count; i++)
        {
            if (this.details[i] == detail)
            {
                index = i;
                break;
            }
        }
        // Index 0 is always accepted, even when it is already selected. Any other tile is ignored
        // when it is already selected or its day is not showable.
        if (index != 0)
        {
            if (index == this.selectedDetailID || !ActivityM.EnableShowDay(index))
            {
                return;
            }
        }
        // The previous tile's marker is cleared before selectedDetailID is overwritten.
        if (this.selectedDetailID >= 0)
        {
            GameObject preDetial = this.details[this.selectedDetailID];
            GameObject ob = U3DUtil.FindChild(preDetial, "Panel/SelectedOb");
            if (ob != null)
            {
                ob.SetActive(false);
            }
        }
        GameObject curOb = U3DUtil.FindChild(detail, "Panel/SelectedOb");
        if (curOb != null)
        {
            curOb.SetActive(true);
        }
        this.selectedDetailID = index;
        // Clearing the static group selection makes ShowTaskTitle select the first group of the
        // new day.
        if (SDTGroupItem.selectedItem != null)
        {
            SDTGroupItem.selectedItem.SetSelected(false);
            SDTGroupItem.selectedItem = null;
        }
        if (this.selectedItem != null)
        {
            this.selectedItem.SetSelected(false);
            this.selectedItem = null;
        }
        // Example: selecting the third tile gives selectedDetailID 2, picks config rows with day
        // 3, and calls the reward formula with 3.
        ShowTaskTitle(this.selectedDetailID);
        SetRewardItem(this.selectedDetailID + 1);
        this.UpdateItems();
    }

    private LPCValue GetRewardData(int dayNum)
    {
        // The reward list comes from the CALC_SEVENDAYSTASK_REWARD script formula, given the
        // one-based day number.
        return ScriptM.Formula<LPCValue>("CALC_SEVENDAYSTASK_REWARD", new object[]
        {
            dayNum
        });
    }

    private void SetRewardItem(int dayNum)
    {
        this.reward = this.GetRewardData(dayNum);
        // On a null or non-array result the method returns before hiding anything, so the previous
        // day's items stay as they were.
        if (this.reward == null || !this.reward.IsArray)
        {
            return;
        }
        if (this.items != null && this.items.Count > 0)
        {
            foreach (ActivityItem item in this.items)
            {
                item.gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < this.reward.AsArray.Count; i++)
        {
            LPCValue value = this.reward.AsArray[i];
            ActivityItem script = null;
            // An existing view at position i is reused. Otherwise a new one is instantiated,
            // appended, and subscribed to ItemSelected once, at creation.
            if (this.items != null && this.items.Count > i && this.items[i] != null)
            {
                script = this.items[i];
            }
            else
            {
                GameObject ob = GameObjectLoader.InstantiateLayer(this.itemPrefab, this.rewardGrid.transform);
                ob.SetActive(true);
                script = ob.GetComponent<ActivityItem>();
                this.items.Add(script);
                script.itemSelected += new ActivityItem.ItemSelected(this.ItemSelected);
            }
            script.SetItem(value);
            script.gameObject.SetActive(true);
        }
        this.rewardGrid.Reposition();
    }

    private void UpdateItems()
    {
        // Both checks take the zero-based selectedDetailID, unlike the reward formula and the
        // config lookup.
        bool isGotReward = ActivityM.HasGetSevenDaysBounus(this.selectedDetailID);
        bool isDayTaskFinish = ActivityM.IsTheDayTaskFinish(this.selectedDetailID);
        for (int i = 0; i < this.items.Count; i++)
        {
            if (isGotReward)
            {
                this.items[i].SetCompleted(true);
            }
            else
            {
                this.items[i].SetCompleted(false);
            }
            // Items get the hint effect only while the day is finished and unclaimed. In that case
            // the first item becomes selectedItem if none is set, so its description fills the
            // info panel.
            if (isDayTaskFinish && !isGotReward)
            {
                if (this.selectedItem == null)
                {
                    this.selectedItem = this.items[i];
                }
                EffectHintTool.Get(this.items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", this.items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
            }
            else
            {
                EffectHintTool.Get(this.items[i].gameObject).DetachEffect();
            }
        }
        // The description is shown only while the selected item is active in the hierarchy, so an
        // item hidden by a day change does not set the text.
        if (this.selectedItem != null && this.selectedItem.gameObject.activeInHierarchy)
        {
            this.infoPanel.UpdateText(this.selectedItem.data.AsMapping["desc"].AsString);
        }
        // The claim button is enabled under the same condition as the hint effects.
        this.EnableRewardBtn(isDayTaskFinish && !isGotReward);
    }

    /// <summary>
    /// Called through a reward item's itemSelected event; a null item clears the info text.
    /// </summary>
    private void ItemSelected(ActivityItem item)
    {
        if (this.selectedItem != null)
        {
            this.selectedItem.SetSelected(false);
        }
        this.selectedItem = item;
        if (item != null)
        {
            this.selectedItem.SetSelected(true);
            this.infoPanel.UpdateText(item.data.AsMapping["desc"].AsString);
        }
        else
        {
            this.infoPanel.UpdateText(string.Empty);
        }
    }

    private void EnableRewardBtn(bool enabled)
    {
        if (this.rewardBtn == null)
        {
            return;
        }
        if (enabled)
        {
            // An effect is attached only when rewardBtn has no EffectHintTool component yet, and
            // detached only when it has one.
            if (this.rewardBtn.GetComponent<EffectHintTool>() == null)
            {
                EffectHintTool.Get(this.rewardBtn).AttachEffect("EffectPrefabs/ef_ui_008_1", this.rewardBtn.transform, new Vector3(-162.5f, 49.5f, 0f));
            }
            this.infoPanel.EnableButton(1, true, false);
        }
        else
        {
            if (this.rewardBtn.GetComponent<EffectHintTool>() != null)
            {
                EffectHintTool.Get(this.rewardBtn).DetachEffect();
            }
            this.infoPanel.EnableButton(1, false, false);
        }
    }

    private void ShowTaskTitle(int dayNum)
    {
        // i counts the rows of the requested day, so the i-th matching row fills groupItems[i].
        int i = -1;
        foreach (SDTGroupItem groupItem in this.groupItems)
        {
            groupItem.gameObject.SetActive(false);
        }
        foreach (IRow v in GameConfig_seven_days_task.instance.Values)
        {
            // Config rows are matched on day == dayNum + 1, so a zero-based dayNum of 0 picks rows
            // with day 1.
            if (v.Query<int>("day") == dayNum + 1)
            {
                i++;
            }
            else
            {
                continue;
            }
            if (v != null)
            {
                SDTGroupItem item = null;
                // A new view is created only when the list is shorter than the number of matching
                // rows found so far.
                if (this.groupItems == null || this.groupItems.Count < i + 1)
                {
                    GameObject ob = GameObjectLoader.InstantiateLayer(this.taskGroupItem, this.groupGrid.transform);
                    ob.SetActive(true);
                    item = ob.GetComponent<SDTGroupItem>();
                    this.groupItems.Add(item);
                }
                else
                {
                    item = this.groupItems[i];
                    item.gameObject.SetActive(true);
                }
                item.SetData(v.Query<string>("name"), v.Query<int>("id"));
            }
        }
        if (SDTGroupItem.selectedItem == null)
        {
            // Group items from a day with more rows stay hidden, because only the first i + 1 are
            // filled and shown.
            SDTGroupItem.selectedItem = this.groupItems[0];
            SDTGroupItem.selectedItem.SetSelected(true);
        }
        this.groupGrid.Reposition();
    }

    public static SevenDaysTaskUI singleton;
    private LPCValue reward;

    /// <summary>
    /// Handle to the claim button returned by AddButton. It stays null until Awake runs, and
    /// EnableRewardBtn does nothing while it is null.
    /// </summary>
    private GameObject rewardBtn = null;
    #endregion
}
