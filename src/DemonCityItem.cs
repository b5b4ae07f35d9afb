/*
 * Drives one clickable round entry in the DemonCity list: Init binds it to the round whose index
 * matches, draws level, name, tag, icon and masks, and leaves it unselected. Clicks go through
 * OnClick to DemonCity.instance.Selected. The Select setter swaps the masks and adds the enter and
 * bonus buttons to the shared info panel. Those buttons call OnFight (tower entry or instance
 * teleport) and OnBonus. A database trigger registered in Awake and removed in OnDestroy, both
 * keyed by this GameObject's instance id, refreshes rounds when "ins_bonus" changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class DemonCityItem : MonoBehaviour
{
    public UISprite background;
    public UISprite selectedIcon;

    public UITexture icon;
    public UILabel level;
    public UILabel instanceName;
    public UISprite blackMask;
    public UISprite whiteMask;
    public UITexture tagTexture;

    /// <summary>
    /// Round shown by this item; it stays null until Init finds a match, and OnClick ignores clicks
    /// until then.
    /// </summary>
    public InstanceMapRound data;

    private GameObject bonusBtn;
    private GameObject enterBtn;
    public bool isDoing = false;
    public GameObject levelMask;
    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            // The key must match the one OnDestroy removes. On each "ins_bonus" change all rounds
            // are refreshed first, then the glow is dropped if this round has nothing left to
            // claim.
            Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "ins_bonus" }, Task.Make(delegate(object para, object[] list)
                {
                    DemonCity.instance.data.UpdateRounds();
                    if (data != null && !data.CanRecvBouns())
                    {
                        EffectHintTool.Get(gameObject).DetachEffect();
                    }
                }));

            this.level.text = string.Empty;
            this.instanceName.text = string.Empty;

            background.GetComponent<CButton>().ClickHandler += this.OnClick;
        });
    }

    void OnClick(GameObject sender)
    {
        if (data == null)
        {
            return;
        }

        // Only a round at or past MaxStep that can be entered is gated by CanFight; it shows the
        // message and stops before selection.
        if (data.step >= Logic.DemonCityM.MaxStep)
        {
            if (data.EnterEnable)
            {
                if (Logic.DemonCityM.CanFight(data.step) == false)
                {
                    MessageM.ShowMessage(L.DemonCityItem_5);
                    return;
                }
            }
        }

        if (data.EnterEnable)
        {
            DemonCity.instance.Selected = data.index;
        }
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            if (Logic.ME.isInGame)
            {
                Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
        });
    }

    /// <summary>
    /// Throws if DemonCity.instance.data.rounds has no round with this index; the instance argument
    /// is not read.
    /// </summary>
    public void Init(string instance, int index)
    {
        foreach (InstanceMapRound i in DemonCity.instance.data.rounds)
        {
            if (i.index == index)
            {
                data = i;
                break;
            }
        }

        if (data == null)
        {
            throw new Exception("不应该走到这里");
        }

        if (data.CanRecvBouns())
        {
            // Glow on the icon marks a claimable bonus; it is detached again by the trigger, the
            // bonus button or Select.
            EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", icon.transform.parent, icon.transform.localPosition);
        }
        else
        {
            EffectHintTool.Get(gameObject).DetachEffect();
        }

        this.level.text = "Lv." + data.Level;

        this.instanceName.text = data.DemonCityRoundCn();

        // Tag choice, traced: statuses 1 and 3 met but not 2 fall through to the else-if and get
        // tagList[4]. All three end at tagList[3]. Only 1 gives tagList[1], and 1 and 2 give
        // tagList[2]. Any other mix keeps tagList[0].
        tagTexture.mainTexture = DemonCity.instance.tagList[0];
        if (data.CheckStatus(L.DemonCityItem_1, 1) && data.CheckStatus(L.DemonCityItem_2, 1) && data.CheckStatus(L.DemonCityItem_3, 1))
        {
            tagTexture.mainTexture = DemonCity.instance.tagList[0];
        }
        if (data.CheckStatus(L.DemonCityItem_1, 1) && !data.CheckStatus(L.DemonCityItem_2, 1) && !data.CheckStatus(L.DemonCityItem_3, 1))
        {
            tagTexture.mainTexture = DemonCity.instance.tagList[1];
        }
        if (data.CheckStatus(L.DemonCityItem_1, 1) && data.CheckStatus(L.DemonCityItem_2, 1) && !data.CheckStatus(L.DemonCityItem_3, 1))
        {
            tagTexture.mainTexture = DemonCity.instance.tagList[2];
        }
        if (data.CheckStatus(L.DemonCityItem_1, 1) && data.CheckStatus(L.DemonCityItem_2, 1) && data.CheckStatus(L.DemonCityItem_3, 1))
        {
            tagTexture.mainTexture = DemonCity.instance.tagList[3];
        }
        else if (data.CheckStatus(L.DemonCityItem_1, 1) && !data.CheckStatus(L.DemonCityItem_2, 1) && data.CheckStatus(L.DemonCityItem_3, 1))
        {
            tagTexture.mainTexture = DemonCity.instance.tagList[4];
        }


        // Download completes through a callback, so the item may be destroyed by then; the null
        // check on icon covers that.
        ResourceCtr.DownLoad("Textures/monsterIcon/monstericon_" + TextureLoader.GetGappIcon(data.Icon), ob =>
        {
            if (icon != null)
            {
                icon.mainTexture = ob as Texture;
            }
        });

        selectedIcon.gameObject.SetActive(false);

        Vector3 pos = blackMask.transform.localPosition;
        if (data.EnterEnable)
        {
            // Enterable rounds push the black mask to z 1; locked ones bring it to -50 and hide
            // tag, level and level mask. The name also gets an NGUI colour prefix.
            this.blackMask.transform.localPosition = new Vector3(pos.x, pos.y, 1);
            this.instanceName.text = "[ffc75a]" + instanceName.text;
            this.blackMask.gameObject.SetActive(true);
            this.tagTexture.gameObject.SetActive(true);
            levelMask.SetActive(true);
            this.level.gameObject.SetActive(true);
        }
        else
        {
            this.blackMask.transform.localPosition = new Vector3(pos.x, pos.y, -50);
            this.instanceName.text = "[8e8e8e]" + instanceName.text;
            this.blackMask.gameObject.SetActive(true);
            this.whiteMask.gameObject.SetActive(false);
            this.tagTexture.gameObject.SetActive(false);
            this.level.gameObject.SetActive(false);
            levelMask.SetActive(false);
        }

        // Runs the setter so the item starts unselected. For enterable rounds this also refreshes
        // the title clue.
        this.Select = false;
    }




    public bool _select;
    public bool Select
    {
        get { return _select; }
        set
        {
            _select = value;
            // The flag is stored first, but a locked round returns before any visual or button
            // change.
            if (data.EnterEnable == false)
            {
                return;
            }
            // Remaining count is forced to 0 once every round is finished, then formatted into the
            // title clue.
            int remind = Logic.DemonCityM.GetRemindTimes();
            if (Logic.DemonCityM.AllFinished)
            {
                remind = 0;
            }
            DemonCity.instance.title.ChangeClue(data.Title + string.Format(L.DemonCityItem_4, remind));
            if (value == false)
            {
                selectedIcon.gameObject.SetActive(false);
                whiteMask.gameObject.SetActive(false);
                blackMask.gameObject.SetActive(true);
            }
            else
            {
                selectedIcon.gameObject.SetActive(true);
                blackMask.gameObject.SetActive(false);
                whiteMask.gameObject.SetActive(true);

                DemonCity.instance.AddCloseButton();


                // Enter button is added to the shared info panel each time this item is selected.
                // Its callback runs OnFight, then stops the icon's hint effect.
                enterBtn = DemonCity.instance.info.AddButton(DemonCity.instance.btEnter, delegate(int index)
                {
                    OnFight();
                    BtnEffectHint btHint = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);
                    if (btHint.isPlaying)
                    {
                        btHint.Stop();
                    }
                });
                BtnEffectHint hint = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);
                if (hint.isPlaying)
                {
                    hint.Stop();
                }

                Transform enterIcon = enterBtn.transform.FindChild("icon");
                
                // Hint is restarted only on the round at exactly MaxStep while not all rounds are
                // finished, after any earlier playing hint was stopped above.
                if (data.step == Logic.DemonCityM.MaxStep)
                {
                    if (Logic.DemonCityM.AllFinished == false)
                    {
                        BtnEffectHint btHint = BtnEffectHint.Get(enterIcon.gameObject);
                        if (!btHint.isPlaying) { btHint.Play(); }
                    }
                }


                if (data.CanRecvBouns())
                {
                    int bonusCount = data.CanRecvBonusNum();
                    // Picks a bonus button variant by claimable count, clamped to the list size.
                    // For example, 5 claimable with 3 variants uses btBonusList[2].
                    if (bonusCount > DemonCity.instance.btBonusList.Count)
                    {
                        bonusCount = DemonCity.instance.btBonusList.Count;
                    }
                    bonusBtn = DemonCity.instance.info.AddButton(DemonCity.instance.btBonusList[bonusCount - 1], delegate(int index)
                    {
                        OnBonus();
                        BtnEffectHint btHint = BtnEffectHint.Get(bonusBtn.transform.FindChild("icon").gameObject);
                        if (btHint.isPlaying)
                        {
                            btHint.Stop();
                        }
                        EffectHintTool.Get(gameObject).DetachEffect();
                    });
                    BtnEffectHint btHint2 = BtnEffectHint.Get(bonusBtn.transform.FindChild("icon").gameObject);
                    if (!btHint2.isPlaying) { btHint2.Play(); }
                    EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", icon.transform.parent, icon.transform.localPosition);
                }
                else
                {
                    EffectHintTool.Get(gameObject).DetachEffect();
                }

                this.SetInfo();

                DemonCity.instance.data.GetCurRound(data.index);
            }
        }
    }



    void OnFight()
    {
        // Already inside the room for this round, compared case-insensitively: the full-screen UI
        // is closed instead of entering again.
        if (Logic.InstanceM.GetNameEn(Logic.AroundM.dbase.Query("current_room/rno", 0)).ToLower() == data.En.ToLower())
        {
            FullScreenUICtr.Close();
            return;
        }

        Logic.LPC.LPCValue status = Logic.StatusM.QueryCondition(Logic.ME.user, "INSTANCE_TELEPORT");

        if (data.EnterEnable == false)
        {
            return;
        }

        // A step other than -1 means a tower round and goes to EnterTower. With -1, it teleports
        // only while the INSTANCE_TELEPORT status is active and names this round's Cn().
        Logic.ME.dbase.Set("world_map", 5);
        if (data.step != -1)
        {
            EnterTower();
            return;
        }

        string cn = data.Cn();
        if (Logic.ME.user.status.CheckStatus("INSTANCE_TELEPORT") && status != null && status.AsMapping["name"].AsString == cn)
        {
            // Round index 6 clears WorldMapControl.lastInstance before teleporting.
            if (data.index == 6)
            {
                WorldMapControl.lastInstance = string.Empty;
            }
            Logic.Operation.CmdInstanceTeleport.Go();
            DemonCity.Hide();
            return;
        }
    }


    private void EnterTower()
    {
        // Once set, nothing in this class clears isDoing, so repeat presses issue a single
        // LeaveThenEnter for "devil" at this round's step.
        if (isDoing) { return; }
        isDoing = true;
        WorldMapControl.LeaveThenEnter(delegate()
            {
                Logic.Operation.CmdEnterTaskInstance.Go("devil", data.step);
            });
    }

    void OnBonus()
    {
        DemonCity.instance.data.RecvCurBonus(data.index);
        // Claims through the shared data, then refreshes the current treasure's progress if one is
        // shown.
        if (DemonCity.instance.curTreasure != null)
        {
            DemonCity.instance.curTreasure.SetProgress();
        }
    }

    void SetInfo()
    {
        // The step description comes first, followed by one line per round bonus, in a scroll text
        // capped at 760 wide.
        List<string> infoText = new List<string>();
        infoText.Add(Logic.DemonCityM.FindDesc(data.step));
        infoText.AddRange(data.GetRoundBonusDesc());

        DemonCity.instance.info.scrollText.maxWidth = 760;

        DemonCity.instance.info.UpdateText(infoText);
    }
}
