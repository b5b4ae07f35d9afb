/*
 * Runs the duel tower screen. Awake adds a background and a scrolling info panel with a return
 * button and a reward button, wires the join button, and fills the title labels and the reward
 * list. Two message hooks, keyed by this object's instance ID, rebuild the rewards and titles when
 * the server reports bonus info or duel time, and OnDestroy removes them. Update calls ShowTime
 * every frame, which redraws a countdown while the duel is closed and no bonus is pending. Picking
 * a reward item shows its "desc" text in the info panel.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class DuelTower : MonoBehaviour {
    public UILabel title1;
    public UILabel title2;
    public GameObject joinBtn;
    public Texture returnBtn;
    public Texture rewardBtn;
    public UIGrid grid;
    public GameObject itemPrefab;

    private ScrollInfoPanel infoPanel;
    private ActivityItem selectedItem;
    public List<ActivityItem> items = new List<ActivityItem>();

    /// <summary>
    /// Awake sets this to the most recently woken instance.
    /// </summary>
    public static DuelTower singleton;

    private void Awake() {
        singleton = this;
        GameObject bgPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(bgPrefab, transform.FindChild("Panel"));

        GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject go = GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));
        infoPanel = go.GetComponent<ScrollInfoPanel>();
        // InitReward refers to the reward button as index 1, so keep that in step if buttons are
        // added or reordered.
        infoPanel.AddButton(returnBtn, delegate(int index) {
            // While the user has the DUEL status, return sends a quit command instead of closing
            // the screen.
            if (Logic.ME.user.status.CheckStatus("DUEL")) {
                Logic.Operation.CmdDuelQuit.Go();
            } else {
                DestroyObject(gameObject);
            }
        });

        infoPanel.AddButton(rewardBtn, delegate(int index) {
            Logic.Operation.CmdDuelFetchBonus.Go();
        });
        
        // Needs infoPanel, so it must run after the panel is created above.
        InitReward();
        MsgM.RegisterDoneHook("msg_duel_bonus_info", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) {
            InitReward();
        });

        InitLabel();
        MsgM.RegisterDoneHook("msg_duel_time", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) {
            InitLabel();
        });

        joinBtn.GetComponent<CButton>().ClickHandler += delegate(GameObject sender) {
            // Inside an instance or task instance a teleport command goes out first. The enter
            // command is sent in every case.
            if (InstanceM.IsInInstance() || TaskInstanceM.IsInTaskInstance()) {
                Logic.Operation.CmdInstanceTeleport.Go();
            }
            Logic.Operation.CmdDuelEnter.Go();
        };

        // This reset comes after the first InitReward and InitLabel calls, so those first builds
        // used whatever bonusStep held before.
        DuelM.bonusStep = 0;

        U3DUtil.FindChildDeep(gameObject, "TopLeft/Label").GetComponent<UILabel>().text = L.DuelTower_13;
        U3DUtil.FindChildDeep(gameObject, "TopRight/Button/Label").GetComponent<UILabel>().text = L.DuelTower_14;
    }
    private void Update() {
        ShowTime();
    }

    private void OnDestroy() {
        Logic.MsgM.RemoveDoneHook("msg_duel_bonus_info", this.gameObject.GetInstanceID().ToString());
        Logic.MsgM.RemoveDoneHook("msg_duel_time", this.gameObject.GetInstanceID().ToString());
    }

    /// <summary>
    /// If the duel is open, the join button is enabled. If it is closed with a pending bonus, the
    /// bonus titles show. If it is closed with no bonus, the countdown shows. Join is grayed in
    /// both closed cases.
    /// </summary>
    private void InitLabel() {
        if (DuelM.IsDuelOpen()) {
            title1.text = "[ffc75a]" + L.DuelTower_7;
            title2.text = "[df624d]" + L.DuelTower_8;
            GrayCtr.StopGray(joinBtn);
        } else {
            if (DuelM.bonusStep > 0) {
                title1.text = "[ffc75a]" + L.DuelTower_9;
                title2.text = "[df624d]" + L.DuelTower_10;
            } else {
                title1.text = "[ffc75a]" + L.DuelTower_11;
                title2.text = string.Empty;
                ShowTime();
            }
            GrayCtr.StartGray(joinBtn);
        }
    }

    private void ShowTime() {
        // Writes only while the start time is still ahead. Example: 1 day 2 h 5 min 9 s gives
        // TotalHours 26, so "26", "05", "09", with hours past 24 not wrapped.
        if (!DuelM.IsDuelOpen() && DuelM.bonusStep == 0 && DuelM.startTime > Communicate.ServerTime) {
            System.TimeSpan span = GameUtil.GetTimeSpan(DuelM.startTime);
            title2.text = "[df624d]" + string.Format(L.DuelTower_12, 
                ((int)span.TotalHours).ToString("D2"), span.Minutes.ToString("D2"), span.Seconds.ToString("D2"));
        }
    }

    private void InitReward() {
        // Each old item is hidden and its component destroyed before the list is emptied.
        foreach(ActivityItem item in items) {
            if (item != null) {
                item.gameObject.SetActive(false);
                DestroyObject(item);
            }
        }
        items.Clear();

        LPCValue rewards;
        // With no bonus step, the reward button is disabled and its effect removed. Otherwise it
        // is enabled with a highlight effect, and a different formula supplies the list.
        if (DuelM.bonusStep == 0) {
            infoPanel.EnableButton(1, false, true);
            EffectHintTool.Get(infoPanel.GetButton(1)).DetachEffect();
            rewards = ScriptM.Formula<LPCValue>("CALC_DUEL_TOWER_1");
        } else {
            infoPanel.EnableButton(1, true, false);
            EffectHintTool.Get(infoPanel.GetButton(1)).AttachEffect("EffectPrefabs/ef_ui_008_1",
                infoPanel.GetButton(1).transform, new Vector3(-162.5f, 49.5f, 0));
            rewards = ScriptM.Formula<LPCValue>("CALC_DUEL_TOWER");
        }
        for (int i = 0; i < rewards.AsArray.Count; ++i) {
            LPCValue data = rewards.AsArray[i];
            GameObject go = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
            go.SetActive(true);
            ActivityItem item = go.GetComponent<ActivityItem>();
            item.SetItem(data);
            item.itemSelected += new ActivityItem.ItemSelected(ItemSelected);
            items.Add(item);
        }
        grid.Reposition();
        // With an empty list this passes null, which clears the panel text.
        ItemSelected(items.Count > 0 ? items[0] : null);
    }

    private void ItemSelected(ActivityItem item) {
        // The previous item is deselected first so only one item stays highlighted.
        if (selectedItem != null) {
            selectedItem.SetSelected(false);
        }
        selectedItem = item;
        if (item != null) {
            selectedItem.SetSelected(true);
            ShowDesc(item.data);
        } else {
            infoPanel.UpdateText(string.Empty);
        }
    }

    protected void ShowDesc(LPCValue data) {
        // Expects data to be a mapping holding a "desc" string.
        infoPanel.UpdateText(data.AsMapping["desc"].AsString);
    }
}
