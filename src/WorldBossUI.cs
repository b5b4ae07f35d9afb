/*
 * Drives the world boss screen: it switches between a boss panel and a rank panel, builds action
 * buttons on a ScrollInfoPanel, and runs one-second countdowns for the event end, the fight wait
 * and the encourage wait. Start registers triggers on the user's dbase fields and a done hook for
 * MSG_NOTIFY_WORLD_BOSS_INFO, all keyed by this GameObject's instance ID, and OnDestroy removes
 * the same keys. Each field trigger calls its matching Change method, and the boss-info hook
 * redraws HP, name, icon, rank, damage and rewards from WorldBossManager. The infoPanel built in
 * Awake must exist before Start calls ShowFrame, since most methods read or edit its buttons.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public class WorldBossUI : MonoBehaviour
{
    /// <summary>
    /// Set true when the screen is shown, and set false only when the return button closes it from
    /// the boss panel.
    /// </summary>
    public static bool isShow = false;
    /// <summary>
    /// These state ids are stored in state and are also passed as the second argument to
    /// WorldBossRewardItem.SetItem, telling each item which list it belongs to.
    /// </summary>
    public static int STATE_RANK = 1;
    public static int STATE_WORLDBOSS = 0;
    
    public 	GameObject worldBossPanel;
    public 	GameObject rankPanel;
    public CButton btnRank;
    
    public 	Texture iconFight;
    public 	Texture iconEncourage;
    public 	Texture iconReturn;
    public  Texture iconReward;
    public 	Texture iconGem;
    
    public 	GameObject activityRemainTime;
    public 	GameObject encourageRemainTime;
    
    public 	UILabel lbActivityRemainTime;
    public 	UILabel lbEncourageRemainTime;
    
    public 	ProgressBar bossBloodBar;
    public 	UILabel lbBossBlood;
    public 	UILabel lbBossName;
    public 	UITexture iconBoss;
    
    public 	UILabel lbUserRank1;
    public 	UILabel lbUserDamager1;
    public UILabel lbUserRank2;
    public 	UILabel lbUserDamager2;
    
    /// <summary>
    /// rewardItemList1 must hold at least 6 items and rewardItemList2 at least 12, because
    /// SetReward indexes them by those fixed counts.
    /// </summary>
    public 	List<WorldBossRewardItem> rewardItemList1;
    public 	List<WorldBossRewardItem> rewardItemList2;

    private ScrollInfoPanel infoPanel;
    /// <summary>
    /// Holds STATE_WORLDBOSS or STATE_RANK and decides which buttons SetButton adds and what the
    /// return button does.
    /// </summary>
    private	int state;
    
    void Awake()
    {     
        // The info panel and background are built inside this scheduled callback, and ShowFrame in
        // Start dereferences infoPanel, so the callback must run first. The return button is added
        // before any other, so it keeps the first slot.
        Scheduler.Call(()=>{
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject info = GameObjectLoader.InstantiateLayer(prefab, this.transform.FindChild("Panel"));
            infoPanel = info.GetComponent<ScrollInfoPanel>();
            infoPanel.AddButton(iconReturn, new ScrollInfoPanel.ButtonClickCallBack(OnReturnClick));
            
            GameObject prefab2 = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(prefab2, this.transform.FindChild("Panel"));
        });
    }
    
    void Start()
    {
        // Each key is the instance ID plus the field name, so several instances can register
        // without clashing; OnDestroy must remove exactly these keys.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "world_boss_bonus"
                                              , new[] { "world_boss_bonus" },
                                              new Task((para, list) => { BonusChange(); }));
        
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "world_boss_fight_info"
                                              , new[] { "world_boss_fight_info" },
                                              new Task((para, list) => { FightInfoChange(); }));
        
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "world_boss_fight_time"
                                              , new[] { "world_boss_fight_time" },
                                              new Task((para, list) => { FightTimeChange(); }));
        
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "hearten_stop_time"
                                              , new[] { "hearten_stop_time" },
                                              new Task((para, list) =>{HeartenTimeChange();}));
        
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "world_boss_hearten_times"
                                              , new[] { "world_boss_hearten_times" },
                                              new Task((para, list) => { HeartenTimesChange(); }));
        
        MsgM.RegisterDoneHook("MSG_NOTIFY_WORLD_BOSS_INFO"
                               , gameObject.GetInstanceID().ToString() + "boss_info"
                               , (cmd, para) =>{
                                   BossInfoChange();
                               });
        
        btnRank.ClickHandler += OnRankClick;
        
        ShowFrame();
    }

    void OnDestroy()
    {
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "world_boss_bonus");
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "world_boss_fight_info");
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "world_boss_fight_time");
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "world_boss_hearten_times");
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "hearten_stop_time");
        MsgM.RemoveDoneHook("MSG_NOTIFY_WORLD_BOSS_INFO", gameObject.GetInstanceID().ToString() + "boss_info");
    }
    
    public static void Show()
    {
        // Only requests the screen prefab with high priority; the setup of this component happens
        // in Awake and Start once an instance exists.
        ResourceCtr.DownLoad("prefabs/WorldBoss/ui_WorldBoss", FullScreenHardPoint.instance.gameObject, ResourceCtr.PRIORITY.HIGHT);
    }

    private void ShowFrame()
    {
        // The last reward is requested only while the event is open.
        if(WorldBossManager.IsOpen())
        {
            WorldBossManager.GetLastReward();
        }
        
        isShow = true;
        infoPanel.UpdateText(L.WorldBoss_2);
        
        ShowWorldBoss();
    }
    
    private void ShowWorldBoss()
    {
        state = STATE_WORLDBOSS;
        
        worldBossPanel.SetActive(true);
        rankPanel.SetActive(false);
        
        // SetButton runs before the two cooldown refreshes because FightTimeChange and
        // HeartenTimeChange act only when slots 2 and 1 hold the fight and encourage icons that
        // SetButton adds.
        SetButton();
        FightTimeChange();
        HeartenTimeChange();
        SetActivityRemainTime();
        
        // Manager data is cleared and boss info requested again; the panel is redrawn by
        // BossInfoChange when MSG_NOTIFY_WORLD_BOSS_INFO is handled.
        WorldBossManager.Clear();
        Operation.CmdGetWorldBossInfo.Go();
    }
    
    private void ShowRank()
    {
        state = STATE_RANK;
        
        worldBossPanel.SetActive(false);
        rankPanel.SetActive(true);
        
        // The rank panel reuses the rank and damage text already built for the boss panel by
        // BossInfoChange and FightInfoChange.
        lbUserRank2.text = lbUserRank1.text;
        lbUserDamager2.text = lbUserDamager1.text;
        
        // In rank state SetButton adds no action buttons, so only return remains.
        SetButton();
    }

    private void SetReward()
    {
        // The boss panel's rewards are a fixed list for ranks 1 to 6.
        for(int i = 0; i < 6; i++)
        {
            rewardItemList1[i].SetItem(i + 1, STATE_WORLDBOSS);
        }
        // Each topInfo entry fills one slot. Once the event is closed, the next two slots get 11
        // then 12 if killerInfo holds data, or 12 then -1 if it does not. Example: with 10 top
        // entries and a killer, slots 10 and 11 get 11 and 12; without one, they get 12 and -1.
        // Every other slot gets -1.
        for(int i = 0; i < 12; i++)
        {
            if(i < WorldBossManager.topInfo.AsArray.Count)
            {
                rewardItemList2[i].SetItem(i + 1, STATE_RANK);
            }
            else if(i == WorldBossManager.topInfo.AsArray.Count && !WorldBossManager.IsOpen())
            {
                rewardItemList2[i].SetItem(!WorldBossManager.killerInfo.IsUndefined && WorldBossManager.killerInfo.AsMapping.Count != 0 ? 11 : 12, STATE_RANK);
            }
            else if(i == WorldBossManager.topInfo.AsArray.Count + 1 && !WorldBossManager.IsOpen())
            {
                rewardItemList2[i].SetItem(!WorldBossManager.killerInfo.IsUndefined && WorldBossManager.killerInfo.AsMapping.Count != 0 ? 12 : -1, STATE_RANK);
            }
            else
            {
                rewardItemList2[i].SetItem(-1, STATE_RANK);
            }
        }
    }
    
    private void SetButton()
    {
        // Slots 2 and 1 are removed before rebuilding, which leaves the return button added in
        // Awake.
        infoPanel.DestroyButton(2);
        infoPanel.DestroyButton(1);

        if(WorldBossManager.IsOpen())
        {
            if(state == STATE_WORLDBOSS)
            {
                // This order puts encourage in slot 1 and fight in slot 2; FightTimeChange,
                // HeartenTimeChange and their tick methods compare these slots against iconFight
                // and iconEncourage.
                infoPanel.AddButton(iconEncourage, new ScrollInfoPanel.ButtonClickCallBack(OnEncourageClick));
                infoPanel.AddButton(iconFight, new ScrollInfoPanel.ButtonClickCallBack(OnAttackClick));
            }
        }
        else
        {
            // After the event ends, a reward button with an attached effect appears only on the
            // boss panel and only while CanGetReward is true.
            if(!WorldBossManager.CanGetReward())
            {
                return;
            }
            
            if(state == STATE_WORLDBOSS)
            {
                infoPanel.AddButton(iconReward, new ScrollInfoPanel.ButtonClickCallBack(OnRewardClick));

                EffectHintTool.Get(infoPanel.GetButton(1)).AttachEffect("EffectPrefabs/ef_ui_008_1",
                                                              infoPanel.GetButton(1).transform, new Vector3(-162.5f, 49.5f, 0));
            }
        }
    }
    
    /// <summary>
    /// fightRemainTime and heartRemainTime hold server-time stamps read from user attributes and
    /// are compared with Communicate.ServerTime; heartTimes is the number of the next encourage and
    /// is the input to the cost formula.
    /// </summary>
    int fightRemainTime = 0;
    int heartRemainTime = 0;
    int heartTimes = 0;
    
    private void SetActivityRemainTime()
    {
        if(WorldBossManager.IsOpen())
        {
            // While the event is open, the label is refreshed every second, starting now;
            // otherwise it only shows the ended text.
            InvokeRepeating("UpdateActivityRemainTime", 0, 1.0f);
            return;
        }
        lbActivityRemainTime.text = L.WorldBoss_21;
    }

    private void UpdateActivityRemainTime()
    {
        // Only the minutes and seconds of the remaining time are shown: t = 125 gives 02 and 05.
        // At zero the ticking stops, gray is stopped on the boss icon, and the buttons are rebuilt
        // for the closed event.
        int t = WorldBossManager.endTime - Communicate.ServerTime;
        if(t <= 0)
        {
            lbActivityRemainTime.text = L.WorldBoss_21;
            CancelInvoke("UpdateActivityRemainTime");
            GrayCtr.StopGray(iconBoss.gameObject);
            SetButton();
        }
        else
        {
            lbActivityRemainTime.text = string.Format(L.WorldBoss_4, ((int)(t % 3600 / 60)).ToString("D2"), ((int)(t % 60)).ToString("D2"));
        }
    }
    
    private void OnRankClick(GameObject render)
    {
        ShowRank();
    }

    private void OnAttackClick(int index)
    {
        // Before the stored fight time, an attack first asks to pay gemCost_5 gems and then sends
        // combat with argument 1. After that time, combat is sent with argument 0 and no dialog.
        if(Communicate.ServerTime < fightRemainTime)
        {
            MenuFactory.ShowBoolDialog(string.Format(L.WorldBoss_7, WorldBossManager.gemCost_5), string.Empty, OnConfirmAttack);
        }
        else
        {
            Operation.CmdStartWorldBossCombat.Go(0);
        }
    }
    
    private void OnConfirmAttack(GameObject dialog)
    {
        // The gem balance is checked again at confirm time; if it is too low, the recharge dialog
        // opens and nothing is sent.
        if(ME.user.QueryAttrib("gem") < WorldBossManager.gemCost_5)
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }
        Operation.CmdStartWorldBossCombat.Go(1);
    }
    
    private void OnEncourageClick(int index)
    {
        // The cost shown here and the cost checked on confirm both come from
        // CALC_WORLDBOSS_INSPIRE_COST with heartTimes, so they match while heartTimes is unchanged
        // between the two.
        MenuFactory.ShowBoolDialog(string.Format(L.WorldBoss_24,
                                       ScriptM.Formula<int>("CALC_WORLDBOSS_INSPIRE_COST", heartTimes)), string.Empty, OnConfirmEncourage);
    }
    
    private void OnConfirmEncourage(GameObject dialog)
    {
        if(ME.user.QueryAttrib("gem") < ScriptM.Formula<int>("CALC_WORLDBOSS_INSPIRE_COST", heartTimes))
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }
        Operation.CmdHearten.Go();
    }
    
    private void OnRewardClick(int index)
    {
        WorldBossManager.GetReward();
        // Slot 1 holds the reward button in this state, so it is removed right after the request.
        infoPanel.DestroyButton(1);
    }
    
    private void OnReturnClick(int index)
    {
        // From the rank panel, return goes back to the boss panel, which also fetches boss info
        // again; from the boss panel, return closes the screen.
        if(state == STATE_RANK)
        {
            ShowWorldBoss();
        }
        else
        {
            isShow = false;
            Destroy(gameObject);
        }
    }
    
    private void FightInfoChange()
    {
        // Skipped until the boss HP total is known, which also keeps zero out of the percentage
        // division.
        if(WorldBossManager.bossTotalHp == 0)
        {
            return;
        }
        
        // Damage is shown when LastJoinTime() is 0 or the event is closed, and 0 is shown
        // otherwise. Example: 1234 damage against 100000 HP gives 1234 and "1.23" percent.
        int userDamage = WorldBossManager.LastJoinTime() == 0 || !WorldBossManager.IsOpen() ? WorldBossManager.GetUserDamager() : 0;
        
        lbUserDamager1.text = string.Format(L.WorldBoss_20, userDamage,
                                            ((float)userDamage / WorldBossManager.bossTotalHp * 100).ToString("F2"));
        
    }
    
    private void FightTimeChange()
    {
        // Acts only when slot 2 holds the fight button.
        if(infoPanel.GetButtonTextureName(2) != iconFight.name)
        {
            return;
        }
        fightRemainTime =  ME.user.QueryAttrib("world_boss_fight_time");
        // Each call starts a one-second tick that writes the minutes and seconds left onto the
        // fight button.
        InvokeRepeating("OnUpdateFightTime", 0.0f, 1.0f);
    }
    
    private void OnUpdateFightTime()
    {
        int t = fightRemainTime - Communicate.ServerTime;
        
        // The tick stops once the time is up, the fight button is gone or the event has closed;
        // the button text is cleared only if slot 2 still holds the fight icon.
        if(t <= 0 || infoPanel.GetButtonTextureName(2) != iconFight.name || !WorldBossManager.IsOpen())
        {
            CancelInvoke("OnUpdateFightTime");
            
            if(infoPanel.GetButtonTextureName(2) == iconFight.name)
            {
                infoPanel.SetButtonString(2, string.Empty);
            }
        }
        else
        {
            infoPanel.SetButtonString(2, string.Format("{0}：{1}", ((int)(t % 3600 / 60)).ToString("D2"), ((int)(t % 60)).ToString("D2")));
        }
    }
    
    private void HeartenTimeChange()
    {
        if(infoPanel.GetButtonTextureName(1) != iconEncourage.name)
        {
            return;
        }
        // While the stored stop time is still ahead, the countdown label is shown and slot 1 is
        // disabled.
        heartRemainTime = ME.user.QueryAttrib("hearten_stop_time");
        if(heartRemainTime - Communicate.ServerTime > 0 && infoPanel.GetButtonTextureName(1) == iconEncourage.name)
        {
            encourageRemainTime.SetActive(true);
            infoPanel.EnableButton(1, false, false);
        }
        
        InvokeRepeating("OnUpdateHeartenTime", 0.0f, 1.0f);
    }
    
    private void OnUpdateHeartenTime()
    {
        int t = heartRemainTime - Communicate.ServerTime;
        
        // When time runs out, the encourage button is gone or the event closes, ticking stops and
        // the label hides. If the button is still there, its cost is refreshed and it is enabled
        // again.
        if(t <= 0 || infoPanel.GetButtonTextureName(1) != iconEncourage.name || !WorldBossManager.IsOpen())
        {
            CancelInvoke("OnUpdateHeartenTime");
            encourageRemainTime.SetActive(false);
            if(infoPanel.GetButtonTextureName(1) == iconEncourage.name)
            {
                HeartenTimesChange();
                infoPanel.EnableButton(1, true, false);
            }
        }
        else
        {
            lbEncourageRemainTime.text = string.Format(L.WorldBoss_8, ((int)(t % 3600 / 60)).ToString("D2"), ((int)(t % 60)).ToString("D2"));
        }
    }
    
    private void HeartenTimesChange()
    {
        // The stored count plus one is the number of the next encourage: after 2 encourages, the
        // cost is computed for 3. A cost of 0 marks the button as free instead of showing a gem
        // price.
        heartTimes = ME.user.QueryAttrib("world_boss_hearten_times") + 1;
        int cost = ScriptM.Formula<int>("CALC_WORLDBOSS_INSPIRE_COST", heartTimes);
        if(cost != 0)
        {
            infoPanel.SetButtonCost(1, cost, iconGem);
        }
        else
        {
            infoPanel.SetButtonShowFree(1);
        }
    }
    
    private void BonusChange()
    {
        // Rebuilds the buttons for the new bonus state and fetches boss info again.
        SetButton();
        Operation.CmdGetWorldBossInfo.Go();
    }

    private void BossInfoChange()
    {
        bossBloodBar.SetProgress(WorldBossManager.bossCurrentHp, WorldBossManager.bossTotalHp);
        lbBossBlood.text = string.Format(L.WorldBoss_6, WorldBossManager.bossCurrentHp, WorldBossManager.bossTotalHp);
        lbBossName.text = string.Format(L.WorldBoss_5, WorldBossManager.bossName, WorldBossManager.bossLevel);
        ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + WorldBossManager.bossIconId, iconBoss, ResourceCtr.PRIORITY.NORMAL);
        // The boss icon is grayed while the event is closed.
        if(!WorldBossManager.IsOpen())
        {
            GrayCtr.StartGray(iconBoss.gameObject);
        }
        else
        {
            GrayCtr.StopGray(iconBoss.gameObject);
        }
        // A rank above 200, or at or below 0, shows the fixed text WorldBoss_9 instead of a
        // number.
        lbUserRank1.text = WorldBossManager.userRank > 200 || WorldBossManager.userRank <= 0 ? L.WorldBoss_9 : string.Format(L.WorldBoss_10, WorldBossManager.userRank);
        // The damage text and reward lists are redrawn after every boss-info update, because both
        // depend on the manager's latest data.
        FightInfoChange();
        SetReward();
    }
}
