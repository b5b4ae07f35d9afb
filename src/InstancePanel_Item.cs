/*
 * Drives one round tile of an instance selection panel, finding its round in the panel's shared
 * data and deciding which flag, star tag, icon and greyed mask to show. Selecting a tile fills the
 * panel's info area with an enter button, an optional mop-up (sweep) button and a bonus button,
 * and writes a clue line and description text. The enter, mop-up and bonus handlers check vigor,
 * currency, elite fight counts, baggage space and any INSTANCE_TELEPORT status condition, and may
 * ask for confirmation before sending their commands. State is shared through the
 * InstancePanel2.instance singleton, ME.user attributes and dbase trigger fields registered under
 * keys built from this GameObject's instance ID. Init must run before Select is set, because every
 * handler reads data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using System.Linq;
using Logic.LPC;
using static Logic.Operation;

public class InstancePanel_Item : MonoBehaviour
{
    public UITexture background;
    public UITexture icon;
    public UILabel level;
    public UILabel instanceName;
    public GameObject instanceNameMask;
    public UISlicedSprite mask;
    public UITexture tagTexture;
    public UISprite flag;

    /// <summary>
    /// The round this tile shows, set by Init from InstancePanel2.instance.data.rounds; every later
    /// handler dereferences it.
    /// </summary>
    public InstanceMapRound data;
    private GameObject bonusBtn;
    private GameObject enterBtn;
    /// <summary>
    /// Tick stamp used to throttle entering and mopping up; a call is ignored until 5000 ticks have
    /// passed since the stored value.
    /// </summary>
    public int isDoing = 0;
    /// <summary>
    /// Tick stamp of the last bonus claim, throttling OnBonus the same way; the ins_bonus trigger
    /// resets it to 0.
    /// </summary>
    private int ti;

    private int myVipLv
    {
        get
        {
            return VipM.GetUserVipRankLevel();
        }
    }

    /// <summary>
    /// Read from ME.user on every access, so handlers and dialog callbacks always see the current
    /// count rather than the value from when the tile was selected.
    /// </summary>
    private int fightTimes
    {
        get
        {
            return ME.user.QueryAttrib("elite_fight_times");
        }
    }

    /// <summary>
    /// Recomputed on each read from the VIP level and fight count. Element 0 is compared with the
    /// gem total and element 1 must be above zero for a paid elite entry, so callers treat it as a
    /// two-element array.
    /// </summary>
    private LPCValue remindTimes
    {
        get
        {
            return ScriptM.Formula<LPCValue>("CALC_ENTER_INSTANCE_COST", new object[] { myVipLv, fightTimes });
        }
    }

	/// <summary>
	/// Registers the bonus trigger and the tile's click handler, and resets the labels and mask to
	/// a blank state before Init fills them.
	/// </summary>
	private void Awake()
    {
        Scheduler.Call(() =>
        {
            // The key combines this GameObject's instance ID with a suffix so each tile owns its
            // own trigger; OnDestroy removes the same key, so both strings must stay in step.
            ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString() + "ins_bonus", new string[] { "ins_bonus" },
                new Task((para, list) =>
                {
                    // Clearing ti lets the player claim the next bonus at once after the ins_bonus
                    // field changes, and UpdateRounds refreshes the shared round data before
                    // CanRecvBouns is asked again.
                    ti = 0;
                    InstancePanel2.instance.data.UpdateRounds();
                    if (!data.CanRecvBouns())
                    {
                        EffectHintTool.Get(this.gameObject).DetachEffect();
                    }
                }));
            // Blank labels and a hidden mask keep the tile empty until Init supplies the round's
            // values.
            level.text = string.Empty;
            instanceName.text = string.Empty;
            mask.gameObject.SetActive(false);
            instanceName.lineWidth = 92;
            instanceNameMask.transform.localScale = new Vector3(100, 86, 1);
            background.gameObject.GetComponent<CButton>().ClickHandler += (GameObject sender) =>
            {
                // A tile that can be entered selects its own round; a tile that cannot be entered
                // redirects the click to an enterable round instead.
                if (data.EnterEnable)
                {
                    InstancePanel2.instance.Selected = data.index;
                }
                else
                {
                    // 点击已经通过的关卡,自动找到可以进入的关卡
                    var grid = InstancePanel2.instance.grid;
                    if (grid == null) return;
                    // Scans from the last grid child down and takes the first enterable one, so
                    // the highest enterable position wins; with children 0 to 4 where only 2 and 3
                    // are enterable, round 3 is selected. If none is enterable, nothing changes.
                    for (var i = grid.children.Count - 1; i >= 0; i--)
                    {
                        var item = grid.children[i].GetComponent<InstancePanel_Item>();
                        if (item.data.EnterEnable)
                        {
                            InstancePanel2.instance.Selected = item.data.index;
                            break;
                        }
                    }
                }
            };
        });
    }

    /// <summary>
    /// Removes both trigger keys this tile may have registered, only while ME.isInGame is true; the
    /// activity mop-up key exists only if Select registered it for a festival or weekend round.
    /// </summary>
    private void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "activity_ins_mop_up");
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "ins_bonus");
            }
        });
    }

    /// <summary>
    /// Binds the tile to the round whose index matches and sets up all its visuals; the instance
    /// argument is not read. It ends by setting Select to false, so the tile always starts
    /// unselected.
    /// </summary>
    public void Init(string instance, int index)
    {
        foreach (InstanceMapRound round in InstancePanel2.instance.data.rounds)
        {
            if (round.index == index)
            {
                data = round;
                break;
            }
        }

        // Reached when no round in the shared data carries the given index.
        if (data == null)
            throw (new Exception("不应该走到这里"));

        // Flag priority: a claimable bonus beats the attack flag, which is shown for the last
        // enterable round or the round the player is currently in or teleporting to; otherwise the
        // flag is hidden.
        if (data.CanRecvBouns())
        {
            EnableFlag("奖励图标小");
        }
        else if (data.Cn() != string.Empty && InstanceMapRound.LastCanEnterInstance(data.Cn()))
        {
            EnableFlag("攻击图标小");
        }
        else if (isInTheInstance())
        {
            EnableFlag("攻击图标小");
        }
        else
        {
            DisableFlag();
        }

        level.text = "Lv." + data.Level;
        // The GameObject name becomes the round index so Select and StartMopup can later parse it
        // back with Convert.ToInt32 into InstancePanel2.lastIndex; renaming the object breaks that
        // parse.
        name = index.ToString();
        instanceName.text = "[ffc75a]" + data.Cn();
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

        // 四星宝箱判断
        tagTexture.mainTexture = InstancePanel2.instance.tagList[0];
        // The star tag defaults to tagList[0], and each later check overwrites it, so when several
        // conditions hold the last matching block decides the texture; reordering these blocks
        // changes the result.
        if (data.CheckStatus(L.InstancePanel_Item_5,1) && data.CheckStatus(L.InstancePanel_Item_6, 1) && data.CheckStatus(L.InstancePanel_Item_7, 1))
        {
            tagTexture.mainTexture = InstancePanel2.instance.tagList[0];
        }

        // 两星宝箱判断
        if (data.CheckStatus(L.InstancePanel_Item_8, 1) && !data.CheckStatus(L.InstancePanel_Item_9, 1) && !data.CheckStatus(L.InstancePanel_Item_10, 1))
        {
            tagTexture.mainTexture = InstancePanel2.instance.tagList[1];
        }

        //　三星宝箱判断
        if (data.CheckStatus(L.InstancePanel_Item_11, 1) && data.CheckStatus(L.InstancePanel_Item_12, 1) && !data.CheckStatus(L.InstancePanel_Item_13, 1))
        {
            tagTexture.mainTexture = InstancePanel2.instance.tagList[2];
        }

        //　一星宝箱判断
        if (data.CheckStatus(L.InstancePanel_Item_14, 1) && data.CheckStatus(L.InstancePanel_Item_15, 1) && data.CheckStatus(L.InstancePanel_Item_16, 1))
        {
            tagTexture.mainTexture = InstancePanel2.instance.tagList[3];
        }

        // 没星宝箱判断
        if (data.CheckStatus(L.InstancePanel_Item_17, 1) && !data.CheckStatus(L.InstancePanel_Item_18, 1) && data.CheckStatus(L.InstancePanel_Item_19, 1))
        {
            tagTexture.mainTexture = InstancePanel2.instance.tagList[4];
        }
        
        // A step of -1 marks an ordinary instance round, using PanelIconPath; any other step is an
        // abyss floor, using data.Texture, matching the EnterTower branch in OnFight.
        if (data.step == -1)
        {
            string url = string.Format("Textures/InstanceIcon/{0}", data.PanelIconPath);

            ResourceCtr.DownLoad(url,
                res =>
                {
                    // The download finishes asynchronously, so the tile may already be destroyed;
                    // the null check keeps the callback from touching a dead component.
                    if (background != null)
                        background.mainTexture = res as Texture;
                }, ResourceCtr.PRIORITY.HIGHT, 0);
        }
        else
        {
            ResourceCtr.DownLoad(string.Format("Textures/InstanceIcon/{0}", data.Texture),
                res =>
                {
                    if (background != null)
                        background.mainTexture = res as Texture;
                }, ResourceCtr.PRIORITY.HIGHT, 0);
        }

        // The monster icon loads at normal priority, after the background's high-priority request.
        ResourceCtr.DownLoad("Textures/monsterIcon/monstericon_" + TextureLoader.GetGappIcon(data.Icon),
            res =>
            {
                if (icon != null)
                    icon.mainTexture = res as Texture;
            }, ResourceCtr.PRIORITY.NORMAL, 0);

        // 对过关与未过关的关卡加置灰处理
        if (data.EnterEnable)
        {
            // An enterable round shows no mask; a locked one keeps the dark mask, which the Select
            // setter cannot clear because it returns early for rounds that cannot be entered.
            mask.gameObject.SetActive(false);
        }
        else
        {
            mask.gameObject.SetActive(true);
            mask.spriteName = "黑色遮罩";
        }
        Select = false;
    }

    /// <summary>
    /// Setting false removes the highlight and resets scale. Setting true highlights the tile at
    /// 1.1x scale, broadcasts the selection, writes the clue line, adds close, enter, mop-up and
    /// bonus buttons as the round allows, updates flags and fills the description.
    /// </summary>
    public bool Select
    {
        set
        {
            // Locked rounds ignore selection entirely, so neither the highlight nor the info
            // buttons appear for them.
            if (!data.EnterEnable)
                return;
            if (!value)
            {
                mask.gameObject.SetActive(false);
                transform.localScale = Vector3.one;
            }
            else
            {
                mask.gameObject.SetActive(true);
                mask.spriteName = "关卡选中遮罩";
                transform.localScale = Vector3.one*1.1f;

                // Broadcast before the buttons are added, so anything listening can reset its
                // state before this tile rebuilds the info area.
                UIRoot.Broadcast("InstancePanelItemSelected");

                if (data.step == -1)
                {
                    if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite)
                    {
                        // Three free elite fights are assumed: with fightTimes 1 the clue shows 3
                        // - 1 = 2 remaining; once three are used, VIP 3 or higher shows the paid
                        // count from remindTimes and lower levels show the plain message.
                        if (fightTimes < 3)
                            InstancePanel2.instance.title.ChangeClue(string.Format(L.InstancePanel_Item_43, data.Title, 3 - fightTimes, data.Vigor));
                        else if (myVipLv >= 3 )
                            InstancePanel2.instance.title.ChangeClue(string.Format(L.InstancePanel_Item_44, data.Title, remindTimes.AsArray[1].ToString(), data.Vigor));
                        else
                            InstancePanel2.instance.title.ChangeClue(string.Format(L.InstancePanel_Item_45, data.Title, data.Vigor));
                    }
                    else
                    {
                        InstancePanel2.instance.title.ChangeClue(string.Format(L.InstancePanel_Item_22, data.Title, data.Vigor));
                    }
                }
                else
                {
                    InstancePanel2.instance.title.ChangeClue(data.Title);
                }

                InstancePanel2.instance.AddCloseButton();

                // Elite rounds the player is not already in go through the fight-count rules;
                // every other case starts the fight directly.
                enterBtn = InstancePanel2.instance.info.AddButton(InstancePanel2.instance.btEnter, (index) =>
                {
                    if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite && !isInTheInstance())
                    {
                        if (myVipLv < 3)
                        {
                            if (3 - fightTimes <= 0)
                            {
                                MessageM.ShowMessage(L.InstancePanel_Item_46);
                            }
                            else
                            {
                                StarFight();
                            }
                        }
                        else
                        {
                            if (3 - fightTimes <= 0)
                            {
                                // Paid entry is only offered while the formula's second element is
                                // positive; the gem check happens inside the dialog callback, so
                                // it uses the player's gems at confirmation time.
                                if (remindTimes.AsArray[1].AsInt > 0)
                                {
                                    MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.InstancePanel_Item_47, remindTimes.AsArray[0].AsInt, remindTimes.AsArray[1].AsInt), (GameObject Dialog) =>
                                    {
                                        if (ME.user.QueryGem() < remindTimes.AsArray[0].AsInt)
                                        {
                                            MessageM.ShowMessage(L.InstancePanel_Item_48);
                                        }
                                        else
                                        {
                                            StarFight();
                                        }
                                    });
                                }
                                else
                                {
                                    MessageM.ShowMessage(L.InstancePanel_Item_49);
                                }
                            }
                            else
                            {
                                StarFight();
                            }
                        }
                    }
                    else
                    {
                        StarFight();
                    }
                });
                // Any hint effect still playing on the reused enter button icon is stopped before
                // this tile decides whether to play it.
                var effectHint = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);
                if (effectHint.isPlaying)
                {
                    effectHint.Stop();
                }

                Transform ex = enterBtn.transform.FindChild("icon");
                // For these list-style instance types the enter button pulses when the player is
                // inside or teleporting to this round, in which case the icon also switches to the
                // continue texture, or when this is the last enterable round.
                if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.Normal
                    || InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite
                    || InstancePanel2.instance.instanceType == InstanceM.InstanceType.WILDERNESS || InstancePanel2.instance.instanceType == InstanceM.InstanceType.FestivalActivity
                    || InstancePanel2.instance.instanceType == InstanceM.InstanceType.WEEKEND)
                {
                    if (isInTheInstance())
                    {
                        // Records this tile's index as the panel's last index so the panel can
                        // return to it.
                        InstancePanel2.lastIndex = Convert.ToInt32(name);
                        ex.GetComponent<UITexture>().mainTexture = InstancePanel2.instance.btContinue;
                        BtnEffectHint effect = BtnEffectHint.Get(ex.gameObject);
                        if (!effect.isPlaying)
                        {
                            effect.Play();
                        }
                        EnableFlag("攻击图标小");
                    }
                    else if (data.Cn() != string.Empty && InstanceMapRound.LastCanEnterInstance(data.Cn()))
                    {
                        BtnEffectHint effect = BtnEffectHint.Get(ex.gameObject);
                        if (!effect.isPlaying)
                        {
                            effect.Play();
                        }
                        EnableFlag("攻击图标小");
                    }
                }
                else if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.ABYSS)
                {
                    // In the abyss only the floor equal to AbyssM.MaxStep gets the pulsing enter
                    // icon.
                    if (data.step == AbyssM.MaxStep)
                    {
                        BtnEffectHint effect = BtnEffectHint.Get(ex.gameObject);
                        if (!effect.isPlaying)
                        {
                            effect.Play();
                        }
                    }
                }
                
                // Regular mop-up is offered only when the player is neither standing in this
                // round's instance room nor holding a teleport condition naming it; festival and
                // weekend rounds without regular mop-up fall through to the activity branch.
                if (data.MopupEnable && data != null)
                {
                    //滤掉传送的扫荡按钮
                    string instanceName = string.Empty;
                    LPCValue condition = StatusM.QueryCondition(ME.user, "INSTANCE_TELEPORT");
                    if (condition != null)
                    {
                        instanceName = condition.AsMapping["name"].AsString;
                    }

                    if (InstanceM.GetNameEn(AroundM.dbase.Query("current_room/rno", 0)).ToLower() != data.En.ToLower())
                    {
                        if (string.IsNullOrEmpty(instanceName) || !instanceName.Equals(data.Cn()))
                        {
                            GameObject mopupBtn = InstancePanel2.instance.info.AddButton(InstancePanel2.instance.btMopup, (index) =>
                            {
                                if (data.MopupRemain > 0)
                                {
                                    OnMopupCost();
                                }
                            });

                            if (data.MopupRemain > 0)
                            {
                                // Slot 2 is where the info area's mop-up button cost and enabled
                                // state are kept; the cost array holds a currency name then an
                                // amount, and any currency other than "money" shows the gem icon.
                                InstancePanel2.instance.info.EnableButton(2, true);
                                
                                LPCArray cost = data.MopupCost;
                                if (cost[0].AsString == "money")
                                {
                                    InstancePanel2.instance.info.SetButtonCost(2, cost[1].AsInt, InstancePanel2.instance.iconMoney);
                                }
                                else
                                {
                                    InstancePanel2.instance.info.SetButtonCost(2, cost[1].AsInt, InstancePanel2.instance.iconGem);
                                }
                            }
                            else
                            {
                                InstancePanel2.instance.info.EnableButton(2, false);
                            }

                            //扫荡按钮特殊处理
                            if (mopupBtn != null)
                            {
                                BtnEffectHint effect = BtnEffectHint.Get(mopupBtn.transform.FindChild("icon").gameObject);
                                if (effect.isPlaying)
                                {
                                    effect.Stop();
                                }
                            }
                        }
                    }
                }
                else if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.FestivalActivity || InstancePanel2.instance.instanceType == InstanceM.InstanceType.WEEKEND)
                {
                    // The activity check receives data.index + 1, one above the index used
                    // everywhere else in this class.
                    if (InstanceM.AcMopUpEnable(data.index + 1, InstancePanel2.instance.instanceName, InstancePanel2.instance.instanceType))
                    {
                        var actityMopupBtn = InstancePanel2.instance.info.AddButton(InstancePanel2.instance.btMopup, (index) =>
                        {
                            if (InstanceM.TodayAcMopUpTimes() > 0)
                            {
                                OnMopupCost(true);
                            }
                        });
                        UpdatanMopupCost();

                        // Refreshes the activity mop-up cost whenever activity_ins_mop_up changes;
                        // OnDestroy removes this key, but selecting again re-registers it under
                        // the same key.
                        ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString() + "activity_ins_mop_up", new string[] { "activity_ins_mop_up" },
                            new Task((para, list) =>
                            {
                                UpdatanMopupCost();
                            }));

                        //扫荡按钮特殊处理
                        if (actityMopupBtn != null)
                        {
                            BtnEffectHint effect = BtnEffectHint.Get(actityMopupBtn.transform.FindChild("icon").gameObject);
                            if (effect.isPlaying)
                            {
                                effect.Stop();
                            }
                        }
                    }
                }

                if (data.CanRecvBouns())
                {
                    // Picks the bonus button for the number of claimable bonuses, capped at the
                    // list size: with 5 claimable and 3 buttons, btBonusList[2] is used.
                    var round = data.CanRecvBonusNum();
                    if (round > InstancePanel2.instance.btBonusList.Count)
                        round = InstancePanel2.instance.btBonusList.Count;

                    bonusBtn = InstancePanel2.instance.info.AddButton(InstancePanel2.instance.btBonusList[round - 1], (index) =>
                    {
                        UIRoot.Broadcast("OnReceiveTreatureKeyEventHandler", icon.transform.position);
                        OnBonus();
                    });

                    BtnEffectHint effect = BtnEffectHint.Get(bonusBtn.transform.FindChild("icon").gameObject);
                    if (!effect.isPlaying)
                    {
                        effect.Play();
                    }
                    EnableFlag("奖励图标小");
                }

                // Hides the flag only when none of the three flag conditions holds, matching the
                // rules Init applied.
                if (!data.CanRecvBouns() && !isInTheInstance() && !InstanceMapRound.LastCanEnterInstance(data.Cn()))
                {
                    DisableFlag();
                }  
                    
                // The description is rebuilt after the buttons, and GetCurRound then informs the
                // shared data which round is current.
                SetInfo();
                InstancePanel2.instance.data.GetCurRound(data.index);
            }
        }
    }

    /// <summary>
    /// Starts the fight and stops the enter button's pulsing hint so it does not keep playing after
    /// the player has acted.
    /// </summary>
    private void StarFight()
    {
        OnFight();
        var effectHint = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);
        if (effectHint.isPlaying)
        {
            effectHint.Stop();
        }
    }

    /// <summary>
    /// Checks run in order: full baggage for normal and elite rounds, already being in this
    /// instance, vigor, enterability; then it branches to the abyss tower, teleport handling, a
    /// confirm dialog when leaving another instance, or a direct entry.
    /// </summary>
    private void OnFight()
    {
        if ((InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite || InstancePanel2.instance.instanceType == InstanceM.InstanceType.Normal)
            && ME.IsBaggageFull)
        {
            //如果包裹已满提示，副本想扫荡一样
            MessageM.ShowMessage(L.InstancePanel_Item_63);
            return;
        }

        NewBie.RecordNewbieOp("EnterInstance", data.En);

        // If the current room already belongs to this instance, the full-screen UI is simply
        // closed instead of re-entering.
        if (InstanceM.GetNameEn(AroundM.dbase.Query("current_room/rno", 0)).ToLower() == data.En.ToLower())
        {
            FullScreenUICtr.Close();
            return;
        }
        
        int needVigor = data.Vigor;
        int myVigor = ME.user.QueryAttrib("vigor");
        string instanceName = string.Empty;
        LPCValue condition = StatusM.QueryCondition(ME.user, "INSTANCE_TELEPORT");
        if (condition != null)
        {
            instanceName = condition.AsMapping["name"].AsString;
        }
        // Lack of vigor is waived when the teleport condition names this round, since that path
        // teleports rather than paying to enter.
        if (needVigor > myVigor)
        {
            if (string.IsNullOrEmpty(instanceName) || instanceName != data.Cn())
            {
                App.alart.Show("[d9d9d9]" + L.InstancePanel_Item_26 + "[b6ff83]" + L.InstancePanel_Item_27);
                return;
            }
        }

        if (!data.EnterEnable)
            return;

        // The world_map entry in ME.dbase is cleared before any branch that leaves the map.
        ME.dbase.Delete("world_map");

        if (data.step != -1)
        {
            EnterTower();
        }
        else
        {
            string instanceCn = data.Cn();

            // With a teleport condition for this round the player teleports straight in; a
            // condition naming another instance asks for confirmation before entering this one
            // instead.
            if (ME.user.status.CheckStatus("INSTANCE_TELEPORT"))
            {
                if (condition != null && condition.AsMapping["name"].AsString == instanceCn)
                {
                    if (data.index == 6)
                    {
                        WorldMapControl.lastInstance = string.Empty;
                    }
                    CmdInstanceTeleport.Go();
                    InstancePanel2.Hide();
                    return;
                }
                if (condition != null)
                {
                    MenuFactory.ShowBoolDialog(
                    string.Format(L.InstancePanel_Item_28, instanceCn, "[d9d9d9]", "[b6ff83]",
                        data.Vigor),
                    string.Format(L.InstancePanel_Item_29, condition.AsMapping["name"].AsString,
                        "[d9d9d9]"),
                    dialog => { _EnterMap(); });
                    return;
                }
            }

            // Inside another instance room the player must confirm leaving it; from anywhere else
            // entry proceeds immediately.
            if (InstanceM.GetNameEn(AroundM.dbase.Query("current_room/rno", 0)).ToLower() != string.Empty &&
                     InstanceM.IsInstanceRoom(AroundM.dbase.Query("current_room/rno", 0)))
            {
                MenuFactory.ShowBoolDialog(
                    string.Format(L.InstancePanel_Item_30, instanceCn, "[d9d9d9]", "[b6ff83]",
                        data.Vigor),
                    string.Format(L.InstancePanel_Item_31,
                        InstanceM.GetNameCN(InstanceM.GetNameEn(AroundM.dbase.Query("current_room/rno", 0))),
                        "[d9d9d9]"), dialog => { _EnterMap(); });
            }
            else
            {
                _EnterMap();
            }
        }
    }

    /// <summary>
    /// Re-checks vigor because it is reached from dialogs, where time has passed and the teleport
    /// waiver in OnFight no longer applies.
    /// </summary>
    private void _EnterMap()
    {
        int needVigor = data.Vigor;
        int myVigor = ME.user.QueryAttrib("vigor");
        if (needVigor > myVigor)
        {
            App.alart.Show("[d9d9d9]" + L.InstancePanel_Item_32 + "[b6ff83]" + L.InstancePanel_Item_33);
            return;
        }

        // With isDoing at 10000, a call at tick 13000 is dropped because 3000 < 5000, and one at
        // 15000 goes through and stores 15000.
        if (Logic.GameUtil.Tick - isDoing < 5000)
        {
            return;
        }
        isDoing = Logic.GameUtil.Tick;

        // The command runs only after the map is left; the last round index and name recorded here
        // are what StartMopup later reads as InstanceM.lastInstanceName.
        WorldMapControl.LeaveThenEnter(() =>
        {
            CmdEnterInstance.Go(data.Cn());
            Logic.InstanceM.lastRoundIndex = data.index;
            Logic.InstanceM.lastInstanceName = data.Cn();
            SoundPlay.StopByType("world", true);
            if (NewBie.Step == 390)
            {
                CmdNewbieChangeState.Go(400);
            }
        });
    }

    /// <summary>
    /// Enters the abyss floor given by data.step through the task-instance command.
    /// </summary>
    private void EnterTower()
    {
        if (Logic.GameUtil.Tick - isDoing < 5000)
        {
            return;
        }
        // Writes 0 instead of the current tick, so the next call compares against 0.
        isDoing = 0;

        WorldMapControl.LeaveThenEnter(() => { CmdEnterTaskInstance.Go("abyss", data.step); });
    }

    /// <summary>
    /// Applies the elite fight rules: below VIP 3 it shows a message once three fights are used; at
    /// VIP 3 or higher it consults the cost formula and either offers a gem-paid entry dialog or
    /// shows a message when none remain.
    /// </summary>
    private bool EnableEnterElite()
    {
        var Enable = false;
        var VipLevel = VipM.GetUserVipRankLevel();
        var ChallengeTimesLeft = ME.user.QueryAttrib("elite_fight_times");


        if (VipLevel < 3)
        {
            if (3 - ChallengeTimesLeft <= 0)
            {
                MessageM.ShowMessage(L.InstancePanel_Item_50);
                Enable = false;
            }
        }
        else
        {
            var remindTimes = ScriptM.Formula<LPCValue>("CALC_ENTER_INSTANCE_COST", new object[] { VipLevel, ChallengeTimesLeft });

            if (remindTimes.AsArray[1].AsInt > 0)
            {
                MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.InstancePanel_Item_51, remindTimes.AsArray[0].AsInt, remindTimes.AsArray[1].AsInt), Dialog =>
                {
                    if (ME.user.QueryGem() < remindTimes.AsArray[0].AsInt)
                    {
                        MessageM.ShowMessage(L.InstancePanel_Item_52);
                        Enable =  false;
                    }
                    else
                    {
                        Enable =  true;
                    }
                });
            }
            else
            {
                MessageM.ShowMessage(L.InstancePanel_Item_53);
                Enable = false;
            }
        }
        return Enable;
    }

    /// <summary>
    /// Gates a mop-up on vigor, then the cost currency, then the throttle, then elite fight limits;
    /// activity mop-ups use AcMopupCost instead of MopupCost.
    /// </summary>
    private void OnMopupCost(bool isActivity = false)
    {
        LPCArray mopupCost = isActivity ? data.AcMopupCost : data.MopupCost;
        int needVigor = data.Vigor;
        int myVigor = ME.user.QueryAttrib("vigor");
        if (needVigor > myVigor)
        {
            App.alart.Show("[d9d9d9]" + L.InstancePanel_Item_34 + "[b6ff83]" + L.InstancePanel_Item_35);
            return;
        }

        // The cost array is currency name then amount: missing money shows an alert, missing gems
        // opens the recharge dialog.
        if (mopupCost[0].AsString == "money" && mopupCost[1].AsInt > ME.user.QueryAttrib("money"))
        {
            App.alart.Show(L.InstancePanel_Item_36);
            return;
        }

        if (mopupCost[0].AsString == "gem" && mopupCost[1].AsInt > ME.user.QueryGem())
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }

        // Same throttle as _EnterMap, but isDoing is then set to 0 rather than the current tick.
        if (Logic.GameUtil.Tick - isDoing < 5000)
        {
            return;
        }
        isDoing = 0;

        // Below VIP 3 the elite mop-up is refused when fightTimes is exactly 3; at VIP 3 or
        // higher, with three used, a paid attempt is confirmed by dialog while the formula still
        // allows one.
        if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite)
        {
            if (myVipLv < 3)
            {
                if (3 - fightTimes == 0)
                {
                    MessageM.ShowMessage(L.InstancePanel_Item_54);
                    return;
                }
            }
            else
            {
                if (3 - fightTimes <= 0)
                {
                    if (remindTimes.AsArray[1].AsInt == 0)
                    {
                        MessageM.ShowMessage(L.InstancePanel_Item_55);
                        return;
                    }
                    else
                    {
                        MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.InstancePanel_Item_56, remindTimes.AsArray[0].AsInt, remindTimes.AsArray[1].AsInt),
                            Dialog =>
                            {
                                StartMopup(isActivity);
                            });
                        return;
                    }
                }
            }
        }
        StartMopup(isActivity);
    }

    /// <summary>
    /// Sends the mop-up command, either directly or, when the player is in an instance or holds a
    /// teleport condition, after a confirmation dialog that leaves the current location first.
    /// </summary>
    private void StartMopup(bool isActivity = false)
    {
        if ((InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite || InstancePanel2.instance.instanceType == InstanceM.InstanceType.Normal)
            && ME.IsBaggageFull)
        {
            //如果包裹已满提示，副本想扫荡一样
            MessageM.ShowMessage(L.InstancePanel_Item_63);
            return;
        }

        string instanceName = string.Empty;
        LPCValue condition = StatusM.QueryCondition(ME.user, "INSTANCE_TELEPORT");
        if(condition != null)
        {
            instanceName = condition.AsMapping["name"].AsString;
        }
        // The detour needs both a teleport condition or a non-world-map instance room and a
        // recorded InstanceM.lastInstanceName; without a last name the mop-up is sent in place.
        if (!string.IsNullOrEmpty(instanceName) || (InstanceM.IsInInstance() && !RoomM.IsWorldMap(AroundM.dbase.Query("current_room/rno", 0))))
        {
            if (!string.IsNullOrEmpty(InstanceM.lastInstanceName))
            {
                MenuFactory.ShowBoolDialog(string.Format(L.InstancePanel_Item_38, data.Cn(), "[d9d9d9]"), string.Format(L.InstancePanel_Item_39, InstanceM.lastInstanceName, "[d9d9d9]"),
                    dialog =>
                    {
                        InstancePanel2.lastIndex = Convert.ToInt32(name);
                        WorldMapControl.LeaveThenEnter(() =>
                        {
                            SceneM.currScene = "Instance";
                            InstanceM.mopData = data;

                            if (isActivity)
                            {
                                CmdActivityInstanceMopUp.Go(data.Cn());
                            }
                            else
                            {
                                CmdInstanceMopUp.Go(data.Cn());
                            }

                            PlayBonusSound();
                        });
                    });
                isDoing = 0;
                return;
            }
        }
        // InstanceM.mopData is set before the command is sent, in both paths.
        InstanceM.mopData = data;
        if (isActivity)
            CmdActivityInstanceMopUp.Go(data.Cn());
        else
            CmdInstanceMopUp.Go(data.Cn());

        PlayBonusSound();
        InstancePanel2.lastIndex = Convert.ToInt32(name);
        // 扫蕩的時候，不可以點擊關卡
        if (!isActivity)
        {
            // Regular mop-ups lock the panel: the forbidden panel is shown and every CButton under
            // the panel is greyed.
            NewBie.RecordNewbieOp("InstanceMopUp", data.En);
            InstancePanel2.instance.forbidden_panel.SetActive(true);
            foreach (var item in InstancePanel2.instance.gameObject.GetComponentsInChildren<CButton>())
            {
                GrayCtr.StartGray(item.gameObject);
            }
            // About a second later, button 0 of the info area is ungreyed and pushed to z -210,
            // presumably above the forbidden panel; the null checks cover the panel having been
            // closed.
            new Timer(null, 1.0f, new Task((para, list) =>
            {
                if (InstancePanel2.instance != null && InstancePanel2.instance.info.GetButton(0) != null)
                {
                    var bt = InstancePanel2.instance.info.GetButton(0);
                    if (bt.GetComponentInChildren<CButton>() != null)
                    {
                        GrayCtr.StopGray(bt.GetComponentInChildren<CButton>().gameObject);
                    }
                    bt.transform.localPosition = new Vector3(bt.transform.localPosition.x, bt.transform.localPosition.y, -210);
                }
            }));
        }
        
    }

    /// <summary>
    /// Enables mop-up slot 2 with the activity cost while InstanceM.TodayAcMopUpTimes() is
    /// positive, and disables it otherwise.
    /// </summary>
    private void UpdatanMopupCost()
    {
        if (InstanceM.TodayAcMopUpTimes() > 0)
        {
            InstancePanel2.instance.info.EnableButton(2, true);

            LPCArray cost = data.AcMopupCost;
            if (cost[0].AsString == "money")
            {
                InstancePanel2.instance.info.SetButtonCost(2, cost[1].AsInt, InstancePanel2.instance.iconMoney);
            }
            else
            {
                InstancePanel2.instance.info.SetButtonCost(2, cost[1].AsInt, InstancePanel2.instance.iconGem);
            }

        }
        else
        {
            InstancePanel2.instance.info.EnableButton(2, false);
        }
    }

    /// <summary>
    /// Stops all sounds first so the bonus sound is not mixed with them.
    /// </summary>
    private void PlayBonusSound()
    {
        SoundPlay.Stop();
        SoundPlay.Play("instance_bonus", false, false);
    }

    /// <summary>
    /// Claims the current bonus at most once per 5000 ticks unless the ins_bonus trigger has reset
    /// ti.
    /// </summary>
    private void OnBonus()
    {
        if (Logic.GameUtil.Tick - ti < 5000)
        {
            return;
        }
        ti = Logic.GameUtil.Tick;

        InstancePanel2.instance.data.RecvCurBonus(data.index);
        NewBie.RecordNewbieOp("InstanceBonus", data.En);
    }

    /// <summary>
    /// Builds the info text: a blank line when mop-up is available, the description lines for the
    /// instance type, another blank line, then the round bonus lines.
    /// </summary>
    private void SetInfo()
    {
        // en holds the Cn() name, and that is what GetDesc receives.
        string en = data.Cn();
        List<string> info = new List<string>();
        var desc = InstanceM.GetDesc(en);
        // The mop-up cost text is appended to the last description line, index Count - 1.
        var m = desc.Count - 1;

        if (data.MopupEnable)
        {
            LPCArray cost = data.MopupCost;
            var money = string.Empty;
            if (cost[0].AsString == "money")
                money = L.InstancePanel_Item_40;
            else if (cost[0].AsString == "gem")
                money = L.InstancePanel_Item_41;

            info.Add(string.Empty);

            if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite)
            {
                desc[m] += string.Format(L.InstancePanel_Item_57, "[8e8e8e]", cost[1].AsInt, money);
            }
            else
            {
                desc[m] += string.Format(L.InstancePanel_Item_42, "[8e8e8e]", cost[1].AsInt, money, data.MopupRemain);
            }
        }

        if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.Normal ||
         InstancePanel2.instance.instanceType == InstanceM.InstanceType.Elite ||
         InstancePanel2.instance.instanceType == InstanceM.InstanceType.FestivalActivity ||
         InstancePanel2.instance.instanceType == InstanceM.InstanceType.WEEKEND)
        {
            info.AddRange(desc);
        }

        // Abyss rounds show a single line for their floor from AbyssM.FindDesc instead of the
        // instance description.
        if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.ABYSS)
        {
            info.Add(AbyssM.FindDesc(data.step));
        }

        if (InstancePanel2.instance.instanceType == InstanceM.InstanceType.WILDERNESS)
        {
            info.AddRange(InstanceM.GetDesc(en));
        }

        info.Add(string.Empty);
        info.AddRange(data.GetRoundBonusDesc());

        InstancePanel2.instance.info.UpdateText(info);
    }

    /// <summary>
    /// True when the current room's English name matches this round case-insensitively, or when the
    /// teleport condition's name equals this round's Cn() name.
    /// </summary>
    private bool isInTheInstance()
    {
        string instanceName = string.Empty;
        LPCValue condition = StatusM.QueryCondition(ME.user, "INSTANCE_TELEPORT");
        if (condition != null)
        {
            instanceName = condition.AsMapping["name"].AsString;
        }

        if (InstanceM.GetNameEn(AroundM.dbase.Query("current_room/rno", 0)).ToLower() == data.En.ToLower() || (!string.IsNullOrEmpty(instanceName) && instanceName.Equals(data.Cn())))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows the flag's parent and the flag itself, then sets the given sprite name.
    /// </summary>
    private void EnableFlag(string flagName)
    {
        flag.transform.parent.gameObject.SetActive(true);
        flag.gameObject.SetActive(true);
        flag.spriteName = flagName;
    }

    /// <summary>
    /// Hides the parent rather than the flag, and detaches any effect attached to the flag.
    /// </summary>
    private void DisableFlag()
    {
        flag.transform.parent.gameObject.SetActive(false);
        EffectHintTool.Get(flag.gameObject).DetachEffect();
    }	
}
