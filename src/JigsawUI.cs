/*
 * Shows one jigsaw suit as a square grid of lit and dark chip cells, with buttons to pick chips
 * for money, activity chips or gems, a reward button and a back button. Awake builds the info
 * panel and wires the button handlers and update hooks inside Scheduler.Call. A caller then runs
 * InitGrid, or ShowActivityJigsaw, which first sets an activity flag. The mode flags set at that
 * point steer titles, currency icons, button costs and where the back button leads. Server changes
 * come back through the chip-update hook and the jigsaw_ac and jigsaw_suit trigger fields, which
 * redraw the grid, buttons and labels; OnDestroy removes them under the same instance-id keys.
 */
using UnityEngine;
using Logic;
using System;
using System.Collections;
using System.Collections.Generic;
using static Logic.Operation;
using Logic.LPC;

public class JigsawUI : MonoBehaviour
{
    /// <summary>
    /// Growth per second added to every axis of the fading clone in UpdateChip, multiplied by
    /// Time.deltaTime each frame.
    /// </summary>
    public float scaleSpeed = 100;
    /// <summary>
    /// Alpha removed per second from the fading clone; at 1.5 a fully opaque clone vanishes in
    /// about 0.67 seconds.
    /// </summary>
    public float colorSpeed = 1.5f;
    public UILabel title1;
    public UILabel title2;
    public UITexture icon;
    public UILabel info;
    public UILabel springTips;
    public GameObject buttonOb1;
    public GameObject buttonOb2;
    public UIGrid grid;
    public GameObject gridItem;
    public ScrollInfoPanel infoPanel;
    public GameObject upgradeLabel;
    public Texture returnBtn;
    public Texture rewardBtn;
    public Texture moneyIcon;
    public Texture chipIcon;
    public Texture gemIcon;
    public Texture gangMedalIcon;
    public Texture christmasChipIcon;
    public Texture springChipIcon;
    public Texture darkCrestIcon;
    public Texture crossChipIcon;
    public UITexture backIcon;
    public GameObject typeSelect;

    /// <summary>
    /// Cell objects built by RedrawGrid in row-major order, so cell (i, j) sits at index i *
    /// gridNum + j; UpdateChip indexes into it directly and ClearGrid empties it.
    /// </summary>
    List<GameObject> items = new List<GameObject>();
    public List<GameObject> typeItems = new List<GameObject>();
    int suitID;
    /// <summary>
    /// Total side length shared among the cells: 240 / 3 gives 80 per cell and 240 / 4 gives 60.
    /// </summary>
    int maxLength = 240;
    /// <summary>
    /// Cells per row and per column, recomputed in RedrawGrid; it also prefixes the sprite names,
    /// for example "3Light" and "3Dark".
    /// </summary>
    int gridNum = 3;
    /// <summary>
    /// Remaining daily picks, recomputed in UpdateBtn as 5 minus daily_money and 1 minus daily_gem;
    /// these starting values only matter before the first UpdateBtn.
    /// </summary>
    int dailyMoney = 5;
    int dailyGem = 1;
    /// <summary>
    /// Tick of the last accepted money pick; Btn1Clicked ignores clicks within 5000 of it, and
    /// UpdateGrid resets it to 0 so a server update lifts the wait.
    /// </summary>
    int ti;
    /// <summary>
    /// Last seen "own" count; -1 means not read yet, so the first UpdateBtn records it without
    /// redrawing, and any later change triggers RedrawGrid.
    /// </summary>
    int own = -1;
    /// <summary>
    /// Mode flags chosen by InitGrid or ShowActivityJigsaw; nothing here sets them back to false,
    /// so the mode holds for the panel's lifetime.
    /// </summary>
    bool IsNational;
    bool IsChristmas;
    bool IsSpring;
    bool IsAnnual;
    bool IsGangMedal;
    bool IsTournament;
    bool IsCrossWar;
    bool IsWorldCup;
    /// <summary>
    /// True while the suit's cooldown is running; UpdateLabel then rewrites the info text every
    /// frame with infoTest plus the time left.
    /// </summary>
    bool showCD;
    string infoTest = string.Empty;
    private static MenuFactory.MenuBtnProcessor cnn;

    void Awake()
    {
        // All setup runs through Scheduler.Call; InitGrid later relies on infoPanel, which is
        // assigned inside this block.
        Scheduler.Call(() =>
        {
			// The background icon stays hidden until its texture arrives, so no empty texture
			// shows while it downloads.
			backIcon.gameObject.SetActive(false);
			ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_jigsaw", (o)=>
          	{
				// The download can finish after the panel is destroyed; this check skips the
				// assignment in that case.
				if (backIcon == null) {
					return;
				}
             backIcon.mainTexture = o as Texture;
				backIcon.gameObject.SetActive(true);
          	}, ResourceCtr.PRIORITY.NORMAL);
            var prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            var infoPanelObj = GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));
            infoPanel = infoPanelObj.GetComponent<ScrollInfoPanel>();
            var backgroundPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(backgroundPrefab, transform.FindChild("Panel"));
            // Checks run in a fixed order: an open DemonCity comes first, then the activity modes,
            // then the festival modes. Only the activity branches destroy this panel. The festival
            // branches open InstancePanel2 and leave the panel in place. Any other case shows the
            // world map.
            infoPanel.AddButton(returnBtn, (index) =>
            {
                if (DemonCity.instance != null)
                {
                    UnityEngine.Object.Destroy(gameObject);
                }
                else if (IsGangMedal)
                {
                    HumanInvade.OpenGroupPanel();
                    UnityEngine.Object.Destroy(gameObject);
                }
                else if(IsTournament)
                {
                    Tournament.OpenTournament();
                    UnityEngine.Object.Destroy(gameObject);
                }
                else if(IsCrossWar)
                {
                    CrossWarRules.OpenPlanesWarRules();
                    UnityEngine.Object.Destroy(gameObject);
                }
                else if (IsWorldCup)
                {
                    WorldCupUI.Show();
                    UnityEngine.Object.Destroy(gameObject);
                }
                else if (IsNational)
                {
                    InstancePanel2.Show("NationalDay", InstanceM.InstanceType.FestivalActivity);
                }
                else if (IsSpring)
                {
                    string key = "SpringFestival1";
                    // A festival progress of 5 or more opens the second festival instance, so with
                    // progress 4 the key stays "SpringFestival1".
                    if (InstanceM.GetAcInstanceCp() >= 5)
                    {
                        key = "SpringFestival2";
                    }
                    InstancePanel2.Show(key, InstanceM.InstanceType.FestivalActivity);
                }
                else if (IsAnnual)
                {
                    string key = "Anniversary1";
                    if (InstanceM.GetAnnualCp() >= 5)
                    {
                        key = "Anniversary2";
                    }
                    InstancePanel2.Show(key, InstanceM.InstanceType.FestivalActivity);
                }
                else
                {
                    WorldMapControl.Show();
                }
            });
            infoPanel.AddButton(rewardBtn, (index) =>
            {
                GetReward();
            });
            // JigsawBtn is added here because UpdateBtn and RedrawGrid fetch it with GetComponent
            // and would find nothing if it were missing.
            buttonOb1.GetComponentInChildren<CButton>().ClickHandler += Btn1Clicked;
            buttonOb1.AddComponent<JigsawBtn>();
            buttonOb2.GetComponentInChildren<CButton>().ClickHandler += Btn2Clicked;
            buttonOb2.AddComponent<JigsawBtn>();
            // The key is the instance id, so several panels can each hold a hook. The payload
            // carries sub_id, len and digical, which UpdateGrid turns into a chip animation.
            MsgM.RegisterDoneHook("msg_jigsaw_chip_update", gameObject.GetInstanceID().ToString(), (cmd, para) =>
            {
                UpdateGrid(para);
            });
            // This trigger gets its own "jigsaw_ac" suffix because the plain instance-id key is
            // already used for jigsaw_suit below, and OnDestroy removes both keys.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "jigsaw_ac", new[] { "jigsaw_ac" }, new Task((para, list) =>
            {
                UpdateBtn();
                InitLabel();
            }));
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new[] { "jigsaw_suit" }, new Task((para, list) =>
            {
                UpdateBtn();
				RedrawGrid();
            }));
        });
    }

    void GetReward()
    {
        // A reward needs a chosen suit and no chip still missing from GetDisableChipList.
        if (suitID == 0 || JigsawM.GetDisableChipList(suitID).Count > 0)
        {
            MessageM.ShowMessage(L.JigsawUI_1);
            return;
        }
        if (JigsawM.IsEquip(suitID))
        {
            int classId = JigsawM.GetEquipClassID(suitID);
            if (classId > 0)
            {
                Property equip = JigsawM.GetMyEquipByClassID(classId);
                if (equip != null)
                {
                    // Counts entries in the equipment's enchant_cost and enchase_cost arrays; for
                    // example 2 + 1 gives 3, which is above zero, so the player must confirm
                    // first.
                    int costCount = 0;
                    if (equip.Query("enchant_cost") != null && equip.Query("enchant_cost").IsArray)
                    {
                        costCount += equip.Query("enchant_cost").AsArray.Count;
                    }
                    if (equip.Query("enchase_cost") != null && equip.Query("enchase_cost").IsArray)
                    {
                        costCount += equip.Query("enchase_cost").AsArray.Count;
                    }
                    if (costCount > 0)
                    {
                        string name = JigsawM.GetJigsawName(suitID);
                        int color = equip.QueryAttrib("color");                        
                        string colorName = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(color));
                        MenuFactory.ShowBoolDialog(
                            L.JigsawUI_65 , 
                            string.Format(L.JigsawUI_66, colorName, name), 
                            (GameObject dialog) =>
                            {
                                // The command goes out from the dialog callback, and the early
                                // return below keeps it from also being sent straight away.
                                CmdDoJigsawBonus.Go(suitID);
                            }
                        );
                        return;
                    }
                }
            }
        }
        // This is reached when the suit is not equipment, has no matching item, or the item has no
        // recorded costs; the command is then sent without asking.
        CmdDoJigsawBonus.Go(suitID);
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("msg_jigsaw_chip_update", gameObject.GetInstanceID().ToString());
            // Trigger fields are removed only while the player is in game; the message hook is
            // removed in every case.
            if( ME.isInGame )
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "jigsaw_ac");
            }
        });
    }

    void Update()
    {
        Scheduler.Call(() =>
		{
            UpdateLabel();
		});           
    }

    void UpdateLabel()
    {
        if (showCD)
        {
            // While the cooldown lasts, the time left is shown as days and hours, or as hours and
            // minutes under a day. A span of 1 day 3 hours shows 1 and 3; a span of 5 hours 20
            // minutes shows 5 and 20.
            if (JigsawM.GetJigsawCDByID(suitID) > Communicate.ServerTime)
            {
                TimeSpan ts = GameUtil.GetTimeSpan(JigsawM.GetJigsawCDByID(suitID));
                string spanString = string.Empty;
                if (ts.Days > 0)
                {
                    spanString = string.Format(L.JigsawUI_2, ts.Days, ts.Hours);
                }
                else
                {
                    spanString = string.Format(L.JigsawUI_3, ts.Hours, ts.Minutes);
                }
                info.text = infoTest + string.Format(L.JigsawUI_4, "[d9d9d9]", spanString);
            }
            else
            {
                // When the cooldown ends, showCD is cleared so the ready text is written once and
                // the buttons are refreshed right away.
                showCD = false;
                UpdateBtn();
                info.text = infoTest + string.Format(L.JigsawUI_5, "[d9d9d9]");
            }
        }
        // Activity modes rewrite their titles every frame. Festival titles are driven by
        // UpdateFestivalTime instead.
        if( IsGangMedal )
        {
            SetTitle(L.JigsawUI_11, L.JigsawUI_54);
        }
        else if (IsTournament)
        {
            SetTitle(L.JigsawUI_55, string.Empty);
        }
        else if (IsCrossWar)
        {
            SetTitle(L.JigsawUI_62, string.Empty);
        }
        else if (IsWorldCup)
        {
            SetTitle(L.JigsawUI_72, string.Empty);
        }
    }

    void SetTitle(string title1_desc, string title2_desc)
    {        
        if (title1 != null)
        {
            title1.text = title1_desc;
        }
        if (title2 != null)
        {
            title2.text = title2_desc;
        }
    }
    /// <summary>
    /// Shows the unlock hint for locked festival suits; the conditions match CanSpringJigsaw and
    /// CanAnnualJigsaw. If no condition matches, the label is shown but its text is left as it was.
    /// </summary>
    void SetSpringTips()
    {
        if (springTips != null)
        {
            if (IsSpring)
            {
                springTips.gameObject.SetActive(true);
                if (suitID == 44 && InstanceM.GetAcInstanceCp() < 3)
                {
                    springTips.text = L.JigsawUI_59;
                }
                else if (suitID == 45 && InstanceM.GetAcInstanceCp() < 5)
                {
                    springTips.text = L.JigsawUI_60;
                }
                else if (suitID == 46 && !JigsawM.EnableSpringLastJigsaw())
                {
                    springTips.text = L.JigsawUI_61;
                }
            }
            else if (IsAnnual)
            {
                springTips.gameObject.SetActive(true);
                if (suitID == 64 && InstanceM.GetAnnualCp() < 3)
                {
                    springTips.text = L.JigsawUI_70;
                }
                else if (suitID == 65 && InstanceM.GetAnnualCp() < 5)
                {
                    springTips.text = L.JigsawUI_71;
                }
                else if (suitID == 66 && !JigsawM.EnableAnnualLastJigsaw())
                {
                    springTips.text = L.JigsawUI_61;
                }
            }
        }
    }
    void InitLabel()
    {
        string text = string.Empty;
        IRow row = JigsawM.GetJigsawSuitRow(suitID);
        // The first case covers festival, World Cup and dress suits, and activity suits with a
        // positive limit. Its text reports the suit name and whether the pet bonus was taken, and
        // it has no cooldown.
        if (IsWorldCup || IsNational || IsChristmas || IsSpring || IsAnnual || (IsGangMedal && JigsawM.GetJigsawLimit(suitID) > 0) || (IsTournament && JigsawM.GetJigsawLimit(suitID) > 0)
            || (IsCrossWar && JigsawM.GetJigsawLimit(suitID) > 0) || JigsawM.IsDevilDress(suitID))
        {
            string str;
            if (JigsawM.IsGetPetBonus(suitID))
            {
                str = L.JigsawUI_13;
            }
            else
            {
                str = L.JigsawUI_14;
            }
            text = string.Format(L.JigsawUI_12, row.Query<string>("name"), "[ffc75a]", str);
            showCD = false;
        }
        else if (JigsawM.GetJigsawLimit(suitID) == -1)
        {
            // A limit of -1 marks a repeatable suit whose "cd" is divided by 86400, the number of
            // seconds in a day, to show whole days; 259200 shows 3.
            text = string.Format(L.JigsawUI_15, row.Query<int>("cd") / 86400, row.Query<string>("name"));
            text += string.Format(L.JigsawUI_16, "[ffc75a]");
            if (JigsawM.GetJigsawCDByID(suitID) > Communicate.ServerTime)
            {
                // The text built so far is kept as the prefix for UpdateLabel's countdown. The
                // label set at the end of this method is replaced on the next frame.
                infoTest = text;
                showCD = true;
            }
            else
            {
                text += string.Format(L.JigsawUI_17, "[d9d9d9]");
            }
        }
        else
        {
            LPCMapping data = JigsawM.GetUserSuitData(suitID);
            // Otherwise the text depends on how many the player owns compared with the limit: none
            // owned, fewer than the limit, or the limit reached.
            if (data["own"].AsInt == 0)
            {
                text = string.Format(L.JigsawUI_18, row.Query<string>("name"));
            }
            else if (data["own"].AsInt < JigsawM.GetJigsawLimit(suitID))
            {
                text = string.Format(L.JigsawUI_19, row.Query<string>("name"));
            }
            else
            {
                text = string.Format(L.JigsawUI_20, row.Query<string>("name"));
            }
            text += string.Format(L.JigsawUI_21, "[ffc75a]");
            text += string.Format(L.JigsawUI_22, "[d9d9d9]", row.Query<int>("max_level"));
        }

        info.text = text;
    }

    void UpdateGrid(LPCValue para)
    {
        ti = 0;
        IRow row = JigsawM.GetJigsawSuitRow(suitID);
        int bit = row.Query<int>("bit");
        // The server's sub_id is global, so the row's "bit" offset is subtracted. For example bit
        // 100 and sub_id 104 give index 4, which is row 1, column 1 of a 3x3 grid.
        int index = para.AsMapping["sub_id"].AsInt;
        int len = para.AsMapping["len"].AsInt;
        int digical = para.AsMapping["digical"].AsInt;
        Coroutine.DispatchService(UpdateChip(index - bit, len, digical), gameObject);
    }

    /// <summary>
    /// digical 1 lights chips and 0 darkens them, and len above 1 updates the whole grid. The
    /// method shows a floating hint, fades a clone for a single newly lit chip, sets the sprites,
    /// and then refreshes the buttons.
    /// </summary>
    IEnumerator UpdateChip(int index, int len, int digical)
    {
        GameObject levelUp = GameObjectLoader.InstantiateLayer(upgradeLabel, upgradeLabel.transform.parent);
        if (index >= items.Count)
        {
            yield break;
        }
        if (len > 1 && digical == 1)
        {
            levelUp.GetComponent<UILabel>().text = string.Format(L.JigsawUI_23, "[ffc75a]");
        }
        else if (items[index].GetComponent<UISprite>().spriteName == gridNum + "Light" && digical == 1)
        {
            levelUp.GetComponent<UILabel>().text = string.Format(L.JigsawUI_24, "[df624d]");
        }
        else if (digical == 1)
        {
            levelUp.GetComponent<UILabel>().text = string.Format(L.JigsawUI_25, "[b6ff83]");
        }
        levelUp.SetActive(true);
        var hud = HUDHint.Get(levelUp);
        hud.distance = 50;
        hud.speed = 0.5f;
        hud.MoveUpAndScale();
        string name = string.Empty;
        if (digical == 1)
        {
            name = gridNum + "Light";
        }
        else
        {
            name = gridNum + "Dark";
        }

        // Only a single lit chip gets the clone animation. Its alpha drops by colorSpeed and its
        // scale grows by scaleSpeed per second, one step per frame, until alpha reaches zero.
        if (len == 1 && digical == 1 && index < items.Count)
        {
            GameObject ob = GameObjectLoader.InstantiateLayer(items[index], grid.transform);
            // The clone is moved out of the grid's children so it is not laid out as a cell while
            // it animates.
            ob.transform.parent = grid.transform.parent;
            UISprite sprite = ob.GetComponent<UISprite>();
            sprite.pivot = UIWidget.Pivot.Center;
            Color color = sprite.color;
            while (sprite.color.a > 0)
            {
                sprite.color = new Color(color.r, color.g, color.b, sprite.color.a - Time.deltaTime * colorSpeed);
                sprite.transform.localScale = new Vector3(sprite.transform.localScale.x + Time.deltaTime * scaleSpeed, sprite.transform.localScale.y + Time.deltaTime * scaleSpeed, sprite.transform.localScale.z + Time.deltaTime * scaleSpeed);
                yield return null;
            }
            GameObject.DestroyObject(ob);
        }
        // For a whole-grid update every cell takes the same sprite. Otherwise only the indexed
        // cell changes, and only if the index is in range.
        if (len > 1)
        {
            foreach (GameObject ob in items)
            {
                ob.GetComponent<UISprite>().spriteName = name;
            }
        }
        else
        {
            if (index < items.Count)
            {
                items[index].GetComponent<UISprite>().spriteName = name;
            }
        }
        UpdateBtn();
    }

    public void InitGrid(int id)
    {
        // Festival flags come from the suit itself and, for festival suits, from the current
        // festival type. A suit can therefore be marked Spring or Christmas in both ways.
        suitID = id;
        IsChristmas = JigsawM.IsChristmas(suitID);
        IsSpring = JigsawM.IsSpring(suitID);
		bool isFestival = JigsawM.IsFestival (suitID);
		if (isFestival)
        {
            if (ActivityM.curFestivalType == ActivityM.FestivalType.HappyNational)
            {
                IsNational = true;
            }
            else if (ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
            {
                IsSpring = true;
            }
            else if (ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
            {
                IsChristmas = true;
            }
            else if (ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
            {
                IsAnnual = true;
            }
        }
        if (IsNational || IsChristmas || IsSpring || IsAnnual)
        {
            // Festival modes refresh the countdown title once a second, starting at once.
            // UpdateFestivalTime cancels the repeat when the festival is over.
            InvokeRepeating("UpdateFestivalTime", 0, 1);
        }
        // The first matching mode picks the currency shown in the info panel; money is shown only
        // when no mode applies, and gem is always added.
        if (IsGangMedal)
        {
            infoPanel.AddAttribInfo("gang_medal", gangMedalIcon);
        }
        else if (IsAnnual || IsSpring || IsNational)
        {
            infoPanel.AddAttribInfo("ac_ins_chip", springChipIcon);
        }
        else if (IsChristmas)
        {
            infoPanel.AddAttribInfo("ac_ins_chip", christmasChipIcon);
        }
        //徽碎片
        else if (IsTournament)
        {
            infoPanel.AddAttribInfo("heraldry", darkCrestIcon);
        }
        //跨服战
        else if (IsCrossWar)
        {
            infoPanel.AddAttribInfo("cross_chip", darkCrestIcon);
        }
        else if (IsWorldCup)
        {
            infoPanel.AddAttribInfo("world_cup_chip", darkCrestIcon);
        }
        else
        {
            infoPanel.AddAttribInfo("money", moneyIcon);
        }
        infoPanel.AddAttribInfo("gem", gemIcon);

        InitLabel();

        string iconUrl = string.Empty;
        iconUrl = JigsawM.GetJigsawRewardIcon(suitID);
        
        ResourceCtr.DownLoad("Textures/itemIcon/itemicon_" + iconUrl, (ob) =>
        {
            if( icon != null )
            {
                 icon.mainTexture = ob as Texture;
            }           
        });

        // RedrawGrid runs before UpdateBtn. Since own is still -1 on the first UpdateBtn, that
        // call only records it and does not draw the grid a second time.
        RedrawGrid();
        UpdateBtn();
        SetSpringTips();
    }

    void UpdateFestivalTime()
    {
        if (title1 != null && title2 != null)
        {
            // An end time of 0 shows the JigsawUI_6 title and stops there. The repeat keeps
            // running and checks again next second.
            if (ActivityM.festivalActivityEndTime == 0)
            {
                title1.text = L.JigsawUI_6;
                return;
            }
            if (InstanceM.isFestivalActivity())
            {
                // During the festival activity the countdown targets the end time minus
                // jigsawRemainTime. During jigsaw time it targets the end time itself.
                TimeSpan ts = GameUtil.GetTimeSpan(ActivityM.festivalActivityEndTime - ActivityM.jigsawRemainTime);
                if (ts.Days >= 1)
                {
                    title1.text = string.Format(L.JigsawUI_7, ts.Days, ts.Hours);
                }
                else if (ts.Hours >= 1)
                {
                    title1.text = string.Format(L.JigsawUI_8, ts.Hours, ts.Minutes);
                }
                else if (ts.Seconds >= 0)
                {
                    title1.text = string.Format(L.JigsawUI_9, ts.Minutes, ts.Seconds);
                }
                else
                {
                    title1.text = L.JigsawUI_10;
                }
            }
            else if (InstanceM.isJigsawTime())
            {
                title2.text = string.Empty;
                TimeSpan ts = GameUtil.GetTimeSpan(ActivityM.festivalActivityEndTime);
                if (ts.Days >= 1)
                {
                    title1.text = string.Format(L.JigsawUI_51, ts.Days, ts.Hours);
                }
                else if (ts.Hours >= 1)
                {
                    title1.text = string.Format(L.JigsawUI_52, ts.Hours, ts.Minutes);
                }
                else if (ts.Seconds >= 0)
                {
                    title1.text = string.Format(L.JigsawUI_53, ts.Minutes, ts.Seconds);
                }
            }
            else
            {
                // When neither phase is active the closed title is shown and the once-a-second
                // repeat stops.
                title1.text = L.JigsawUI_10;
                CancelInvoke("UpdateFestivalTime");
            }
        }
    }

    void RedrawGrid()
    {
        ClearGrid();
        LPCMapping data = JigsawM.GetUserSuitData(suitID);
        // While the suit is in its jigsaw_ac period, or the player owns the full limit, no cells
        // are built. The grid stays empty, and activity buttons are grayed with cost codes -1 and
        // -2.
        if (JigsawM.GetJigsawAC(suitID) > Communicate.ServerTime ||
            data["own"].AsInt == JigsawM.GetJigsawLimit(suitID))
        {
            if (IsWorldCup || IsNational || IsGangMedal ||IsChristmas || IsTournament || IsSpring || IsAnnual ||  IsCrossWar)
            {
                buttonOb1.GetComponent<JigsawBtn>().ActivitySet(-1, null, percent, isSpecialActivity());
                buttonOb2.GetComponent<JigsawBtn>().ActivitySet(-2, null, percent, isSpecialActivity());
                buttonOb1.GetComponent<JigsawBtn>().SetGray(true);
                buttonOb2.GetComponent<JigsawBtn>().SetGray(true);
            }
            if (data["own"].AsInt == JigsawM.GetJigsawLimit(suitID))
            {
                IRow row = JigsawM.GetJigsawSuitRow(suitID);
                string str = string.Format(L.JigsawUI_26, row.Query<string>("name"), "[ffc75a]",
                    (JigsawM.IsGetPetBonus(suitID) ? L.JigsawUI_27 : L.JigsawUI_28));
                info.text = str;
            }
            return;
        }
        int chipNum = JigsawM.GetJigsawChipNum(suitID);
        // The side is the integer square root of the chip count: 9 gives 3 and 16 gives 4, and 10
        // also gives 3, so extra chips get no cell. The chip count must be at least 1, because a
        // side of 0 would make the integer division below throw.
        gridNum = (int)Mathf.Sqrt(chipNum);
        int tLength = maxLength / gridNum;
        // An 11x11 grid uses 22-pixel cells rather than 240 / 11 = 21.
        if (gridNum == 11)
        {
            tLength = 22;
        }
        grid.cellWidth = tLength;
        grid.cellHeight = tLength;
        grid.maxPerLine = gridNum;
        BitArray config = JigsawM.GetJigsawChipDataByID(suitID);
        for (int i = 0; i < gridNum; i++)
        {
            for (int j = 0; j < gridNum; j++)
            {
                GameObject ob = GameObjectLoader.InstantiateLayer(gridItem, grid.transform);
                // Bit i * gridNum + j of the suit's chip data decides whether cell (i, j) starts
                // lit or dark.
                if (config.Get(i * gridNum + j))
                {
                    ob.GetComponent<UISprite>().spriteName = gridNum + "Light";
                }
                else
                {
                    ob.GetComponent<UISprite>().spriteName = gridNum + "Dark";
                }
                ob.GetComponent<UISprite>().MakePixelPerfect();
                ob.name = "Grid-" + i + "-" + j;
                ob.SetActive(true);
                items.Add(ob);
            }
        }
        grid.Reposition();
    }

    public void ClearGrid()
    {
        foreach (GameObject ob in items)
        {
            // Unity destroys objects at the end of the frame, so cells are moved out of the grid
            // first. Otherwise a Reposition in the same frame would still lay them out.
            ob.transform.parent = grid.transform.parent;
            GameObject.DestroyObject(ob);
        }
        items.Clear();
    }

    bool CheckEquip()
    {
        int classId = JigsawM.GetEquipClassID(suitID);
        if (classId > 0)
        {
            Property equip = JigsawM.GetMyEquipByClassID(classId);
            if (equip == null)
            {
                return true;
            }
            int gemCost = equip.QueryAttrib("blacksmith_gem_cost");
            if (gemCost > 0)
            {
                string name = JigsawM.GetJigsawName(suitID);
                int color = equip.QueryAttrib("color");
                string colorName = ColorLPC.GetNGUIColor(color.ToString());
                int cost = equip.QueryAttrib("blacksmith_gem_cost");
                MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.JigsawUI_67, colorName, name, "[b6ff83]", cost),
                    (GameObject dialog) =>
                    {

                    }
                );
            }
        }
        return false;
    }

    void UpdateBtn()
    {
        LPCMapping data = JigsawM.GetUserSuitData(suitID);
        // With daily_gem at 1, no gem pick remains; with daily_money at 2, 3 money picks remain.
        dailyGem = 1 - data["daily_gem"].AsInt;
        dailyMoney = 5 - data["daily_money"].AsInt;
        // A changed "own" count means the suit was completed or reset, so the grid is rebuilt
        // before the buttons are set.
        if( own != -1 && own != data["own"].AsInt )
        {
            RedrawGrid();
        }
        own = data["own"].AsInt;
        int disableChipSum = JigsawM.GetDisableChipList(suitID).Count;
        //节日
        if (IsNational || IsGangMedal ||IsChristmas || IsTournament || IsSpring || IsAnnual || IsCrossWar || IsWorldCup)
        {
            // Activity modes show no money or times. When no chip is missing, or the limit is
            // reached, both buttons are grayed with the -1 and -2 cost codes.
            if (disableChipSum == 0 || own == JigsawM.GetJigsawLimit(suitID))
            {
                buttonOb1.GetComponent<JigsawBtn>().ActivitySet(-1, null, percent, isSpecialActivity());
                buttonOb2.GetComponent<JigsawBtn>().ActivitySet(-2, null, percent, isSpecialActivity());
                buttonOb1.GetComponent<JigsawBtn>().SetGray(true);
                buttonOb2.GetComponent<JigsawBtn>().SetGray(true);
            }
            else if (JigsawM.GetJigsawAC(suitID) > Communicate.ServerTime ||
                     data["own"].AsInt == JigsawM.GetJigsawLimit(suitID) ||
                     JigsawM.GetDisableChipList(suitID).Count == 0)
            {
                buttonOb1.GetComponent<JigsawBtn>().SetGray(true);
                buttonOb2.GetComponent<JigsawBtn>().SetGray(true);
            }
            else
            {
                Texture iconRes = null;
                if (IsChristmas)
                {
                    iconRes = christmasChipIcon;
                }
                else if (IsGangMedal)
                {
                    iconRes = gangMedalIcon;
                }
                else if (IsNational)
                {
                    iconRes = chipIcon;
                }
                else if (IsSpring)
                {
                    iconRes = springChipIcon;
                }
                else if (IsAnnual)
                {
                    iconRes = springChipIcon;
                }
                else if (IsTournament)
                {
                    iconRes = darkCrestIcon;
                }
                else if (IsCrossWar)
                {
                    iconRes = darkCrestIcon;
                }
                else if (IsWorldCup)
                {
                    iconRes = darkCrestIcon;
                }
                buttonOb1.GetComponent<JigsawBtn>().ActivitySet(0, iconRes, percent, isSpecialActivity());
                // The gem button's cost is the per-chip gem cost times the missing chips; for
                // example 10 per chip with 4 missing shows 40. The chip button shows a cost of 0,
                // and IsActivityStart checks the chip balance instead.
                buttonOb2.GetComponent<JigsawBtn>().ActivitySet(JigsawM.GetJigsawPickGemCost(suitID, own) * disableChipSum,
                    iconRes, percent, isSpecialActivity());
                buttonOb1.GetComponent<JigsawBtn>().SetGray(false);
                if ((IsSpring && !CanSpringJigsaw())
                    || (IsAnnual && !CanAnnualJigsaw()))
                {
                    buttonOb1.GetComponent<JigsawBtn>().SetGray(true);
                    buttonOb2.GetComponent<JigsawBtn>().SetGray(true);
                }
                else
                {
                    // With percent at 30, gem picks stay gray until progress reaches 0.3, or while
                    // no daily gem pick remains.
                    if (percent > 0)
                    {
                        if (JigsawM.GetJigsawProgressPercent(suitID) < percent * 0.01f || dailyGem == 0)
                        {
                            buttonOb2.GetComponent<JigsawBtn>().SetGray(true);
                        }
                        else
                        {
                            buttonOb2.GetComponent<JigsawBtn>().SetGray(false);
                        }
                    }
                    else
                    {
                        buttonOb2.GetComponent<JigsawBtn>().SetGray(false);
                    }
                }
            }
            if (IsNational)
            {
                title2.text = L.JigsawUI_29;
            }
            else if (IsChristmas)
            {
                title2.text = L.JigsawUI_50;
            }
            else if (IsSpring)
            {
                title2.text = L.JigsawUI_56;
            }
            else if (IsAnnual)
            {
                title2.text = L.JigsawUI_69;
            }
            else
            {
                title2.text = string.Empty;
            }
        }
        else
        {
            // Normal suits show remaining daily picks and real costs. A cost of -1 is passed when
            // every chip is already owned.
            buttonOb1.GetComponent<JigsawBtn>().SetTimes(dailyMoney);
            buttonOb2.GetComponent<JigsawBtn>().SetTimes(dailyGem);
            if (disableChipSum == 0)
            {
                buttonOb1.GetComponent<JigsawBtn>().SetCost(-1);
                buttonOb2.GetComponent<JigsawBtn>().SetCost(-1);
            }
            else
            {
                buttonOb1.GetComponent<JigsawBtn>().SetCost(
                    JigsawM.GetJigsawPickMoneyCost(data["daily_money"].AsInt, suitID, own));
                buttonOb2.GetComponent<JigsawBtn>().SetCost(
                    JigsawM.GetJigsawPickGemCost(suitID, own) * disableChipSum);
            }
            if (JigsawM.GetJigsawAC(suitID) > Communicate.ServerTime ||
                     data["own"].AsInt == JigsawM.GetJigsawLimit(suitID) ||
                     JigsawM.GetDisableChipList(suitID).Count == 0)
            {
                buttonOb1.GetComponent<JigsawBtn>().SetGray(true);
                buttonOb2.GetComponent<JigsawBtn>().SetGray(true);
            }
            else
            {
                if (dailyMoney == 0)
                {
                    buttonOb1.GetComponent<JigsawBtn>().SetGray(true);
                }
                else
                {
                    buttonOb1.GetComponent<JigsawBtn>().SetGray(false);
                }
                if (dailyGem == 0)
                {
                    buttonOb2.GetComponent<JigsawBtn>().SetGray(true);
                }
                else
                {
                    buttonOb2.GetComponent<JigsawBtn>().SetGray(false);
                }
            }
            title1.text = string.Format(L.JigsawUI_30, data["faild"].AsInt);
            // The second title is the money cost at count 1 times 0.5 times "faild"; for example a
            // cost of 200 and faild 3 show 300.
            title2.text = string.Format(L.JigsawUI_31, "[ffc75a]",
                JigsawM.GetJigsawPickMoneyCost(1, suitID, own) * 0.5 * data["faild"].AsInt);
        }
        // The reward button is enabled, with its highlight effect, only once no chip is missing.
        if (disableChipSum == 0)
        {
            infoPanel.EnableButton(1, true, false);
            EffectHintTool.Get(infoPanel.GetButton(1)).AttachEffect("EffectPrefabs/ef_ui_008_1", infoPanel.GetButton(1).transform, new Vector3(-162.5f, 49.5f, 0));
        }
        else
        {
            infoPanel.EnableButton(1, false, false);
            EffectHintTool.Get(infoPanel.GetButton(1)).DetachEffect();
        }
        infoPanel.UpdateText(JigsawM.GetJigsawSuitDesc(suitID));
    }

    bool IsActivityStart(bool isChip)
    {
        // Only chip picks check the balance of the mode's currency attribute; Btn2Clicked passes
        // false, and normal mode falls through to true.
        if (isChip)
        {
            if (IsNational)
            {
                int chipNum = ME.user.QueryAttrib("ac_ins_chip");
                if (chipNum == 0)
                {
                    MessageM.ShowMessage(L.JigsawUI_32);
                    return false;
                }
            }
            else if (IsGangMedal)
            {
                int chipNum = ME.user.QueryAttrib("gang_medal");
                if (chipNum == 0)
                {
                    MessageM.ShowMessage(L.JigsawUI_33);
                    return false;
                }
            }
            else if (IsChristmas)
            {
                int chipNum = ME.user.QueryAttrib("ac_ins_chip");
                if (chipNum == 0)
                {
                    MessageM.ShowMessage(L.JigsawUI_49);
                    return false;
                }
            }
            else if (IsSpring)
            {
                int chipNum = ME.user.QueryAttrib("ac_ins_chip");
                if (chipNum == 0)
                {
                    MessageM.ShowMessage(L.JigsawUI_57);
                    return false;
                }
            }
            else if (IsAnnual)
            {
                int chipNum = ME.user.QueryAttrib("ac_ins_chip");
                if (chipNum == 0)
                {
                    MessageM.ShowMessage(L.JigsawUI_68);
                    return false;
                }
            }
            else if (IsTournament)
            {
                int chipNum = ME.user.QueryAttrib("heraldry");
                if (chipNum == 0)
                {
                    MessageM.ShowMessage(L.JigsawUI_58);
                    return false;
                }
            }
            else if (IsCrossWar)
            {
                int chipNum = ME.user.QueryAttrib("cross_chip");
                if (chipNum == 0)
                {
                    MessageM.ShowMessage(L.JigsawUI_63);
                    return false;
                }
            }
            else if (IsWorldCup)
            {
                int chipNum = ME.user.QueryAttrib("world_cup_chip");
                if (chipNum == 0)
                {
                    MessageM.ShowMessage(L.JigsawUI_73);
                    return false;
                }
            }
        }
        return true;
    }

    void Btn1Clicked(GameObject sender)
    {
        // Checks run in a fixed order: the festival unlock, the ownership limit, missing chips,
        // the currency balance, and then the normal-mode limits. The first failure shows its
        // message and stops.
        if ((IsSpring && !CanSpringJigsaw())
                    || (IsAnnual && !CanAnnualJigsaw()))
        {
            return;
        }
        LPCMapping data = JigsawM.GetUserSuitData(suitID);
        if (data["own"].AsInt == JigsawM.GetJigsawLimit(suitID))
        {
            MessageM.ShowMessage(L.JigsawUI_34);
            return;
        }
        if (JigsawM.GetDisableChipList(suitID).Count == 0)
        {
            MessageM.ShowMessage(L.JigsawUI_35);
            return;
        }
        //节日
        if (!IsActivityStart(true))
        {
            return;
        }
        // Festival modes skip the cooldown, daily-limit and money checks; activity modes still go
        // through them.
        if (!IsNational && !IsChristmas && !IsSpring && !IsAnnual)
        {
            if (JigsawM.GetJigsawAC(suitID) > Communicate.ServerTime)
            {
                MessageM.ShowMessage(L.JigsawUI_36);
                return;
            }
            if (dailyMoney <= 0)
            {
                MessageM.ShowMessage(L.JigsawUI_37);
                return;
            }
            if (ME.user.QueryAttrib("money") < JigsawM.GetJigsawPickMoneyCost(data["daily_money"].AsInt, suitID, own))
            {
                MessageM.ShowMessage(L.JigsawUI_38);
                return;
            }
        }
        // A click within 5000 ticks of the last accepted one is ignored silently. UpdateGrid
        // clears this wait once the server replies.
        if (GameUtil.Tick - ti < 5000)
        {
            return;
        }
        ti = GameUtil.Tick;
        if (suitID > 0)
        {
            CmdPickJigsawChip.Go(suitID, 0);
        }
    }
    void Btn2Clicked(GameObject sender)
    {
        if ((IsSpring && !CanSpringJigsaw())
            || (IsAnnual && !CanAnnualJigsaw()))
        {
            return;
        }
        //节日
        if (!IsActivityStart(false))
        {
            return;
        }
        LPCMapping data = JigsawM.GetUserSuitData(suitID);
        if (data["own"].AsInt == JigsawM.GetJigsawLimit(suitID))
        {
            MessageM.ShowMessage(L.JigsawUI_39);
            return;
        }
        if (JigsawM.GetDisableChipList(suitID).Count == 0)
        {
            MessageM.ShowMessage(L.JigsawUI_40);
            return;
        }
        if (!IsNational && !IsChristmas && !IsSpring && !IsAnnual)
        {
            if (JigsawM.GetJigsawAC(suitID) > Communicate.ServerTime)
            {
                MessageM.ShowMessage(L.JigsawUI_41);
                return;
            }
            if (dailyGem <= 0)
            {
                MessageM.ShowMessage(L.JigsawUI_42);
                return;
            }
        }
        // When percent is 30, progress must be at least 0.3 before a gem pick is allowed; at 0.25
        // the message names the 30 percent needed.
        if (percent > 0)
        {
            if (JigsawM.GetJigsawProgressPercent(suitID) < percent * 0.01f)
            {
                MessageM.ShowMessage(string.Format(L.JigsawUI_44, percent));
                return;
            }
        }
        //钻石不够
        if (ME.user.QueryAttrib("gem") < JigsawM.GetJigsawPickGemCost(suitID, own) *
            JigsawM.GetDisableChipList(suitID).Count)
        {
            MenuFactory.ShowRechargeDialog();
            return;
        }
        if (suitID > 0)
        {
            string name = JigsawM.GetJigsawName(suitID);
            int gemCost = JigsawM.GetJigsawPickGemCost(suitID, own) * JigsawM.GetDisableChipList(suitID).Count;            
            string colorName = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(JigsawM.GetJigsawSuitColor(suitID)));
            MenuFactory.ShowBoolDialog( string.Empty,
                string.Format(L.JigsawUI_45, name, "[d9d9d9]", gemCost, colorName),
                (GameObject dialog) =>
                {
                    // The gem pick, mode 1, is sent only from the confirmation callback; the money
                    // pick sends mode 0.
                    CmdPickJigsawChip.Go(suitID, 1);
                }
            );
        }
    }

    /// <summary>
    /// Suit 44 needs progress 3 and suit 45 needs progress 5; suit 46 needs the JigsawM check. Any
    /// other suit is allowed.
    /// </summary>
    bool CanSpringJigsaw()
    {
        if (suitID == 44 && InstanceM.GetAcInstanceCp() < 3)
        {
            return false;
        }
        if (suitID == 45 && InstanceM.GetAcInstanceCp() < 5)
        {
            return false;
        }
        if (suitID == 46 && !JigsawM.EnableSpringLastJigsaw())
        {
            return false;
        }
        return true;
    }

    bool CanAnnualJigsaw()
    {
        if (suitID == 64 && InstanceM.GetAnnualCp() < 3)
        {
            return false;
        }
        if (suitID == 65 && InstanceM.GetAnnualCp() < 5)
        {
            return false;
        }
        if (suitID == 66 && !JigsawM.EnableAnnualLastJigsaw())
        {
            return false;
        }
        return true;
    }

    public void ShowActivityJigsaw(JigsawActivityType style, int suitId)
    {
        // Exactly one activity flag is set before InitGrid, because InitGrid and UpdateBtn read
        // these flags to choose currency, icons and costs.
        if (style == JigsawActivityType.GangMedal)
        {
            IsGangMedal = true;
        }
        else if (style == JigsawActivityType.Tournament)
        {
            IsTournament = true;
        }
        else if (style == JigsawActivityType.CrossWar)
        {
            IsCrossWar = true;
        }
        else if (style == JigsawActivityType.WorldCup)
        {
            IsWorldCup = true;
        }
        InitGrid(suitId);
    }


    /// <summary>
    /// Progress threshold in whole percent for gem picks: 30 for activity modes and for festival
    /// suits other than 46 and 66, otherwise 0, which turns the check off.
    /// </summary>
    int percent
    {
        get
        {
            if (IsWorldCup || IsGangMedal || IsTournament || IsCrossWar || (IsSpring && suitID != 46) 
                || (IsAnnual && suitID != 66))
            {
                return 30;
            }
            return 0;
        }
    }

    /// <summary>
    /// Passed to every JigsawBtn.ActivitySet call; annual mode alone does not make it true.
    /// </summary>
    bool isSpecialActivity()
    {
        return IsGangMedal || IsTournament || IsCrossWar || IsSpring || IsChristmas || IsNational || IsWorldCup;
    }
}
