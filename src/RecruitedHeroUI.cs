/*
 * Shows the recruit screen for one hero and drives its actions: unlocking, recruiting, and
 * extracting a skill or lineage, each paid in the hero's soul currency (sp, bsp or gsp). Show
 * opens the screen if needed and stores petID and isLock. Init wires server-message hooks, baggage
 * events and sp/bsp/gsp field triggers under keys built from the instance ID, and OnDestroy
 * removes them with the same keys. Start loads the pet into the slot and asks the server for its
 * data. Each MSG_RECRUIT_PET_INFO reply refreshes the text and rebuilds the buttons through
 * ResetBtnState. Gold heroes may cover a gsp shortfall with gems.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class RecruitedHeroUI: RecruitedPetUI
{
    public const string OnUnlockPetEventHandler = "OnUnlockPetEventHandler";

    public Texture lockIcon;
    public GameObject lockBtn;

    /// <summary>
    /// ID of the hero this screen shows; set by Show and used by Start and by both activation
    /// paths.
    /// </summary>
    public int petID;
    /// <summary>
    /// True while the hero cannot be used yet; ResetBtnState then offers only return and unlock,
    /// and OnMsgComingEventHandler copies it from the pet's isInvalid flag.
    /// </summary>
    public bool isLock;
    /// <summary>
    /// Slot holding the shown hero; most handlers read slot.Pet, so they assume Start has filled
    /// it.
    /// </summary>
    public RecruitedPetSlot slot;

    public override void Init()
    {
        // The static instance lets Show tell whether the screen already exists.
        instance = this;
        GameObject bgPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(bgPrefab, transform.FindChild("Panel"));

        // The hook key joins the instance ID and the file name; OnDestroy must build the same
        // string, or the hook stays registered after the screen is gone.
        MsgM.RegisterDoneHook("MSG_RECRUIT_PET_INFO", gameObject.GetInstanceID().ToString() + "RecruitedHeroUI.cs", OnMsgComingEventHandler);
        MsgM.RegisterDoneHook("MSG_NEW_RECRUITABLE_PET", gameObject.GetInstanceID().ToString() + "RecruitedHeroUI.cs", OnActiveMsgEventHandler);


        ME.user.baggage.eventCarryChange += OnBaggageEventHandler;
        // The trigger names end in "sp", "bsp" and "gsp" after the instance ID, so each screen
        // instance has its own keys; OnDestroy removes these three.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "sp", new string[] { "sp" }, new Task(OnSPChanged));
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "bsp", new string[] { "bsp" }, new Task(OnBSPChanged));
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "gsp", new string[] { "gsp" }, new Task(OnGSPChanged));


        GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject infoPanelObj = GameObjectLoader.InstantiateLayer(prefab, transform);
        infoPanel = infoPanelObj.GetComponent<ScrollInfoPanel>();
        infoPanel.AddAttribInfo("money", moneyIcon);
        infoPanel.AddAttribInfo("gem", gemIcon);

        // Starts with only return and unlock; the full button set comes later from ResetBtnState
        // once pet data arrives.
        infoPanel.ClearButton();
        returnBtn = infoPanel.AddButton(returnIcon, delegate(int index)
        {
            WorldMapControl.Show();
        });
        lockBtn = infoPanel.AddButton(lockIcon, delegate(int index)
        {
            OnUnLockEventHandler(lockBtn);
        });

        RecruitedPetSlots.curSlot = slot;
    }

    /// <summary>
    /// If no screen exists, the prefab is opened asynchronously, put under the full-screen hard
    /// point, and Show is called again from the callback so petID and isLock are stored on the new
    /// instance.
    /// </summary>
    public static void Show(int petID, bool isLock)
    {
        if (instance == null)
        {
            FullScreenUICtr.Open("prefabs/newPetRecruit/HeroRecruitUI", (FullScreenUICtr.OpenFunc)delegate(UnityEngine.GameObject prefab)
            {
                GameObject _FullScreenHardPoint = FullScreenHardPoint.instance.gameObject;
                GameObject heroRecruitUI = GameObjectLoader.Instantiate(prefab, _FullScreenHardPoint.transform);
                heroRecruitUI.name = "HeroRecruitUI";
                RecruitedHeroUI.Show(petID, isLock);
            });
            return;
        }
        (instance as RecruitedHeroUI).petID = petID;
        (instance as RecruitedHeroUI).isLock = isLock;
    }

    private void Start()
    {
        // The setup runs through Scheduler.Call instead of directly in Start, so it is deferred.
        Scheduler.Call(delegate()
        {
            whiteSP.text = string.Format("{0}{1}", "[b6ff83]", ME.user.Query<int>("sp"));
            blueSP.text = string.Format("{0}{1}", COLOR.BLUE_COLOR, ME.user.Query<int>("bsp"));
            goldSP.text = string.Format("{0}{1}", COLOR.GOLD_COLOR, ME.user.Query<int>("gsp"));


            // The server reply comes back as MSG_RECRUIT_PET_INFO and is handled by
            // OnMsgComingEventHandler.
            CmdFetchPetData.Go(petID);
            RecruitedPet pet = new RecruitedPet(petID);
            slot.FillTheSlot(pet);
            RecruitedPetSlot.lastSlotId = petID;

            transform.GetComponentInChildren<RecruitedHeroDesc>().SetRecruitedHeroDesc(petID);

            // The config short description is shown first; the server reply later replaces it with
            // the recruit description or conditions.
            IRow row = GameConfig_ios_pet.instance.FindByKey("id", petID);
            if (row != null)
            {
                infoPanel.UpdateText(row.Query<string>("short_desc"));
            }
        });
    }

    private void OnDestroy()
    {

        Scheduler.Call(delegate()
        {
            // These keys must match the ones built in Init exactly, or the triggers and hooks
            // outlive this object.
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "sp");
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "bsp");
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "gsp");
            MsgM.RemoveDoneHook("MSG_RECRUIT_PET_INFO", gameObject.GetInstanceID().ToString() + "RecruitedHeroUI.cs");
            MsgM.RemoveDoneHook("MSG_NEW_RECRUITABLE_PET", gameObject.GetInstanceID().ToString() + "RecruitedHeroUI.cs");

            ME.user.baggage.eventCarryChange -= OnBaggageEventHandler;
            instance = null;
        });
    }

    void OnUnLockEventHandler(GameObject sender)
    {

        // 高级英雄时
        if (slot.Pet.petType == PetType.HERO_IN_GOLD)
        {
            int cost = 0;
            // A missing "gsp" entry leaves the cost at 0, so the hero can be unlocked for free.
            if (slot.Pet.petActiveCost.AsMapping.ContainsKey("gsp"))
            {
                cost = slot.Pet.petActiveCost.AsMapping["gsp"].AsInt;
            }

            // 当金魂不够时，用元宝来凑
            if (cost > ME.user.QueryAttrib("gsp"))
            {
                // Example: cost 10 and 4 gsp owned give deltaGSP 6; the dialog shows 6 and 6 ×
                // ONE_GEM_TO_GOLD_SOUL, and confirming needs at least 6 gems.
                int deltaGSP = cost - ME.user.QueryAttrib("gsp");
                MenuFactory.ShowBoolDialog(string.Format(L.RecruitedHeroUI_1, deltaGSP, deltaGSP * COST.ONE_GEM_TO_GOLD_SOUL),
                    string.Format(L.RecruitedHeroUI_2, cost, slot.Pet.Name, COLOR.GOLD_COLOR, COLOR.GREY_COLOR),
                    delegate(UnityEngine.GameObject dialog)
                    {

                        // The gem balance is read when the player confirms, not when the dialog
                        // opens.
                        if (ME.user.QueryAttrib("gem") < deltaGSP)
                        {
                            App.alart.Show(L.RecruitedHeroUI_3);
                            return;
                        }
                        CmdActivateMoorPet.Go(petID);
                    });
            }
            else
            {
                ActivateMoorPet(slot.Pet.petActiveCost);
            }
        }
        // 低级英雄时
        else
        {
            ActivateMoorPet(slot.Pet.petActiveCost);
        }
    }

    /// <summary>
    /// Picks the currency key, colour and name from the hero type and reads the cost from
    /// activeCost under that key. A type other than the three heroes leaves spType empty and the
    /// cost at 0.
    /// </summary>
    private void ActivateMoorPet(LPCValue activeCost)
    {
        string colorName = string.Empty;
        string spType = string.Empty;
        string color = string.Empty;
        int cost = 0;

        switch (slot.Pet.petType)
        {
            case PetType.HERO_IN_WHITE:
                colorName = L.RecruitedHeroUI_4;
                spType = "sp";
                color = COLOR.WHITE;
                if (activeCost.AsMapping.ContainsKey(spType))
                {
                    cost = activeCost.AsMapping[spType].AsInt;
                }
                
                break;
            case PetType.HERO_IN_BLUE:
                colorName = L.RecruitedHeroUI_5;
                spType = "bsp";
                color = COLOR.BLUE;
                if (activeCost.AsMapping.ContainsKey(spType))
                {
                    cost = activeCost.AsMapping[spType].AsInt;
                }
                break;
            case PetType.HERO_IN_GOLD:
                colorName = L.RecruitedHeroUI_6;
                spType = "gsp";
                color = COLOR.GOLD;
                if (activeCost.AsMapping.ContainsKey(spType))
                {
                    cost = activeCost.AsMapping[spType].AsInt;
                }
                break;
        }
        
        MenuFactory.ShowBoolDialog(string.Format(L.RecruitedHeroUI_7, cost, slot.Pet.Name, color, COLOR.GREY_COLOR, colorName),
            string.Empty,
            delegate(UnityEngine.GameObject dialog)
            {
                // The balance is checked when the player confirms, so a change while the dialog is
                // open is taken into account.
                if (cost > ME.user.QueryAttrib(spType))
                {
                    App.alart.Show(string.Format(L.RecruitedHeroUI_8, colorName));
                    return;
                }
                CmdActivateMoorPet.Go(petID);
            });
    }

    void OnMsgComingEventHandler(string cmd, LPCValue para)
    {
        // The message must carry an "id" entry. Replies for other pets skip the update but still
        // broadcast and rebuild the buttons below.
        int id = para.AsMapping["id"].AsInt;
        if (slot.Pet != null && slot.Pet.ID == id)
        {
            slot.Pet.UpdateThePet(para);
            
            // A valid pet shows its recruit description; an invalid one shows the conditions it
            // must meet.
            if (!slot.Pet.isInvalid)
            {
                infoPanel.UpdateText(slot.Pet.GetPetRecruitDes());
            }
            else
            {
                infoPanel.UpdateText(slot.Pet.GetPetRecruitCond());
            }
            RecruitedPetSkillSlots skillSlots = transform.GetComponentInChildren<RecruitedPetSkillSlots>();            
            if (skillSlots != null)
            {
                skillSlots.Redraw(slot);
            }
            // Keeps isLock in step with the server, so the ResetBtnState call below shows the
            // unlock button only while the pet is still invalid.
            isLock = slot.Pet.isInvalid;  
        }
        
        UIRoot.Broadcast(OnPetSelectedEvent, slot);
        ResetBtnState();
    }

    void OnActiveMsgEventHandler(string cmd, LPCValue para)
    {
        // Adds the four unlocked-state buttons, then asks the server again; that reply reaches
        // OnMsgComingEventHandler, which clears and rebuilds them through ResetBtnState.
        returnBtn = infoPanel.AddButton(returnIcon, delegate(int index)
        {
            WorldMapControl.Show();
        });
        recruitedBtn = infoPanel.AddButton(recruitedIcon, delegate(int index)
        {
            DoRecruitedHero();
        });
        refreshBtn = infoPanel.AddButton(refreshIcon, delegate(int index)
        {
            UIRoot.Broadcast(OnRefreshPetEvent, this);
        });
        fetchBtn = infoPanel.AddButton(fetchIcon, delegate(int index)
        {
            UIRoot.Broadcast(OnFetchPetEvent, this);
        });


        fetchBtn.gameObject.SetActive(false);

        CmdFetchPetData.Go(slot.Pet.ID);
    }

    /// <summary>
    /// Clears the panel and rebuilds it from isLock and the pet's recruited state, so each call
    /// starts from an empty button list.
    /// </summary>
    private void ResetBtnState()
    {
        infoPanel.ClearButton();
        if (!isLock)
        {
            returnBtn = infoPanel.AddButton(returnIcon, delegate(int index)
            {
                WorldMapControl.Show();
            });
            // A hero not yet recruited gets a visible recruit button before refresh; a recruited
            // one gets it after refresh and hidden, so recruitedBtn still points at a button on
            // this panel.
            if (!slot.Pet.IsRecruitedPet())
            {
                recruitedBtn = infoPanel.AddButton(recruitedIcon, delegate(int index)
                {
                    DoRecruitedHero();
                });
            }
            refreshBtn = infoPanel.AddButton(refreshIcon, delegate(int index)
            {
                UIRoot.Broadcast(OnRefreshPetEvent, this);
            });
            if (slot.Pet.IsRecruitedPet())
            {
                recruitedBtn = infoPanel.AddButton(recruitedIcon, delegate(int index)
                {
                    DoRecruitedHero();
                });
                recruitedBtn.gameObject.SetActive(false);
            }
            fetchBtn = infoPanel.AddButton(fetchIcon, delegate(int index)
            {
                DoFetchBlood();
            });
            // The fetch button is always created hidden here.
            fetchBtn.gameObject.SetActive(false);
        }
        else
        {
            returnBtn = infoPanel.AddButton(returnIcon, delegate(int index)
            {
                WorldMapControl.Show();
            });
            lockBtn = infoPanel.AddButton(lockIcon, delegate(int index)
            {
                OnUnLockEventHandler(lockBtn);
            });
        }
    }

    void OnBaggageEventHandler(string[] pos)
    {
        // Only a filled slot gets its recruited icon refreshed when carried items change.
        if (slot != null && slot.Pet != null)
        {            
            slot.SetPetRecruitedIcon();
        }
    }
    
    /// <summary>
    /// Uses the slot passed in, which hides the field of the same name. Empty or invalid pets
    /// return early and leave the current buttons unchanged.
    /// </summary>
    void OnPetSelectedEventHandler(RecruitedPetSlot slot)
    {
        if (slot.Pet == null || slot.Pet.isInvalid)
        {            
            return;
        }

        infoPanel.ClearButton();
        if (slot.Pet.IsRecruitedPet())
        {
            returnBtn = infoPanel.AddButton(returnIcon, delegate(int index)
            {
                WorldMapControl.Show();
            });
            refreshBtn = infoPanel.AddButton(refreshIcon, delegate(int index)
            {
                UIRoot.Broadcast(OnRefreshPetEvent, this);
            });
            recruitedBtn = infoPanel.AddButton(recruitedIcon, delegate(int index)
            {
                DoRecruitedHero();
            });
            recruitedBtn.gameObject.SetActive(false);
            fetchBtn = infoPanel.AddButton(fetchIcon, delegate(int index)
            {
                DoFetchBlood();
            });
            fetchBtn.gameObject.SetActive(false);
        }
        else
        {
            returnBtn = infoPanel.AddButton(returnIcon, delegate(int index)
            {
                WorldMapControl.Show();
            });
            recruitedBtn = infoPanel.AddButton(recruitedIcon, delegate(int index)
            {
                DoRecruitedHero();
            });
            refreshBtn = infoPanel.AddButton(refreshIcon, delegate(int index)
            {
                UIRoot.Broadcast(OnRefreshPetEvent, this);
            });
            fetchBtn = infoPanel.AddButton(fetchIcon, delegate(int index)
            {
                DoFetchBlood();
            });
            fetchBtn.gameObject.SetActive(false);
        }
    }

    private void DoRecruitedHero()
    {
        // 高级英雄
        if (slot.Pet.petType == PetType.HERO_IN_GOLD)
        {
            // The gsp recruit cost comes from the pet's glodSP field, not from petActiveCost as in
            // unlocking.
            if (slot.Pet.glodSP > ME.user.QueryAttrib("gsp"))
            {
                int deltaGSP = slot.Pet.glodSP - ME.user.QueryAttrib("gsp");
                MenuFactory.ShowBoolDialog(string.Format(L.RecruitedHeroUI_9, deltaGSP, deltaGSP * COST.ONE_GEM_TO_GOLD_SOUL),
                    string.Format(L.RecruitedHeroUI_10, slot.Pet.glodSP, COLOR.GOLD_COLOR, slot.Pet.Name, COLOR.GREY_COLOR),
                    delegate(UnityEngine.GameObject dialog)
                    {

                        if (ME.user.QueryAttrib("gem") < deltaGSP)
                        {
                            App.alart.Show(L.RecruitedHeroUI_11);
                            return;
                        }
                        CmdRecruitPet.Go(slot.Pet.ID);
                    });
            }
            else
            {
                RecruitPet();
            }
        }
        // 低级英雄
        else
        {
            RecruitPet();
        }
    } 

    /// <summary>
    /// Gets the cost from the pet's whiteSP, blueSP or glodSP field to match its type, then
    /// confirms and checks the matching balance before sending CmdRecruitPet.
    /// </summary>
    private void RecruitPet()
    {
        int cost = 0;
        string colorName = string.Empty;
        string spType = string.Empty;
        string color = string.Empty;
        switch (slot.Pet.petType)
        {
            case PetType.HERO_IN_WHITE:
                colorName = L.RecruitedHeroUI_12;
                spType = "sp";
                cost = slot.Pet.whiteSP;
                color = COLOR.WHITE;                
                break;
            case PetType.HERO_IN_BLUE:
                colorName = L.RecruitedHeroUI_13;
                spType = "bsp";
                cost = slot.Pet.blueSP;
                color = COLOR.BLUE;
                break;
            case PetType.HERO_IN_GOLD:
                colorName = L.RecruitedHeroUI_14;
                spType = "gsp";
                cost = slot.Pet.glodSP;
                color = COLOR.GOLD;
                break;        
        }
        MenuFactory.ShowBoolDialog(string.Format(L.RecruitedHeroUI_15, cost, color, slot.Pet.Name, COLOR.GREY_COLOR, colorName),
            string.Empty,
            delegate(UnityEngine.GameObject dialog)
            {
                if (cost > ME.user.QueryAttrib(spType))
                {
                    App.alart.Show(string.Format(L.RecruitedHeroUI_16, colorName));
                    return;
                }
                CmdRecruitPet.Go(slot.Pet.ID);
            });
    }

    /// <summary>
    /// With a skill slot selected, extracts that skill; with none selected, extracts the hero's
    /// lineage instead.
    /// </summary>
    private void DoFetchBlood()
    {
        if (RecruitedPetSkillSlots.lastSkillSlot != null)
        {            
            string title = string.Format(L.RecruitedHeroUI_17, "[FFFFFF]", SkillM.GetSkillColor(RecruitedPetSkillSlots.lastSkillSlot.lv), SkillM.GetSkillName(RecruitedPetSkillSlots.lastSkillSlot.skillID));
            MenuFactory.ShowBoolDialog(L.RecruitedHeroUI_18, title,
            delegate(UnityEngine.GameObject dialog)
            {
                // 检查有没有可用的技能刷新石
                if (SkillM.GetRefineSkillItem() < 1)
                {
                    App.alart.Show(L.RecruitedHeroUI_19);
                    return;
                }
                // An empty string from GetFreePos(1) means the bag has no free slot for the
                // extracted item.
                if (ME.user.baggage.GetFreePos(1) == string.Empty)
                {
                    App.alart.Show(L.RecruitedHeroUI_20);
                    return;
                }
                CmdExtractSkillFromRecruitPanel.Go(slot.Pet.ID, RecruitedPetSkillSlots.lastSkillSlot.skillID);
            });
        }
        else
        {
            // 高级英雄时
            if (slot.Pet.petType == PetType.HERO_IN_GOLD)
            {
                // 计算对应血统刷血费用
                int cost = (int)(ScriptM.Formula<int>("CALC_RECRUIT_GEM", slot.Pet.level, slot.Pet.petType) * 0.75f);

                if (cost > ME.user.QueryAttrib("gsp"))
                {
                    int deltaGSP = cost - ME.user.QueryAttrib("gsp");
                    string title = string.Format(L.RecruitedHeroUI_21, cost, COLOR.GOLD_COLOR, LineageM.GetLineageName(slot.Pet.PetLineage), COLOR.GREY_COLOR); 
                    MenuFactory.ShowBoolDialog(string.Format(L.RecruitedHeroUI_22, deltaGSP, deltaGSP * COST.ONE_GEM_TO_GOLD_SOUL), title,
                    delegate(UnityEngine.GameObject dialog)
                    {

                        if (ME.user.QueryAttrib("gem") < deltaGSP)
                        {
                            App.alart.Show(L.RecruitedHeroUI_23);
                            return;
                        }
                        CmdLineageExtract.Go(slot.Pet.ID);
                    });
                }
                else
                {
                    LineageExtract();
                }
            }
            // 低级英雄时
            else
            {
                LineageExtract();
            }
        }
    }

    /// <summary>
    /// Prices the lineage extraction with GetQuenchCost for the pet's type, confirms, and checks
    /// the matching soul balance before sending CmdLineageExtract.
    /// </summary>
    private void LineageExtract()
    {
        
        int fetchCost = slot.Pet.GetQuenchCost(slot.Pet.petType);        
        string colorName = string.Empty;
        string spType = string.Empty;
        string color = string.Empty;
        switch (slot.Pet.petType)
        {
            case PetType.HERO_IN_WHITE:
                colorName = L.RecruitedHeroUI_24;
                spType = "sp";
                color = COLOR.WHITE;
                break;
            case PetType.HERO_IN_BLUE:
                colorName = L.RecruitedHeroUI_25;
                spType = "bsp";
                color = COLOR.BLUE;
                break;
            case PetType.HERO_IN_GOLD:
                colorName = L.RecruitedHeroUI_26;
                spType = "gsp";
                color = COLOR.GOLD;
                break;
        }
        MenuFactory.ShowBoolDialog(string.Format(L.RecruitedHeroUI_27, fetchCost, color, LineageM.GetLineageName(slot.Pet.PetLineage), COLOR.GREY_COLOR, colorName),
            string.Empty,
            delegate(UnityEngine.GameObject dialog)
            {
                if (fetchCost > ME.user.QueryAttrib(spType))
                {
                    App.alart.Show(string.Format(L.RecruitedHeroUI_28, colorName));
                    return;
                }
                CmdLineageExtract.Go(slot.Pet.ID);
            });
    }
}
