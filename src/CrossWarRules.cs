/*
 * Drives a cross-server war rules screen. Awake builds an info panel with return, jigsaw and
 * reward buttons, works out the player's war status to pick the instruction labels, and asks the
 * server for bonus info. Three done hooks store the reward and bet-bonus replies. InitReward turns
 * them into a script formula call whose array result becomes a grid of selectable items; the first
 * item is selected and its description shown in the panel. Update refreshes the war time label
 * every frame, and OnDestroy removes the hooks keyed by this object's instance id.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

public class CrossWarRules : MonoBehaviour
{
 
    public UILabel warTime;
    public UILabel label1;
    public UILabel label2;

    public UIGrid grid;
    public GameObject itemPrefab;
    public List<ActivityItem> items = new List<ActivityItem>();

    public Texture returnBtn;
    public Texture rewardBtn;
    public Texture jigsawBtn;
    public Texture iconCrossChip;
    public Texture iconMoney;
    private GameObject rewardBtnOb;

    /// <summary>
    /// Created inside the scheduled callback in Awake; ItemSelected and ShowDesc both write to it,
    /// so they depend on that callback having run first.
    /// </summary>
    private ScrollInfoPanel infoPanel;
    private ActivityItem selectedItem;
    /// <summary>
    /// reward holds the MSG_CROSS_BONUS_INFO payload and bonus holds the bet_bonus entry of
    /// MSG_CROSS_BET_BONUS. Both stay null until their message arrives, and InitReward reads both
    /// whichever one triggered it.
    /// </summary>
    private Logic.LPC.LPCValue reward;
    private Logic.LPC.LPCValue bonus;
    /// <summary>
    /// Set once by GetPlayerWarStatus and read by GetInstructions to pick the title and body label
    /// texts.
    /// </summary>
    private WarStatus warStatus;

    private enum WarStatus
    {
        Group = 0, //小组赛
        GroupReward = 1, //小组赛
        Finals = 2, //决赛
        FinalsReward = 3 //决赛
    }  

    void Awake()
    {
        // The hooks are registered in this callback, but CmdCrossGetBonusInfo at the end of Awake
        // is sent outside it, so handling its reply relies on this callback having run by the time
        // MSG_CROSS_BONUS_INFO is processed.
        Scheduler.Call(() =>
        {
            GetPlayerWarStatus();

            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject panel = GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));
            infoPanel = panel.GetComponent<ScrollInfoPanel>();

            infoPanel.AddButton(returnBtn, (int index) =>
            {
                WorldMapControl.Show();
            });
            infoPanel.AddButton(jigsawBtn, (int index) =>
            {
                JigsawActivityDialog.Show(JigsawActivityType.CrossWar);
            });
            // The reward button's object is kept so InitBtn can show or hide it; a click sends the
            // fetch command and hides the button straight away.
            rewardBtnOb = infoPanel.AddButton(rewardBtn, (int index) =>
            {
                Logic.Operation.CmdCrossFetchBonus.Go();
                InitBtn(false);
            });
            infoPanel.AddAttribInfo("cross_chip", iconCrossChip);
            infoPanel.AddAttribInfo("money", iconMoney);
    
            InitLabel();
            // The reward button starts hidden until a reply says there is something to claim.
            InitBtn(false);
            
            Logic.MsgM.RegisterDoneHook("MSG_CROSS_BONUS_INFO", gameObject.GetInstanceID().ToString(),
                (string cmd, Logic.LPC.LPCValue para) =>
                {
                    reward = para;
                    InitReward();
                    // Shown only when the payload is a mapping with a stage other than "none"; for
                    // example stage "final" shows it, and a missing stage hides it.
                    InitBtn(para != null && para.IsMapping &&
                            para.AsMapping["stage"] != null &&
                            para.AsMapping["stage"].AsString != "none");
                });

            Logic.MsgM.RegisterDoneHook("MSG_CROSS_BET_BONUS", gameObject.GetInstanceID().ToString(),
                (string cmd, Logic.LPC.LPCValue para) =>
                {
                    // A bet-bonus reply always rebuilds the list and shows the reward button; the
                    // stored value is later passed to CALC_CROSSWAR_REWARD or
                    // CALC_CROSS_BET_BONUS.
                    bonus = para.AsMapping["bet_bonus"];
                    InitReward();
                    InitBtn(true);
                });

            Logic.MsgM.RegisterDoneHook("MSG_CROSS_STAGE_TYPE", gameObject.GetInstanceID().ToString(),
                (string cmd, Logic.LPC.LPCValue para) =>
                {
                    // Only the label texts are refreshed here; warStatus is not recomputed, so
                    // they still come from the status worked out in Awake.
                    InitLabel();
                });
        });

        Logic.Operation.CmdCrossGetBonusInfo.Go();
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            // Removal uses the same instance-id key as registration, so only this screen's hooks
            // are dropped.
            Logic.MsgM.RemoveDoneHook("MSG_CROSS_BONUS_INFO", gameObject.GetInstanceID().ToString());
            Logic.MsgM.RemoveDoneHook("MSG_CROSS_STAGE_TYPE", gameObject.GetInstanceID().ToString());
            Logic.MsgM.RemoveDoneHook("MSG_CROSS_BET_BONUS", gameObject.GetInstanceID().ToString());
        });
    }

    /// <summary>
    /// The player counts as a winner when data exists for their rid in their dist; with no dist the
    /// status is Group or Finals. For example, a final match with data found gives FinalsReward.
    /// </summary>
    private void GetPlayerWarStatus()
    {
        string dist = Logic.CrossWarM.GetMyDist();
        Logic.LPC.LPCValue playerData = null;
        if (!string.IsNullOrEmpty(dist))
        {
            playerData = Logic.CrossWarM.GetPlayerData(dist, Logic.ME.GetRid());
        }
        bool win = playerData != null;
        if (Logic.CrossWarM.IsFinalMatch())
        {
            warStatus = win ? WarStatus.FinalsReward : WarStatus.Finals;
        }
        else
        {
            warStatus = win ? WarStatus.GroupReward : WarStatus.Group;
        }
    }

    private void InitLabel()
    {
        if (label1 != null)
        {
            label1.text = GetInstructions(true);
        }
        if (label2 != null)
        {
            label2.text = GetInstructions(false);
        }
    }

    /// <summary>
    /// Does nothing before Awake has created the button; each time it is shown, the effect is
    /// attached at a fixed offset.
    /// </summary>
    private void InitBtn( bool isShow )
    {
        if (rewardBtnOb == null)
        {
            return;
        }
        rewardBtnOb.SetActive(isShow);
        if (isShow)
        {
            EffectHintTool.Get(rewardBtnOb).AttachEffect( "EffectPrefabs/ef_ui_008_1", rewardBtnOb.transform,
                                                    new Vector3(-162.5f, 49.5f,0f));      
        }
    }
    
    private void InitReward()
    {
        // Previous entries are hidden and destroyed before the list is rebuilt, so repeated
        // replies don't stack items in the grid.
        foreach (var item in items)
        {
            if(item != null)
            {
                item.gameObject.SetActive(false);
                UnityEngine.Object.DestroyObject(item);
            }
        }
        items.Clear();
        LPCValue list = null;
        bool finalsMatch = CrossWarM.IsFinalMatch();
        bool highGroup = false;
        
        // With a reward mapping whose stage is set (say "group", rank 3, win_count 5),
        // CALC_CROSSWAR_REWARD gets false, highGroup, 3, 5 and bonus. A stage of "none", a missing
        // stage, or no reward at all falls back to CALC_CROSS_BET_BONUS when bonus exists,
        // otherwise to CALC_CROSSWAR_DESC.
        if (reward != null && reward.IsMapping)
        {
            // The reply's type is compared with a localized string; without a type the group level
            // comes from CrossWarM.
            if (reward.AsMapping["type"] != null)  
            {
                highGroup = reward.AsMapping["type"].AsString == (L.CrossWarRules_9);
            }
            else
            {
                highGroup = CrossWarM.IsHighGroup();
            }
            if ( reward.AsMapping["stage"] != null && reward.AsMapping["stage"].AsString != "none")
            {
                // The reply's stage overrides IsFinalMatch, and only "final" counts as the finals.
                finalsMatch = reward.AsMapping["stage"].AsString == "final";
                int rank = 0; int winCount = 0;
                if (reward.AsMapping["rank"] != null)
                {
                    rank = reward.AsMapping["rank"].AsInt;
                }
                if (reward.AsMapping["win_count"] != null)
                {
                    winCount = reward.AsMapping["win_count"].AsInt;
                }
                list = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_CROSSWAR_REWARD", new object[] { finalsMatch, highGroup, rank, winCount, bonus });
            }
            else if (bonus != null)
            {
                list = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_CROSS_BET_BONUS", new object[] { bonus });
            }
            else
            {
                list = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_CROSSWAR_DESC", new object[] { finalsMatch, highGroup });
            }
        }
        else if (bonus != null)
        {
            list = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_CROSS_BET_BONUS", new object[] { bonus });
        }
        else
        {
            list = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_CROSSWAR_DESC", new object[] { finalsMatch, highGroup });
        }

        // A null or non-array result leaves the grid empty and the panel text unchanged.
        if (list == null || !list.IsArray)
        {
            return;
        }
        
        for (int i = 0; i < list.AsArray.Count; i++)
        {
            LPCValue cur = list.AsArray[i];
            GameObject ob = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
            ob.SetActive(true);

            ActivityItem item = ob.GetComponent<ActivityItem>();
            item.SetItem(cur);
            // Each item reports clicks back to ItemSelected, which keeps exactly one item
            // highlighted.
            item.itemSelected += ItemSelected;
            items.Add(item);
        }
        grid.Reposition();
        // The first item is selected automatically; an empty list clears the panel text instead.
        ItemSelected(items.Count > 0 ? items[0] : null);
    }
    
    void Update()
    {
        Scheduler.Call(() =>
        {
            UpdateTime();
        });
    }

    /// <summary>
    /// Falls back in order: cross war time, then planes war time, then a localized default, each
    /// prefixed with the same color tag.
    /// </summary>
    private void UpdateTime()
    {
        if (warTime != null)
        {
            string crossWarTime = CrossWar.GetTimeDesc();
            if (string.IsNullOrEmpty(crossWarTime))
            {
                string planesWarTime = PlanesWar.GetTimeDesc();
                if (string.IsNullOrEmpty(planesWarTime))
                {
                    warTime.text = "[ffc75a]" + L.CrossWarRules_1;
                }
                else
                {
                    warTime.text = "[ffc75a]" + planesWarTime;
                }
            }
            else
            {
                warTime.text = "[ffc75a]" + crossWarTime.Trim();
            }
        }
    }

    /// <summary>
    /// Pads to two digits: 7 gives "07" and 12 gives "12".
    /// </summary>
    private string WithZero(int num)
    {
        if (num > 9)
        {
            return num.ToString();
        }
        return string.Format("0{0}", num);
    }

    private void ItemSelected(ActivityItem item)
    {
        // The previous item is unhighlighted before the new one is highlighted.
        if (selectedItem != null)
        {
            selectedItem.SetSelected(false);
        }
        selectedItem = item;
        if (item != null)
        {
            selectedItem.SetSelected(true);
            ShowDesc(item.data);
        }
        else
        {
            infoPanel.UpdateText(string.Empty);
        }
    }

    private string GetInstructions(bool isTitle)
    {
        string res = string.Empty;
        switch (warStatus)
        {
            case WarStatus.Group:
                res = isTitle ? L.CrossWarRules_2 : L.CrossWarRules_3;
                break;
            case WarStatus.GroupReward:
                res = isTitle ? L.CrossWarRules_4 : L.CrossWarRules_5;
                break;
            case WarStatus.Finals:
                res = isTitle ? L.CrossWarRules_6 : L.CrossWarRules_7;
                break;
            case WarStatus.FinalsReward:
                // The final reward status has a title but an empty body text.
                res = isTitle ? L.CrossWarRules_8 : string.Empty;
                break;
        }
        return res;
    }

    protected void ShowDesc(Logic.LPC.LPCValue data)
    {
        // Expects the item data to be a mapping with a "desc" string.
        infoPanel.UpdateText(data.AsMapping["desc"].AsString);
    }
    
    public static void OpenPlanesWarRules()
    {
        // Loads the rules prefab and returns early if a child named CrossWarRules already exists
        // under the object found by name; otherwise it instantiates the prefab under
        // FullScreenHardPoint.
        FullScreenUICtr.Open("prefabs/CrossWar/CrossWarRules", (GameObject prefab) =>
        {
            GameObject fullScreenUI = GameObject.Find("新界面");
            if (U3DUtil.FindChild(fullScreenUI, "CrossWarRules") != null)
            {
                return;
            }
            fullScreenUI = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefab, fullScreenUI.transform);
        });
    }
    
}
