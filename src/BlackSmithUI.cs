/*
 * Runs a blacksmith screen for one piece of equipment, which is looked up by a rid and shown as
 * four tab buttons over four panels. It also shows a gem-cost label and a shared scrolling info
 * panel with a return button. ShowPanel loads the prefab, whose Awake sets the static singleton
 * and wires the child objects. ShowPanel then calls SetRid, which registers a trigger that
 * refreshes the cost label whenever blacksmith_gem_cost changes. Start's setup returns early if no
 * equipment is found for the rid. The return button shows BaggageUI again and destroys the screen,
 * and OnDestroy removes the trigger using the same key that SetRid built.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlackSmithUI : MonoBehaviour
{
	public GameObject infoOb;
    public GameObject menuOb;

    public GameObject cinfoOb;
    public GameObject cmenuOb;

    public GameObject tagSprite;

    [HideInInspector]
    public List<GameObject> menuBtns = new List<GameObject>();
    [HideInInspector]
    public List<GameObject> panels = new List<GameObject>();
    [HideInInspector]
    public GameObject buyBtn;
    [HideInInspector]
    public UILabel costLab;
    [HideInInspector]
    public UILabel tipLab;

    public Texture returnTex;
    public Texture moneyTex;
    public Texture gemTex;
	
	[HideInInspector]
    public ScrollInfoPanel infoPanel;

    /// <summary>
    /// A value of -1 means no tab is selected yet, so MenuClicked has no previous panel to hide.
    /// </summary>
    private int selectIndex = -1;

    private string _rid;
    public string rid
    {
        get { return _rid; }
    }

    /// <summary>
    /// Assigned in Awake. GetEquipProp reads the rid through this field rather than through the
    /// instance it is called on.
    /// </summary>
    public static BlackSmithUI singleton;
    void Awake()
    {
        Scheduler.Call(()=>
            {
                singleton = this;
                
                menuBtns.Clear();
                panels.Clear();
                infoOb.SetActive(false);
                menuOb.SetActive(false);
                cinfoOb.SetActive(true);
                cmenuOb.SetActive(true);
                // The order Tag1 to Tag4 pairs with the order of panels below and with
                // BlackSmithUIM.totem, so button i shows panels[i] and is unlocked by totem[i].
                menuBtns.Add(U3DUtil.FindChildDeep(cmenuOb, "Tag1"));
                menuBtns.Add(U3DUtil.FindChildDeep(cmenuOb, "Tag2"));
                menuBtns.Add(U3DUtil.FindChildDeep(cmenuOb, "Tag3"));
                menuBtns.Add(U3DUtil.FindChildDeep(cmenuOb, "Tag4"));
                
                buyBtn = U3DUtil.FindChildDeep(cinfoOb, "Btn");
                costLab = U3DUtil.FindChildDeep(cinfoOb, "Label1").GetComponent<UILabel>();
                tipLab = U3DUtil.FindChildDeep(cinfoOb, "Label2").GetComponent<UILabel>();

                panels.Add(U3DUtil.FindChildDeep(gameObject, "Identify"));
                panels.Add(U3DUtil.FindChildDeep(gameObject, "Enchant_ixrinia"));
                panels.Add(U3DUtil.FindChildDeep(gameObject, "Refine"));
                panels.Add(U3DUtil.FindChildDeep(gameObject, "Enchase_ixrinia"));

                buyBtn.SetActive(false);
                tagSprite.SetActive(true);

                U3DUtil.GetComponentInChildren<CButton>(buyBtn).ClickHandler += DoBuy;

                GameObject infoPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
                // The info panel and the background are both placed under the first UIPanel found
                // among the children.
                GameObject newInfo = GameObjectLoader.InstantiateLayer(infoPrefab,GetComponentInChildren<UIPanel>().transform);
                infoPanel = newInfo.GetComponent<ScrollInfoPanel>();

                GameObject bgPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
                GameObjectLoader.InstantiateLayer(bgPrefab, GetComponentInChildren<UIPanel>().transform);

                infoPanel.AddAttribInfo("money", moneyTex);
                infoPanel.AddAttribInfo("gem", gemTex);

                // ClearButtons uses infoPanel, so it has to run after infoPanel is assigned above.
                ClearButtons();
            }
        );
    }

    // Use this for initialization
    void Start()
    {
		Scheduler.Call(()=>
          	{
				// With no equipment, Start returns before any tab handler is attached, which
				// leaves every tab unbound and no panel shown.
				if(GetEquipProp() == null)
				{
					return;
				}
				
		    	InitMenuBtn();		
				// MenuClicked ignores grayed buttons, so if the first tab is locked no panel opens
				// here.
				MenuClicked(menuBtns[0]);            
		        // Snapshot of the degree that EffEquip later compares against.
		        tempDegree = GetEquipDegree();
		        tipLab.text = L.BlackSmith_37;
		            
		        UpdateLabel();
				
				Coroutine.DispatchService(_Start(), gameObject, null, string.Empty);
          	}
        );
    }
	
	/// <summary>
	/// Waits until the screen is active in the hierarchy, then a further 100 ms, before hiding
	/// BaggageUI; _Destroy reverses this.
	/// </summary>
	IEnumerator _Start()
    {
		while(!gameObject.activeInHierarchy) {
			yield return null;
		}
		
		yield return new WaitForMSeconds(100);

		if (BaggageUI.instance != null) {
			BaggageUI.instance.gameObject.SetActive(false);
		}
    }

    void OnDestroy()
    {
		// The key matches the one SetRid registered, so the trigger owned by this instance is
		// removed.
		Logic.Property ownProp = string.IsNullOrEmpty(_rid) ? null : Logic.Rid.FindObjectByRid(_rid);
		if(ownProp != null)
		{
    		ownProp.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "BlackSmithUI");
		}
    }

    /// <summary>
    /// Loads the material shop prefab under the object named "新界面" and gives up if that object is
    /// missing. The selected tab decides the follow-up: index 1 (Enchant_ixrinia) opens the enchant
    /// view, index 3 (Enchase_ixrinia) opens the enchase view, and any other index only sets the
    /// title.
    /// </summary>
    void DoBuy(GameObject sender)
    {
        ResourceCtr.DownLoad("prefabs/BlackSmith/EnchantMat",
		(UnityEngine.Object prefab)=>
		{
			GameObject frontPanel = GameObject.Find("新界面");
			if (frontPanel == null)
			{
				return;
			}
			
            GameObjectLoader.InstantiateLayer(prefab as GameObject, frontPanel.transform);
			if(EnchantMatUI.singleton == null)
			{
				return;
			}
			
			EnchantMatUI.singleton.SetTitle(true);
			if(selectIndex == 1)
			{
				EnchantMatUI.singleton.EnchantBtnClick();   
			}
			else if(selectIndex == 3)
			{
				EnchantMatUI.singleton.EnchaseBtnClick();   
			}
		}, ResourceCtr.PRIORITY.HIGHT, 0);
    }

    void SetRid ( string value )
    {
        _rid = value;
		
		// The key combines the instance id with "BlackSmithUI", so two screens watching the same
		// equipment register separate triggers. GetEquipProp resolves the rid through singleton,
		// so this depends on singleton already carrying the new rid.
		GetEquipProp().dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "BlackSmithUI", 
                                                  new string[] { "blacksmith_gem_cost"},
                                                  new Task((object cmd, object[] para) => 
		    {
		        // The handler refreshes the label only while a singleton exists and still has a
		        // rid.
		        if (BlackSmithUI.singleton != null && !string.IsNullOrEmpty(BlackSmithUI.singleton.rid))
		        {
		            UpdateLabel();
		        }
		    }));	
    }

    /// <summary>
    /// 获取装备的属性
    /// </summary>
    /// <returns></returns>
    public Logic.Property GetEquipProp()
    {
        // Returns null for an empty rid instead of searching, so the Get methods below fall back
        // to 0.
        if (string.IsNullOrEmpty(BlackSmithUI.singleton.rid))
        {
            return null;
        }

        return Logic.Rid.FindObjectByRid(BlackSmithUI.singleton.rid);
    }

    public int GetEquipDegree()
    {
        //装备为null返回，但不该为null
        if (GetEquipProp() == null)
        {
            return 0;
        }

        return GetEquipProp().Query<int>("blacksmith_degree");
    }

    /// <summary>
    /// Returns the same blacksmith_degree value as GetEquipDegree, or 0 when there is no equipment.
    /// </summary>
    public int GetEquipDegreeCost()
    {
        int total = 0;
        if (GetEquipProp() != null)
        {
                total += GetEquipProp().Query<int>("blacksmith_degree");
        }
        return total;
    }

    public int GetGemCost()
    {
        if (GetEquipProp() == null)
        {
            return 0;
        }

        return GetEquipProp().Query<int>("blacksmith_gem_cost");
    }

    void UpdateLabel()
    {
        // For example, a gem cost of 35 formats L.BlackSmith_36 with 35.
        costLab.text = string.Format(L.BlackSmith_36, Mathf.FloorToInt(GetGemCost()));
    }

    void InitMenuBtn()
    {
		int type = 0;
		if(GetEquipProp() != null)
		{
        	// Stays 0 when there is no equipment, and that 0 is what the totem lookup below
        	// receives.
        	type = GetEquipProp().Query<int>("equip_type");
		}

        foreach (GameObject btn in menuBtns)
        {
            btn.GetComponent<CButton>().ClickHandler += MenuClicked;

            // Tab i is enabled when the totem level for the equipment type is at least totem[i].
            // For example, with a level of 2 and totem[3] equal to 3, the fourth tab is grayed.
            if (PropertyDescM.GetTotemLevelByEquip(type) >= Logic.BlackSmithUIM.totem[menuBtns.IndexOf(btn)])
            {
                GrayCtr.StopGray(btn);
            }
            else
            {
                GrayCtr.StartGray(btn);
            }
        }
    }

    /// <summary>
    /// Builds the info-panel lines for "enchase", "enchant" or "equip". Any other type, or a propId
    /// of 0 or less for the first two types, sends an empty list to UpdateText.
    /// </summary>
    public void ShowInfo(string type, int propId = 0, bool isEquipe = false, bool isTotal = false)
    {
        List<string> list = new List<string>();
        if (type == "enchase")
        {
            if (propId > 0)
            {
                list.Add(string.Format(L.BlackSmithUIM_26, Logic.BlackSmithUIM.GetEnchaseColor(propId),
                     Logic.BlackSmithUIM.GetEnchaseName(propId), Logic.BlackSmithUIM.GetEnchaseColorLevel(propId)));
                // "[d9d9d9]" is an NGUI inline color tag that tints the following text.
                list.Add(string.Format("{0}{1}{2}", 
                                       "[d9d9d9]", 
                                       L.BlackSmithUIM_16, 
                    		           Logic.BlackSmithUIM.GetEnchasePosDasc(propId, false)));
                list.Add(string.Format("{0}{1}{2}", 
                                       "[d9d9d9]",
                          			   L.BlackSmithUIM_17,
                                       string.Format(L.BlackSmith_13, 20)));
                list.Add(Logic.BlackSmithUIM.GetEnchasePropDasc(propId, false));
            }
        }
        else if (type == "enchant")
        {
            if (propId > 0)
            {
                // This maximum comes from the equipment's level_request and feeds the maximum line
                // and all three description lines below.
                int max = ScriptM.Formula<int>("CALC_ENCHANT_MATERIAL_MAX_NUM", singleton.GetEquipProp().Query<int>("level_request"));
                list.Add(string.Format(L.BlackSmithUIM_5, Logic.BlackSmithUIM.GetPropertyColor(propId),
                     Logic.BlackSmithUIM.GetPropertyName(propId), Logic.BlackSmithUIM.GetColorLevel(propId)));

                if (isEquipe)
                {
                    list.Add(L.BlackSmithUIM_27);
                }
                else if(Logic.BlackSmithUIM.GetPropertyColor(propId) != "[e4751b]")
                {
                    list.Add(string.Format("{0}{1}{2}", 
                                           "[d9d9d9]", 
                                           L.BlackSmithUIM_13, 
                                           string.Format(L.BlackSmithUIM_15, Logic.BlackSmithUIM.GetColorNextLevel(propId))));
                }

                list.Add(string.Format("{0}{1}{2}",
                      "[d9d9d9]",
                      L.BlackSmithUIM_12,
                      string.Format(L.BlackSmithUIM_14, max)));
                list.Add(Logic.BlackSmithUIM.GetPropertyAttackDasc(propId, max));
                list.Add(Logic.BlackSmithUIM.GetPropertyDefenseDasc(propId, max));
                list.Add(Logic.BlackSmithUIM.GetPropertyAssistDasc(propId, max));
            }
        }
        else if (type == "equip")
        {
            // For "equip" the list is replaced entirely by the equipment's description for the
            // current user.
            list = PropertyDescM.GetDesc(GetEquipProp(), Logic.ME.user.GetRid());
        }

        infoPanel.UpdateText(list);
    }

    public void MenuClicked(GameObject sender)
    {
        // Grayed tabs and the tab that is already selected are ignored, so repeated clicks do not
        // toggle panels.
        if (GrayCtr.IsGray(sender))
        {
            return;
        }

        if (selectIndex == menuBtns.IndexOf(sender))
        {
            return;
        }

        // Hides the previous panel and its SelectOb marker before the new index is stored.
        if (selectIndex >= 0){
            panels[selectIndex].SetActive(false);
            U3DUtil.FindChild(menuBtns[selectIndex], "SelectOb").SetActive(false);
        }

        selectIndex = menuBtns.IndexOf(sender);
        U3DUtil.FindChild(menuBtns[selectIndex], "SelectOb").SetActive(true);
        panels[selectIndex].SetActive(true);
    }

    public void ClearButtons()
    {
        // Resets the info panel to a single return button; the button index passed to the callback
        // is ignored.
        infoPanel.ClearButton();
        infoPanel.AddButton(returnTex, (int index) => 
        {
            Coroutine.DispatchService(_Destroy(), gameObject, null, string.Empty);
        });
    }
	
	/// <summary>
	/// Reactivates BaggageUI, waits until it is active in the hierarchy and then 100 ms more, and
	/// only then destroys this screen.
	/// </summary>
	IEnumerator _Destroy()
	{
        if (BaggageUI.instance != null)
        {
            BaggageUI.instance.gameObject.SetActive(true);
			while(!BaggageUI.instance.gameObject.activeInHierarchy) {
				yield return null;
			}
        }
		
		yield return new WaitForMSeconds(100);
		
        Destroy(gameObject);
	}

    public static void ShowPanel(string rid)
    {
        ResourceCtr.DownLoad("prefabs/BlackSmith/BlackSmith",
        (UnityEngine.Object prefab) =>
        {
            // Unlike DoBuy, this does not check whether the object was found before using it as
            // the parent.
            GameObject frontPanel = GameObject.Find("新界面");
            GameObjectLoader.InstantiateLayer(prefab as GameObject, frontPanel.transform);
            // Relies on singleton pointing at the screen just instantiated.
            singleton.SetRid(rid);
            singleton.gameObject.SetActive(true);
        }, ResourceCtr.PRIORITY.HIGHT, 0);
    }

    /// <summary>
    /// Colors the degree by band. Below 30 uses d9d9d9, 30 to 59 uses 46bfb8, 60 to 89 uses ffc75a,
    /// and 90 and above uses e4751b. For example, 45 shows "[46bfb8]45%". A degree of 0 or less
    /// hides the sprite and clears the label.
    /// </summary>
    public void SetDegree(GameObject ob)
    {
        GameObject sprite = U3DUtil.FindChildDeep(ob, "DegreeSprite");
        UILabel label = U3DUtil.FindChildDeep(ob, "RemouldProgress").GetComponent<UILabel>();
        int degree = GetEquipDegreeCost();
        if (degree > 0)
        {
            sprite.SetActive(true);
            string color = "";
            if (degree < 30) color = "[d9d9d9]";
            else if (degree >= 30 && degree < 60) color = "[46bfb8]";
            else if (degree >= 60 && degree < 90) color = "[ffc75a]";
            else color = "[e4751b]";
            label.text = string.Format("{0}{1}%", color, degree);
        }
        else
        {
            sprite.SetActive(false);
            label.text = string.Empty;
        }
    }

    /// <summary>
    /// Static, so the snapshot taken in Start is shared by every instance.
    /// </summary>
    private static int tempDegree = 0;

    /// <summary>
    /// Plays the effect only when the current degree has not fallen below the Start snapshot, then
    /// detaches it once its animation ends. When there is no Animation, it detaches at once.
    /// </summary>
    public IEnumerator EffEquip(GameObject ob)
    {
        if (tempDegree <= GetEquipDegree())
        {
            EffectHintTool effect = EffectHintTool.Get(ob);

            if (effect.effectOb != null)
            {
                // Hides any effect still attached before a new one is attached.
                effect.effectOb.SetActive(false);
            }
            effect.AttachEffect("EffectPrefabs/ef_ui_022b", ob.transform, new Vector3(0f, 0f, -50f));

            if (effect.effectOb == null)
            {
                yield break;
            }

            Animation anim = effect.effectOb.animation;

            if (anim != null)
            {
                // The null check is repeated in each pass because the animation can go away while
                // waiting.
                while (anim != null && anim.isPlaying)
                    yield return null;
                effect.DetachEffect();
            }
            else
            {
                effect.DetachEffect();
            }

            yield break;
        }
        else
        {
            yield break;
        }
    }
}
