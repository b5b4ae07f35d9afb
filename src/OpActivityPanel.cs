/*
 * Presents one operational activity, chosen by the ID passed to SetData, with up to six reward
 * tiers. The deferred Start loads the banner from a URL in the activity's panel data, sets the
 * title and description, starts a countdown refreshed every 0.1 s, and marks each tier as
 * claimable or completed. It then listens for changes to the op_activity user field and for the
 * msg_op_activity_time message, both keyed by the instance ID and removed in OnDestroy. Tier text
 * is assembled in GetItemDesc from each tier's conditions, progress and bonus entries, and
 * GetRewardData returns it. Selecting a tier stores its index, which drives the reward button and
 * the fetch command.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class OpActivityPanel : ActivityPanel
{
    public UILabel title;
    public UILabel label1;
    public UILabel label2;
    public UILabel label3;
    /// <summary>
    /// Every lookup in this panel keys on activityID, so SetData has to be called before the
    /// deferred Start work runs.
    /// </summary>
    private int activityID;
    private int hintNum;
    /// <summary>
    /// -1 means no tier is selected. Assigning through selectedID also refreshes the reward button;
    /// writing _selectedID directly does not.
    /// </summary>
    private int _selectedID = -1;
    private int selectedID
    {
        get
        {
            return _selectedID;
        }
        set
        {
            _selectedID = value;
            UpdateRewardBtn();
        }
    }
    /// <summary>
    /// Caps how many tiers are shown and described when the activity data holds more entries; for
    /// example, 8 entries yield 6 tiers.
    /// </summary>
    private const int MAX_REWARD_NUM = 6;

    /// <summary>
    /// Holds one accumulated description per tier index. GetItemDesc appends to an existing entry
    /// or adds a missing one.
    /// </summary>
    List<string> itemsDesc = new List<string>();
    // Use this for initialization
    void Start()
    {
        Scheduler.Call(() =>
        {
            InitImage();
            InitLabels();
            UpdateItems();

            Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "op_activity" },
            new Task(delegate(object para, object[] list)
            {
                // Updates run only while the panel is active in the hierarchy.
                if (gameObject.activeInHierarchy)
                {
                    UpdateHint();
                    UpdateItems();
                    UpdateRewardBtn();
                }
            }));

            Logic.MsgM.RegisterDoneHook("msg_op_activity_time", gameObject.GetInstanceID().ToString(),
                delegate(string cmd, Logic.LPC.LPCValue para)
                {
                    if (gameObject.activeInHierarchy)
                    {
                        UpdateTime();
                        // Once the activity is over, the highlighted item is unselected and
                        // selectedItem is cleared, but selectedID keeps its value.
                        if (!Logic.ActivityM.InOpActivity(activityID))
                        {
                            if (selectedItem != null)
                            {
                                selectedItem.SetSelected(false);
                                selectedItem = null;
                            }
                        }
                    }

                });
        });
    }

    void OnDestroy()
    {
        // Cleanup is deferred through Scheduler like setup. The trigger field is removed only
        // while still in game, but the message hook is removed in both cases.
        Scheduler.Call(() =>
        {
            if (Logic.ME.isInGame)
            {
                Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
            Logic.MsgM.RemoveDoneHook("msg_op_activity_time", gameObject.GetInstanceID().ToString());
        });
    }

    public void SetData(int activityID)
    {
        this.activityID = activityID;
    }

    Logic.LPC.LPCArray GetData()
    {
        return Logic.ActivityM.GetData(activityID);
    }

    Logic.LPC.LPCValue GetRate()
    {
        return Logic.ActivityM.GetRate(activityID);
    }
    void InitLabels()
    {
        // Each activity's panel entry is an array. Index 1 holds the title, index 2 the
        // description, and index 3 the image URL that LoadImage reads.
        title.text = Logic.ActivityM.OpActivitysPanel.AsMapping[activityID].AsArray[1].AsString;
        label1.text = Logic.ActivityM.OpActivitysPanel.AsMapping[activityID].AsArray[2].AsString;
        // UpdateTime runs at once and then every 0.1 seconds for the life of the component.
        InvokeRepeating("UpdateTime", 0, 0.1f);
    }

    void UpdateTime()
    {
        // The end time is element 1 of the activity's time entry. For example, with 1 day 2 h 3
        // min 4 s left, the first branch prints 26, 03, 04, because TotalHours folds the days into
        // the hour figure.
        System.TimeSpan timeLeft = Logic.GameUtil.GetTimeSpan(Logic.ActivityM.OpActivitysTime.AsMapping[activityID].AsArray[1].AsInt);
        if (timeLeft.Days >= 1)
        {
            label3.text = string.Format("[ffc75a]" + L.OpActivityPanel_91, (int)timeLeft.TotalHours, timeLeft.Minutes.ToString("D2"), timeLeft.Seconds.ToString("D2"));
        }
        else if (timeLeft.Hours >= 1)
        {
            // Under one day, the Hours component is zero-padded; for example, 0 h 5 min 7 s prints
            // 00, 05, 07.
            label3.text = string.Format("[ffc75a]" + L.OpActivityPanel_91, timeLeft.Hours.ToString("D2"), timeLeft.Minutes.ToString("D2"), timeLeft.Seconds.ToString("D2"));
        }
        else if (timeLeft.Seconds >= 0)
        {
            label3.text = string.Format("[ffc75a]" + L.OpActivityPanel_91, timeLeft.Hours.ToString("D2"), timeLeft.Minutes.ToString("D2"), timeLeft.Seconds.ToString("D2"));
        }
        else
        {
            // A span whose Seconds component has dropped below zero shows the ended text instead
            // of a countdown.
            label3.text = L.OpActivityPanel_92;
        }
    }

    IEnumerator LoadImage()
    {
        WWW loader = new WWW(Logic.ActivityM.OpActivitysPanel.AsMapping[activityID].AsArray[3].AsString);
        // Yields one frame at a time until the download finishes.
        while (loader != null && !loader.isDone)
        {
            yield return null;
        }
        // image is checked again after the multi-frame wait. A failed or empty download falls back
        // to the base image setup.
        if (image != null)
        {
            if (string.IsNullOrEmpty(loader.error) && loader.texture != null)
            {
                image.mainTexture = loader.texture;
            }
            else
            {
                base.InitImage();
            }
        }
    }

    void UpdateItems()
    {
        // The bound is recomputed from GetData on each pass and capped at MAX_REWARD_NUM.
        for (int i = 0; i < Mathf.Min(MAX_REWARD_NUM, GetData().Count); ++i)
        {
            if (UpdateItem(i))
            {
                EffectHintTool.Get(items[i].gameObject).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", items[i].transform, new Vector3(0.5f, 0.5f, 0.5f));
            }
            else
            {
                // DetachEffect is called only when the item already carries an EffectHintTool.
                // Highlighted items skip SetCompleted in this pass.
                if (items[i].gameObject.GetComponent<EffectHintTool>() != null)
                {
                    EffectHintTool.Get(items[i].gameObject).DetachEffect();
                }
                items[i].SetCompleted(IsBonusItem(i));
            }
        }
    }

    /// <summary>
    /// Returns ActivityM's status flag for the tier. This panel treats that flag as claimable: it
    /// highlights the tier and enables the reward button. When nothing is selected, the index
    /// passed in is -1.
    /// </summary>
    bool UpdateItem(int itemIndex)
    {
        return Logic.ActivityM.GetItemStatus(activityID, itemIndex);
    }

    bool IsBonusItem(int itemIndex)
    {
        return Logic.ActivityM.IsBonusItem(activityID, itemIndex);
    }

    void GetItemDesc()
    {
        for (int i = 0; i < Mathf.Min(MAX_REWARD_NUM, GetData().Count); ++i)
        {
            Logic.LPC.LPCValue cond = GetData()[i].AsMapping["cond"];
            // A tier with no conditions gets an empty entry, which keeps later tiers aligned with
            // their index.
            if (cond == null || !cond.IsArray || cond.AsArray.Count <= 0)
            {
                // A reward with no conditions keeps an empty description, so later rewards stay
                // aligned with their index in itemsDesc.
                if (itemsDesc.Count <= i)
                {
                    itemsDesc.Add(string.Empty);
                }
                continue;
            }
            Logic.LPC.LPCArray progresses = LPCValueFactory.CreateArray().AsArray;
            // Progress for tier i comes from the rate's progress array. A missing, short or
            // non-array entry gives an empty list, so each of the tier's conditions shows progress
            // 0.
            if (GetRate().AsMapping["progress"] == null ||
                    !GetRate().AsMapping["progress"].IsArray ||
                    GetRate().AsMapping["progress"].AsArray.Count <= i ||
                    GetRate().AsMapping["progress"].AsArray[i] == null ||
                    !GetRate().AsMapping["progress"].AsArray[i].IsArray)
            {
                progresses = LPCValueFactory.CreateArray().AsArray;
            }
            else
            {
                progresses = GetRate().AsMapping["progress"].AsArray[i].AsArray;
            }

            for (int j = 0; j < cond.AsArray.Count; ++j)
            {
                // A missing or wrongly typed field falls back to an empty string or 0 instead of
                // throwing.
                string type = cond.AsArray[j].AsMapping["type"] != null && cond.AsArray[j].AsMapping["type"].IsString ? cond.AsArray[j].AsMapping["type"].AsString : string.Empty;
                type = type.Trim();
                string p2 = cond.AsArray[j].AsMapping["p2"] != null && cond.AsArray[j].AsMapping["p2"].IsString ? cond.AsArray[j].AsMapping["p2"].AsString : string.Empty;
                int p1 = cond.AsArray[j].AsMapping["p1"] != null && cond.AsArray[j].AsMapping["p1"].IsInt ? cond.AsArray[j].AsMapping["p1"].AsInt : 0;
                string cp1 = p1 + "";
                int progress = 0;
                // Progress values match conditions by position j.
                if (j < progresses.Count)
                {
                    progress = progresses[j].AsInt;
                }
                string result = progress + "";
                string instanceName = string.Empty;

                // For chapter conditions, the progress is appended to the type to form the lookup
                // key; for example, progress 1 turns mainline_cp into mainline_cp1. The chapter's
                // display name, or raw p2, goes into the fourth format slot, and p1 and the
                // progress are blanked.
                if (type == "mainline_cp")
                {
                    if (!string.IsNullOrEmpty(Logic.InstanceM.GetChapterCnName(p2)))
                    {
                        instanceName = Logic.InstanceM.GetChapterCnName(p2);
                    }
                    else
                    {
                        instanceName = p2;
                    }
                    type += result; 
                    cp1 = string.Empty;
                    result = string.Empty;
                }
                else if (type == "money" && !string.IsNullOrEmpty(p2) && Logic.ActivityM.money2Source.ContainsKey(p2))
                {
                    // money and gem sources that ActivityM knows are rewritten as a prefix label
                    // followed by the mapped source text.
                    p2 = L.OpActivityPanel_93 + Logic.ActivityM.money2Source[p2];
                }
                else if (type == "gem" && !string.IsNullOrEmpty(p2) && Logic.ActivityM.gem2Source.ContainsKey(p2))
                {
                    p2 = L.OpActivityPanel_93 + Logic.ActivityM.gem2Source[p2];
                }
                else if (type == "relation_level")
                {
                    // relation_level with p1 equal to 1 uses the key relation_level1; any other p1
                    // keeps the plain key.
                    if (p1 == 1)
                    {
                        type += cp1;
                    }
                }
                // A condition type without a template adds nothing. Templates receive progress,
                // p1, p2 and the instance name as {0} to {3}. The first matching line starts the
                // tier's entry, and later lines are appended after a newline.
                if (Logic.ActivityM.type2Desc.ContainsKey(type))
                {
                    if (itemsDesc.Count > i)
                    {
                        itemsDesc[i] += "\n[d9d9d9]" + string.Format(Logic.ActivityM.type2Desc[type].ToString(), result, cp1, p2, instanceName);
                    }
                    else
                    {
                        itemsDesc.Add("[d9d9d9]" + string.Format(Logic.ActivityM.type2Desc[type].ToString(), result, cp1, p2, instanceName));
                    }
                }
            }
            if (GetData()[i].AsMapping["bonus"] != null && GetData()[i].AsMapping["bonus"].IsMapping)
            {
                // Each bonus key that has a reward template adds a highlighted line, with the
                // bonus amount as {0}.
                foreach (string moduleType in GetData()[i].AsMapping["bonus"].AsMapping.Keys)
                {
                    if (Logic.ActivityM.type2Reward.ContainsKey(moduleType))
                    {
                        if (itemsDesc.Count > i)
                        {
                            itemsDesc[i] += "\n[ffc75a]" + string.Format(Logic.ActivityM.type2Reward[moduleType].ToString(), GetData()[i].AsMapping["bonus"].AsMapping[moduleType].AsInt);
                        }
                        else
                        {
                            itemsDesc.Add("[ffc75a]" + string.Format(Logic.ActivityM.type2Reward[moduleType].ToString(), GetData()[i].AsMapping["bonus"].AsMapping[moduleType].AsInt));
                        }
                    }
                }
            }
        }
    }

    protected override void InitImage()
    {
        if (image != null)
        {
            Coroutine.DispatchService(LoadImage(), gameObject, null, string.Empty);
        }
    }

    protected override void UpdateRewardBtn()
    {
        // Uses the stored index directly, so -1 reaches the status lookup when nothing is
        // selected.
        EnableRewardBtn(UpdateItem(_selectedID));
    }

    protected override void GetReward()
    {
        // Fetching needs a selected tier and a running activity; otherwise an alert is shown
        // instead.
        if (_selectedID >= 0 && Logic.ActivityM.InOpActivity(activityID))
        {
            Logic.Operation.CmdOpActivityFetchBonus.Go(activityID, _selectedID);
        }
        else
        {
            App.alart.Show(L.OpActivityPanel_94);
        }
    }

    public override void UpdateHint()
    {
        UpdateMenuHint(Logic.ActivityM.GetOpActivityMenuHintNum(activityID));
    }

    protected override Logic.LPC.LPCValue GetRewardData()
    {
        GetItemDesc();

        LPCValue ret = Logic.LPC.LPCValueFactory.CreateArray();
        LPCValue item = Logic.LPC.LPCValueFactory.CreateMapping();

        for (int i = 0; i < Mathf.Min(MAX_REWARD_NUM, GetData().Count); ++i)
        {
            // Each tier's text is its desc field, a newline, then the condition and bonus lines
            // gathered in itemsDesc[i].
            string desc = "[ffc75a]" + (GetData()[i].AsMapping["desc"] != null && GetData()[i].AsMapping["desc"].IsString ? GetData()[i].AsMapping["desc"].AsString : string.Empty);
            desc += "\n";
            desc += itemsDesc[i];
            string prefixs = GetData()[i].AsMapping["icon"] != null && GetData()[i].AsMapping["icon"].IsString ? GetData()[i].AsMapping["icon"].AsString : string.Empty;
            // Icons named itemicon_ followed by an id keep only the part after the 9-character
            // prefix; for example, itemicon_1203 becomes 1203. Any other icon becomes 0.
            if (prefixs.StartsWith("itemicon_"))
            {
                prefixs = prefixs.Substring(9);
            }
            else
            {
                prefixs = "0";
            }
            item = Logic.LPC.LPCValueFactory.CreateMapping();
            item.AsMapping.Add("desc", Logic.LPC.LPCValueFactory.Create(desc));
            item.AsMapping.Add("icon", Logic.LPC.LPCValueFactory.Create(prefixs));
            ret.AsArray.Add(item);
        }
        return ret;
    }
    protected override void ItemSelected(ActivityItem item)
    {
        base.ItemSelected(item);
        // The base selection runs first. Outside the activity period, the stored index keeps its
        // previous value and the button is not refreshed.
        if( !Logic.ActivityM.InOpActivity(activityID) )
        {
            return;
        }
        if (item == null)
        {
            selectedID = -1;
        }
        else
        {
            // IndexOf gives -1 for an item missing from items, which matches the no-selection
            // value.
            selectedID = items.IndexOf(item);
        }
    }

    public override void Init()
    {
        // The menu hint is visible only while the activity is running.
        menuHint.gameObject.SetActive(Logic.ActivityM.InOpActivity(activityID));
    }
}
