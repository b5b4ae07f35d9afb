/*
 * Drives the equipment side of the baggage screen: it fills slot items for the user, or for the
 * object whose rid is in BaggageUI.player, from their baggage positions, and keeps one selected
 * slot. Assigning selected is the central step: it clears focus in the other baggage containers,
 * rebuilds the action buttons and costs in the shared BaggageUI info panel, and refreshes the item
 * description. Redraw decides which of the two slot containers is visible and calls
 * ShowPlayerEquip or ShowPetEquip to bind slot rids and locks. The button handlers send unequip,
 * book level, remould and devil level commands, and the MSG_OBJECT_UPDATED hook registered in
 * Start re-runs the selection when the selected item changes. The switch button toggles between
 * these equipment containers and the totem container.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using System.Linq;

using UnityEngine;


public class BaggageEquipContainer : MonoBehaviour
{
    /// <summary>
    /// Backing field for selected; SwitchToReShow and ReShowDesc assign it back through the
    /// property to rebuild the buttons without changing the selection.
    /// </summary>
    private BaggageEquipItem _selected;
    public CButton btnSwitch;
    public GameObject TotemContainer;
    public GameObject petEquipContainer;
    public GameObject playerEquipContainer;
    /// <summary>
    /// Tick of the last accepted book upgrade click, shared by both upgrade buttons; OnItemUpdate
    /// resets it to 0 so the next click is accepted at once.
    /// </summary>
    int ti;
    /// <summary>
    /// Starts true so the first ShowPetEquip registers the color trigger; UpdateBaggageEquip sets
    /// it false, and nothing shown sets it back, so later calls remove the trigger instead.
    /// </summary>
    private bool hasRefresh = true;
    
    /// <summary>
    /// Maps player slot child names to baggage position keys; the keys double as child names under
    /// playerEquipContainer, and pos2type below must stay its exact inverse.
    /// </summary>
    public static Dictionary<string, object> type2pos = GameUtil.NewMapping(
        "weapon", "0-0-0",
        "head", "0-0-1",
        "clothes", "0-0-2",
        "amulet", "0-0-3",
        "bracers", "0-0-4",
        "belt", "0-0-5",
        "shoes", "0-0-6",
        "ring", "0-0-7",
        "treasure", "0-0-8",
        "gem", "0-0-13",
        "devil", "0-0-15"
    );

    /// <summary>
    /// Inverse of type2pos, used by SetSelEquipItem to turn a position key such as "0-0-3" into the
    /// child name "amulet".
    /// </summary>
    public static Dictionary<string, object> pos2type = GameUtil.NewMapping(
        "0-0-0", "weapon",
        "0-0-1", "head",
        "0-0-2", "clothes",
        "0-0-3", "amulet",
        "0-0-4", "bracers",
        "0-0-5", "belt",
        "0-0-6", "shoes",
        "0-0-7", "ring",
        "0-0-8", "treasure",
        "0-0-13", "gem",
        "0-0-15", "devil"
    );

	/// <summary>
	/// Resolves the viewed object from BaggageUI.player on every read, so it follows changes to
	/// that rid and yields null while no rid is set.
	/// </summary>
	private Property pet
	{
		get
		{
            if (BaggageUI.player != null)
                return Rid.FindObjectByRid(BaggageUI.player);
            return null;
		}
	}

    public BaggageEquipItem selected
    {
        get
        {
            return _selected;
        }

        set
        {
            _selected = value;

			// Clears focus in the other two baggage containers before this slot takes it, so only
			// one item looks selected on the whole screen.
			BaggageUI.instance.bc.ItemLostFocus();
			BaggageUI.instance.btc.ItemLostFocus();
            BaggageUI.instance.HideBtnIcons();

            if (_selected != null && _selected.rid != null)
            {
                _selected.selected = true;

                Property prop = Rid.FindObjectByRid(_selected.rid);
				if (prop != null)
				{
                    // Counts the buttons added so far; each AddButton is followed by index++, so
                    // SetButtonCost receives the count that includes the button just added.
                    int index = 0;
                    if (PropertyM.IsEquipment(prop))
                    {
                        BaggageUI.instance.info.AddButton(
                            BaggageUI.instance.btDisboard,
                            delegate(int x)
                            {
                                BtnUnloadClick(null);
                            });
                        index ++;
                    }
                    // Book equipment only gets level buttons once the user is level 20 or higher;
                    // below that, or for other items, the money display is shown instead of gems.
                    if (PropertyM.IsBookEquip(prop) && ME.user.QueryAttrib("level") >= 20)
                    {
                        int nBookLevel = prop.Query<int>("book_level");
                        int nBookMax = prop.Query<int>("max_level", false);
                        // The upgrade buttons appear only below max_level; the gem upgrade button
                        // is added only when GetBookEquipUpgradeCost reports a gem cost above
                        // zero.
                        if (nBookLevel < nBookMax)
                        {
                            int nLineageCost = 0;
                            int nGemCost = 0;
                            PropertyDescM.GetBookEquipUpgradeCost(nBookLevel, ref nLineageCost, ref nGemCost);

                            BaggageUI.instance.info.AddButton(
                                BaggageUI.instance.btBookup0,
                                delegate(int x)
                                {
                                    BtnBookUp0Click(null);
                                });
                            index++;
                            BaggageUI.instance.info.SetButtonCost(index, nLineageCost, BaggageUI.instance.iconLineage);
                            if (nGemCost > 0)
                            {
                                BaggageUI.instance.info.AddButton(
                                    BaggageUI.instance.btBookup1,
                                    delegate(int x)
                                    {
                                        BtnBookUp1Click(null);
                                    });
                                index++;
                                BaggageUI.instance.info.SetButtonCost(index, nGemCost, BaggageUI.instance.iconGem);
                            }
                        }
                        // Downgrade is offered from level 2 upward, since level 1 cannot drop
                        // further.
                        if (nBookLevel > 1)
                        {
                            int nGemCost = 0;
                            BaggageUI.instance.info.AddButton(
                                BaggageUI.instance.btBookdown,
                                delegate(int x)
                                {
                                    BtnBookDownClick(null);
                                });
                            index++;
                            PropertyDescM.GetBookEquipDownCost(nBookLevel, ref nGemCost);
                            BaggageUI.instance.info.SetButtonCost(index, nGemCost, BaggageUI.instance.iconGem);
                        }
                        BaggageUI.instance.ShowGem();
                    }
                    else
                    {
                        BaggageUI.instance.ShowMoney();
                    }

                    // The remould button needs the blacksmith UI to be open, and a regular
                    // equipment piece whose slot level, looked up through the totem container, is
                    // at least 10.
                    if (BlackSmithUIM.isOpen
                        && PropertyM.IsEquipment(prop)
                        && !PropertyM.IsBookEquip(prop)
                        && !PropertyM.IsGemEquip(prop)
                    )
                    {
                        // 装备位置（不含公会装备、魔刃装备）符合要求
                        string equipPos = EquipM.SelectEquipPos(prop.Query<int>("equip_type"), BaggageUI.player);
                        if (BaggageTotemContainer.GetLevByEquipPos(equipPos) >= 10)
                        {
                            BaggageUI.instance.info.AddButton(
                                BaggageUI.instance.btRemould,
                                delegate(int x)
                                {
                                    BtnRemouldClick(null);
                                });
                            index++;
                        }
                    }
                    // Devil equipment buttons require user level 58; this branch calls ShowGem
                    // after the book branch, so it overrides the ShowMoney chosen there.
                    if (Logic.PropertyM.IsDevilEquip(prop) && ME.user.QueryAttrib("level") >= 58)
                    {
                        //判断装备是否达到当前最高等级
                        LPCValue subLevel = prop.Query<LPCValue>("devil_sub");
                        int nMax = prop.Query<int>("max_level", false);

                        int nCount = prop.Query<int>("sub_num");
                        // Starts at 10000 so the loop keeps the lowest sub level; for devil_sub
                        // [3, 5, 2] with sub_num 3 the result is 2, and with sub_num 0 it stays
                        // 10000.
                        int nLevel = 10000;
                        if (subLevel == null)
                            nLevel = 1;
                        else
                        {
                            for (int i = 0; i < nCount; i++)
                            {
                                if (subLevel.AsArray[i].AsInt < nLevel)
                                {
                                    nLevel = subLevel.AsArray[i].AsInt;
                                }
                            }
                        }


                        // Upgrading is offered while the lowest sub level is below max_level; the
                        // two costs computed here are not passed to any button.
                        if (nLevel < nMax)
                        {
                            int nGoldCost = 0;
                            int nGemCost = 0;
                            PropertyDescM.GetDevilEquipUpgradeCost(nLevel, ref nGoldCost, ref nGemCost);
                            
                            BaggageUI.instance.info.AddButton(BaggageUI.instance.btUpgrade, delegate(int x) { BtnDevilEquipUp(null); });
                            index++;
                        }

                        // A positive metal_cost marks a devil item that can be degraded, which
                        // matches the check BtnDevilEquipDown makes before asking for
                        // confirmation.
                        int iPrevLevel = prop.Query<int>("metal_cost");  
                        if (subLevel!=null && iPrevLevel > 0 )
                        {
                            int nGemCost = 28;
                            BaggageUI.instance.info.AddButton(BaggageUI.instance.btBookdown, delegate(int x) { BtnDevilEquipDown(null); });
                            index++;
                            BaggageUI.instance.info.SetButtonCost(index, nGemCost, BaggageUI.instance.iconGem);
                        }
                            BaggageUI.instance.ShowGem();
                    }

                }
            
                // Runs whenever the selection has a rid, even when no property was found for it.
                List<string> desc = PropertyDescM.GetDesc(prop, ME.GetRid());
                BaggageUI.instance.info.UpdateText(desc);
            }
            // Deselects every player and pet slot other than the new selection; FindChild on these
            // names assumes each slot child exists.
            foreach (string e in type2pos.Keys)
            {
                BaggageEquipItem item = U3DUtil.FindChild(
                    playerEquipContainer,
                    e ).GetComponent<BaggageEquipItem>();
                if (item != _selected)
                    item.selected = false;
            }

            foreach (string e in EquipM.petEquipPos)
            {
                BaggageEquipItem item = U3DUtil.FindChild(
                    petEquipContainer,
                    e).GetComponent<BaggageEquipItem>();
                if (item != _selected)
                    item.selected = false;
            }
        } 
    }
    /// <summary>
    /// Does nothing while an equipment container is already visible; otherwise it shows the
    /// container for the user or the viewed object and redraws it, then hides the totem container.
    /// The switch sprite becomes "totemBtn", and SwitchToReShow rebuilds the buttons for the kept
    /// selection.
    /// </summary>
    public void ShowBaggageEquipPanel()
    {
        if (playerEquipContainer.activeInHierarchy || petEquipContainer.activeInHierarchy)
            return;
        if (BaggageUI.player == ME.GetRid())
            playerEquipContainer.SetActive(true);
        else
            petEquipContainer.SetActive(true);

        Redraw();

        TotemContainer.SetActive(false);
        btnSwitch.GetComponent<UISprite>().spriteName = "totemBtn";

        SwitchToReShow();
    }
    /// <summary>
    /// Acts only while an equipment container is visible: it hides both of them, shows and redraws
    /// the totem container, and hands the button state to the totem container's SwitchToReShow.
    /// </summary>
    public void ShowBaggageTotemPanel()
    {
        if (playerEquipContainer.activeInHierarchy || petEquipContainer.activeInHierarchy)
        {
            playerEquipContainer.SetActive(false);
            petEquipContainer.SetActive(false);
            TotemContainer.SetActive(true);
            TotemContainer.GetComponent<BaggageTotemContainer>().Redraw();
            btnSwitch.GetComponent<UISprite>().spriteName = "equipBtn";
            BaggageUI.instance.ShowMoney();
            BaggageUI.instance.btc.SwitchToReShow();
        }

    }
    /// <summary>
    /// All wiring runs inside Scheduler.Call. The switch toggles panels, and every slot button
    /// ignores clicks on empty or locked slots before it becomes the selection.
    /// </summary>
    void Start()
    {
		Scheduler.Call(new Scheduler.SafeCallFunc(delegate()
		{
	        btnSwitch.ClickHandler += delegate(GameObject sender)
	        {
	            if (playerEquipContainer.activeInHierarchy || petEquipContainer.activeInHierarchy)
	                ShowBaggageTotemPanel();
	            else
	                ShowBaggageEquipPanel();
	        };
            
	        foreach (string s in type2pos.Keys)
	        {
	            CButton btn = U3DUtil.FindChild(
	                playerEquipContainer,
	                s.ToLower() ).GetComponent<CButton>();
	            btn.ClickHandler += delegate(GameObject sender)
	            {
	                BaggageEquipItem item = sender.GetComponent<BaggageEquipItem>();
                       if (string.IsNullOrEmpty(item.rid) || item.Lock)
                    {
                        return;
                    }
	                selected = item;
	            };
	        }

            foreach (string s in EquipM.petEquipPos)
            {
                CButton btn = U3DUtil.FindChild(
                    petEquipContainer,
                    s ).GetComponent<CButton>();
                btn.ClickHandler += delegate(GameObject sender)
                {
                    BaggageEquipItem item = sender.GetComponent<BaggageEquipItem>();
                    if (string.IsNullOrEmpty(item.rid) || item.Lock)
                    {
                        return;
                    }
                    selected = item;
                };
            }

			// 公会装备
			{
                // The book slot and the devil slot are named by EquipM fields rather than listed
                // in petEquipPos, so each gets its own handler here.
                CButton btn = U3DUtil.FindChild(
                    petEquipContainer,
					EquipM.bookEquipPos).GetComponent<CButton>();
                btn.ClickHandler += delegate(GameObject sender)
                {
                    BaggageEquipItem item = sender.GetComponent<BaggageEquipItem>();
                       if (string.IsNullOrEmpty(item.rid) || item.Lock)
                    {
                        return;
                    }
                    selected = item;
                };
            }
			{
                CButton btn = U3DUtil.FindChild(
                    petEquipContainer,
					EquipM.devilEquipPos).GetComponent<CButton>();
                btn.ClickHandler += delegate(GameObject sender)
                {
                    BaggageEquipItem item = sender.GetComponent<BaggageEquipItem>();
                       if (string.IsNullOrEmpty(item.rid) || item.Lock)
                    {
                        return;
                    }
                    selected = item;
                };
            }

	        // Users without "totem" data never see the switch button.
	        if (!IsTotemActive()) btnSwitch.gameObject.SetActive(false);

            // The hook name "bec_ItemUpdate" is the key OnDestroy uses to remove the same hook.
            MsgM.RegisterDoneHook("MSG_OBJECT_UPDATED", "bec_ItemUpdate", OnItemUpdate);
		}));
    }

	/// <summary>
	/// Unregisters the update hook and removes the pet trigger registered under this GameObject's
	/// instance ID, the same key ShowPetEquip uses.
	/// </summary>
	void OnDestroy()
	{
		Scheduler.Call(new Scheduler.SafeCallFunc(delegate()
		{
            MsgM.RemoveDoneHook("MSG_OBJECT_UPDATED", "bec_ItemUpdate");

			if (pet != null)
				pet.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
		}));
	}

	/// <summary>
	/// Removes the pet color trigger keyed by this GameObject's instance ID; it does nothing when
	/// no viewed object resolves.
	/// </summary>
	public void RemoveTrigger()
	{
		if (pet != null)
			pet.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
	}
    /// <summary>
    /// Returns false only when the user's "totem" value is undefined.
    /// </summary>
    private bool IsTotemActive()
    {
        bool isActive = true;
        LPCValue activeData = ME.user.Query("totem");
        if (activeData.IsUndefined) isActive = false;

        return isActive;
    }
    /// <summary>
    /// Clears the highlight on the player slots, the pet slots listed in petEquipPos and the book
    /// slot; the stored selection itself is left unchanged.
    /// </summary>
    public void ItemLostFocus()
    {
        foreach (string s in type2pos.Keys)
        {
            BaggageEquipItem btn = U3DUtil.FindChild(
                playerEquipContainer,
                s).GetComponent<BaggageEquipItem>();
            if (btn != null)
            {
                btn.selected = false;
            }
        }
        foreach (string s in EquipM.petEquipPos)
        {
            BaggageEquipItem btn = U3DUtil.FindChild(
                petEquipContainer,
                s).GetComponent<BaggageEquipItem>();
            if (btn != null)
            {
                btn.selected = false;
            }
        }
		{
            BaggageEquipItem btn = U3DUtil.FindChild(
                petEquipContainer,
				EquipM.bookEquipPos).GetComponent<BaggageEquipItem>();
            if (btn != null)
            {
                btn.selected = false;
            }
        }
    }
    /// <summary>
    /// The book position lives only in the pet container. Other positions are turned into player
    /// slot names through pos2type, and unknown keys are used as the child name directly. Nothing
    /// changes when the slot cannot be found.
    /// </summary>
    public void SetSelEquipItem(string pos)
    {
        if (pos == EquipM.bookEquipPos)
        {
            if (petEquipContainer == null)
                return;
            BaggageEquipItem item = U3DUtil.FindChild(
                petEquipContainer,
                pos).GetComponent<BaggageEquipItem>();
            if (item != null)
                selected = item;
        }
        else
        {
            string type = (pos2type.ContainsKey(pos) ? pos2type[pos].ToString() : pos);
            if (playerEquipContainer == null)
                return;
            GameObject slotObject = U3DUtil.FindChild(
                playerEquipContainer,
                type);
            BaggageEquipItem item = null;
            if (slotObject != null)
                item = slotObject.GetComponent<BaggageEquipItem>();
            if (item != null)
                selected = item;
        }
    }
    /// <summary>
    /// Reassigning the current selection re-runs the setter, which rebuilds the info panel buttons
    /// and the description after a panel switch.
    /// </summary>
    public void SwitchToReShow()
    {
        BaggageUI.instance.HideBtnIcons();

        if (_selected != null)
        {
            selected = _selected;
        }
    }
    /// <summary>
    /// Skips work unless an equipment container is visible; an empty or unresolvable
    /// BaggageUI.player falls back to the user's own rid.
    /// </summary>
    public void Redraw()
    {
        if (playerEquipContainer == null || petEquipContainer == null)
            return;
        if (!playerEquipContainer.activeInHierarchy && !petEquipContainer.activeInHierarchy)
            return;
        string user = BaggageUI.player;
        if (string.IsNullOrEmpty(user)
            || Rid.FindObjectByRid(user) == null)
            user = ME.GetRid();
        if (user == ME.GetRid())
        {
            playerEquipContainer.SetActive(true);
            petEquipContainer.SetActive(false);
            ShowPlayerEquip();
        }
        else
        {
            playerEquipContainer.SetActive(false);
            petEquipContainer.SetActive(true);
            ShowPetEquip();
        }
    }
    /// <summary>
    /// Slot rids always come from the user's own baggage, even when BaggageUI.player names another
    /// character.
    /// </summary>
    void ShowPlayerEquip()
    {
        string meRid = ME.GetRid();
        Container owner = Rid.FindObjectByRid(meRid) as Container;
        Char equipUser = Rid.FindObjectByRid(BaggageUI.player) as Char;
        List<string> canMixPos = new List<string>();

        foreach (string s in type2pos.Keys)
        {
            BaggageEquipItem btn = U3DUtil.FindChild(
                playerEquipContainer,
                s).GetComponent<BaggageEquipItem>();
            // The devil slot is hidden below user level 58 and is skipped entirely.
            if (s == "devil" && ME.user.QueryAttrib("level") < 58)
            {
                btn.gameObject.SetActive(false);
                continue;
            }

            if (PropertyM.IsUser(equipUser))
            {
                btn.Lock = false;

            }
            else
                {
                    string posString = type2pos[s] as string;
                    if (!canMixPos.Contains(posString))
                    {
                        btn.Lock = true;
                        continue;
                    }
                }
            
            Property prop = owner.baggage.GetCarryByPos(type2pos[s] as string);

            if (prop == null)
            {
                // An emptied slot drops the selection only when that slot is the selected one,
                // matched by both name and rid, so the info panel does not keep showing a removed
                // item.
                if (selected != null && selected.name == btn.name && selected.rid == btn.rid)
                    selected = null;
                btn.rid = null;
                btn.Lock = false;
            }
            else
            {
                btn.rid = prop.GetRid();
                btn.Lock = false;
            
             }
        }
    }

    /// <summary>
    /// Binds the pet container slots to the viewed object's baggage. The first pet slots up to the
    /// formula count are unlocked, and the book and devil slots are handled separately. The color
    /// trigger re-enters through UpdateBaggageEquip.
    /// </summary>
    void ShowPetEquip()
    {
        if (pet != null && pet.dbase != null && this != null && gameObject != null)
        {
            if (!hasRefresh)
            {
                pet.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
            else
            {
                pet.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "color" }, new Task(UpdateBaggageEquip));
                hasRefresh = true;
            }
        }

        
        Container owner = pet as Container;

        // Number of pet slots opened by the formula for this object; slot i is usable when i is
        // below it, so a result of 3 unlocks indices 0 to 2.
        int unlockedCount = ScriptM.Formula<int>("CALC_PET_EQUIP_POS_NUM", pet);

        for (int i = 0; i < EquipM.petEquipPos.Length; ++i)
        {
            string s = EquipM.petEquipPos[i];
            // A missing slot child ends the whole method, so the book and devil slots are not
            // refreshed either.
            if (petEquipContainer == null || U3DUtil.FindChild(petEquipContainer, s) == null) return;
            GameObject slotObject = U3DUtil.FindChild(petEquipContainer, s);
            if (slotObject == null || slotObject.GetComponent<BaggageEquipItem>() == null)
                return;
            BaggageEquipItem btn = slotObject.GetComponent<BaggageEquipItem>();
            if (i < unlockedCount)
                btn.Lock = false;
            else if (s == "0-0-15" && ME.user.QueryAttrib("level")> 58)
                btn.Lock = false;
            else
            {
                btn.Lock = true;
                continue;
            }
            
            Property prop = owner.baggage.GetCarryByPos(s);

            if (prop == null)
            {
                if (selected != null && selected.name == btn.name && selected.rid == btn.rid)
                    selected = null;
                btn.rid = null;
                btn.Lock = false;
            }
            else
            {
                btn.rid = prop.GetRid();
                btn.Lock = false;
            }
        }

		// 公会装备
		{
            BaggageEquipItem btn = U3DUtil.FindChild(
                petEquipContainer,
				EquipM.bookEquipPos).GetComponent<BaggageEquipItem>();
            if (btn != null)
			{
				// The book slot is never locked, unlike the counted pet slots.
				btn.Lock = false;
				Property prop = owner.baggage.GetCarryByPos(EquipM.bookEquipPos);

				if (prop == null)
				{
					if (selected != null && selected.name == btn.name && selected.rid == btn.rid)
						selected = null;
					btn.rid = null;
					btn.Lock = false;
				}
				else
				{
					btn.rid = prop.GetRid();
					btn.Lock = false;
				}
			}
        }

        // 魔刃符文
        {
            BaggageEquipItem btn = U3DUtil.FindChild(
                petEquipContainer,
                EquipM.devilEquipPos).GetComponent<BaggageEquipItem>();
            if (btn != null)
            {
                // Below user level 58 the devil slot is hidden and its rid is left as it was.
                if (ME.user.QueryAttrib("level") < 58)
                {
                    btn.gameObject.SetActive(false);
                }
                else
                {
                    btn.gameObject.SetActive(true);
                    btn.Lock = false;
                    Property prop = owner.baggage.GetCarryByPos(EquipM.devilEquipPos);

                    if (prop == null)
                    {
                        if (selected != null && selected.name == btn.name && selected.rid == btn.rid)
                            selected = null;
                        btn.rid = null;
                        btn.Lock = false;
                    }
                    else
                    {
                        btn.rid = prop.GetRid();
                        btn.Lock = false;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Needs a selection with a rid. Mission items go to a free position in container 125 and
    /// everything else to container 1; with no free position, or no property found, an alert is
    /// shown and nothing is sent.
    /// </summary>
    void BtnUnloadClick(GameObject sender)
    {
        string sourceRid = string.Empty;
        if (_selected != null && _selected.rid != null)
        {
            sourceRid = _selected.rid;
        }
        else
            return;
        string destPos = string.Empty;
        // 任务道具要放到“任务道具”里去 
        Property prop = Rid.FindObjectByRid(_selected.rid);
        if (prop != null)
        {
            if (prop.Query<int>("is_mission_item") == 1)
            {
                destPos = ContainerM.GetFreePos(ME.user, 125);
            }
            else
            {
                destPos = ContainerM.GetFreePos(ME.user, 1);
            }
        }
        if (string.IsNullOrEmpty(destPos))
        {
            App.alart.Show(L.BaggageEquipContainer_1);
            return;
        }

        // After sending the unequip command, the item is also unloaded locally from the viewed
        // object's container, without waiting for the server.
        CmdUnequip.Go(sourceRid, ME.GetRid(), destPos);
        Property petreq = Rid.FindObjectByRid(sourceRid);
        (Rid.FindObjectByRid(BaggageUI.player) as Container).UnloadProperty(petreq);
        NewBie.RecordNewbieOp("BaggageEquip", "Unload");
    }
    /// <summary>
    /// Clicks less than 5000 ticks after the last accepted one are ignored. For example, an accept
    /// at 10000 followed by a click at 12000 gives 2000, so that click is dropped. The newbie op is
    /// recorded even without a selection.
    /// </summary>
    void BtnBookUp0Click(GameObject sender)
    {
        if (Logic.GameUtil.Tick - ti < 5000)
        {
            return;
        }
        ti = GameUtil.Tick;
        if (_selected != null && _selected.rid != null)
        {
            string sourceRid = _selected.rid;
            CmdUpgradeBookLevel.Go(sourceRid, "lineage_point");
        }
        NewBie.RecordNewbieOp("BaggageEquip", "BookUp_Lineage");
    }
    /// <summary>
    /// Same throttle and shared ti as the lineage upgrade, but it pays with gems.
    /// </summary>
    void BtnBookUp1Click(GameObject sender)
    {
        if (Logic.GameUtil.Tick - ti < 5000)
        {
            return;
        }
        ti = GameUtil.Tick;
        if (_selected != null && _selected.rid != null)
        {
            string sourceRid = _selected.rid;
            CmdUpgradeBookLevel.Go(sourceRid, "gem");
        }
        NewBie.RecordNewbieOp("BaggageEquip", "BookUp_Gem");
    }
    /// <summary>
    /// Reads book_cost, which holds what was spent on the book, to show the refund. The downgrade
    /// fee comes from GetBookEquipDownCost, and a user with fewer gems than that fee gets an alert
    /// instead of the dialog.
    /// </summary>
    void BtnBookDownClick(GameObject sender)
    {
        if (_selected != null && _selected.rid != null)
        {
            string sourceRid = _selected.rid;
            int nLineageCost = 0;
            int nGemCost = 0;
            int nBookLevel = 0;
            string strName = string.Empty;

            Property prop = Rid.FindObjectByRid(sourceRid);
            if (prop != null)
            {
                strName = prop.Query<string>("name");
                nBookLevel = prop.Query<int>("book_level");
                LPCValue book_cost = prop.Query<LPCValue>("book_cost");
                if (book_cost != null && book_cost.IsMapping)
                {
                    if (book_cost.AsMapping.ContainsKey("lineage_point"))
                        nLineageCost = book_cost.AsMapping["lineage_point"].AsInt;
                    if (book_cost.AsMapping.ContainsKey("gem"))
                        nGemCost = book_cost.AsMapping["gem"].AsInt;
                }
            }
            if (nBookLevel > 1)
            {
                // 首先提示是否降级
                string strConfirm = string.Empty;
                int nGem2Cost = 0;
                // 消耗元宝总数
                PropertyDescM.GetBookEquipDownCost(nBookLevel, ref nGem2Cost);
                int nGem = ME.user.QueryGem();
                if (nGem < nGem2Cost)
                {
                    App.alart.Show(L.BaggageEquipContainer_2);
                    return;
                }
                // The message is chosen by which refunds are positive; when both are zero,
                // strConfirm stays empty and the dialog still opens.
                if (nLineageCost > 0 && nGemCost > 0)
                    strConfirm = string.Format(L.BaggageEquipContainer_3, "[d9d9d9]", strName, "[b6ff83]", nLineageCost, nGemCost, nGem2Cost);
                else if (nLineageCost > 0 && nGemCost <= 0)
                    strConfirm = string.Format(L.BaggageEquipContainer_4, "[d9d9d9]", strName, "[b6ff83]", nLineageCost, nGem2Cost);
                else if (nLineageCost <= 0 && nGemCost > 0)
                    strConfirm = string.Format(L.BaggageEquipContainer_5, "[d9d9d9]", strName, "[b6ff83]", nGemCost, nGem2Cost);
                
                MenuFactory.ShowBoolDialog(string.Empty, strConfirm, (dialog) => { DoDegradeBookLevel(); });
            }
            NewBie.RecordNewbieOp("BaggageEquip", "BookDown");
        }
    }

    /// <summary>
    /// Runs on confirmation and reads _selected at that moment, so a selection changed while the
    /// dialog was open is the one that gets downgraded.
    /// </summary>
    void DoDegradeBookLevel()
    {
        if (_selected != null && _selected.rid != null)
        {
            string sourceRid = _selected.rid;
            CmdDegradeBookLevel.Go(sourceRid);
        }
    }
    /// <summary>
    /// Expects para to be a mapping with a "rid" entry. The selected slot is redrawn only when it
    /// holds that rid and the totem container is not showing.
    /// </summary>
    void OnItemUpdate(string cmd, LPCValue para)
    {
        ti = 0;
        string rid = para.AsMapping["rid"].AsString;

        if (rid != string.Empty)
        {
            if (_selected != null)
            {
                if(_selected.rid == rid)
                {
                    if (!TotemContainer.activeSelf)
                    {
                        ReShowDesc(rid);
                        _selected.Redraw();
                    }
                }     
            }
        }
        
    }
    /// <summary>
    /// The null check catches a destroyed component when the trigger fires late. Clearing
    /// hasRefresh makes the following ShowPetEquip remove the trigger rather than add it again.
    /// </summary>
    public void UpdateBaggageEquip(object para, object[] list)
    {
        if (this == null)
            return;
        hasRefresh = false;
        ShowPetEquip();
    }
    /// <summary>
    /// Reassigning selected rebuilds the buttons, and the setter already updates the description;
    /// it is then set again from the same property.
    /// </summary>
    private void ReShowDesc(string strSelRID)
    {
        if (strSelRID.Length > 0)
        {
            Property prop = Rid.FindObjectByRid(strSelRID);
            if (prop != null)
            {
                selected = _selected;

                List<string> desc = PropertyDescM.GetDesc(prop, ME.GetRid() );
	            BaggageUI.instance.info.UpdateText(desc);
            }
        }
    }
    /// <summary>
    /// Assumes _selected is not null. Items whose color is NC_WHITE are refused with an alert, and
    /// any other item opens the blacksmith panel for its rid.
    /// </summary>
    void BtnRemouldClick(GameObject sender)
    {
        Property prop = null;
        if (string.IsNullOrEmpty(_selected.rid) || (prop = Rid.FindObjectByRid(_selected.rid)) == null)
            return;

        if (prop.Query<int>("color") == ColorLPC.NC_WHITE)
        {
            App.alart.Show(L.BaggageEquipContainer_6);
            return;
        }
        BlackSmithUI.ShowPanel(_selected.rid);
        
    }

    /// <summary>
    /// The prefab loads asynchronously, and the callback reads _selected.rid when it runs. If the
    /// fixed root object is missing, no panel opens.
    /// </summary>
    void BtnDevilEquipUp(GameObject sender)
    {
        if (_selected != null && _selected.rid != null)
        {
            ResourceCtr.DownLoad("prefabs/DevilEquip/ui_DevilEquip", (prefab) =>
            {
                GameObject root = GameObject.Find("/新界面/全屏界面挂载点");
                if(root == null)
                {
                    return;
                }
                GameObject devilEquipObject = GameObjectLoader.InstantiateLayer(prefab as GameObject, root.transform);
                devilEquipObject.GetComponent<DevilEquip>().SetDevilEquip(_selected.rid);
            });
        }
    }

    /// <summary>
    /// Only items with a positive metal_cost can be degraded. A user with fewer gems than
    /// COST.DEGRADE_DEVIL_COST is sent to the recharge dialog; everyone else is asked to confirm.
    /// </summary>
    void BtnDevilEquipDown(GameObject sender)
    {
        if (_selected != null && _selected.rid != null)
        {
            string sourceRid = _selected.rid;
            string strName = string.Empty;

            Property prop = Rid.FindObjectByRid(sourceRid);
            if (prop != null)
            {
                strName = prop.Query<string>("name");
                int metalCost = prop.Query<int>("metal_cost");

                if (metalCost > 0)
                {
                    string strConfirm = string.Empty;

                    int nGem = ME.user.QueryGem();
                    if (nGem < COST.DEGRADE_DEVIL_COST)
                    {
                        MenuFactory.ShowRechargeDialog();
                        return;
                    }
                    strConfirm = string.Format(L.BaggageContainerUI_32, "[d9d9d9]", strName, "[b6ff83]", metalCost, COST.DEGRADE_DEVIL_COST);

                    MenuFactory.ShowBoolDialog(string.Empty, strConfirm, (dialog) => { DoDegradeDevilLevel(); });
                }
            }
        }
    }
    /// <summary>
    /// Like DoDegradeBookLevel, it uses the selection at the moment of confirmation.
    /// </summary>
    void DoDegradeDevilLevel()
    {
        if (_selected != null && _selected.rid != null)
        {
            string sourceRid = _selected.rid;
            Logic.Operation.CmdDegradeDevilLevel.Go(sourceRid);
        }
    }
    
}
