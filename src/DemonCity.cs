/*
 * Drives the full-screen panel for one demon city layer: Show loads the prefab once and then calls
 * Init, which binds the layer's data, picks one of two three-card pages, selects a default card
 * and refreshes the view through Redraw. Card and treasure components read back through the static
 * instance, and the Selected setter keeps at most one card highlighted. Awake builds the shared
 * info panel and title and registers field triggers and a message hook, which OnDestroy removes
 * under the same keys. The arrow buttons move between layers by calling Show again on the live
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class DemonCity : MonoBehaviour 
{
	/// <summary>
	/// Assigned inside Awake's scheduled callback, so it stays null until that callback has run;
	/// Show and Hide test it to decide whether a panel exists.
	/// </summary>
	public static DemonCity instance;

	public Texture iconMoney;
	public Texture iconGem;
	public Texture iconTitle;
	public Texture iconVigor;
    public Texture btBack;
    public Texture btEnter;
    public Texture btContinue;
    public Texture btBonus;
    public Texture btTreasure;
    public List<Texture> btBonusList;

	public List<Texture> tagList = new List<Texture>();
	public UISprite ExtrasBtn;

    public CButton lArraw;
    public CButton rArraw;

    /// <summary>
    /// Position of the current layer in DemonCityM.Layers, or -1 if absent; layer k is treated as
    /// covering steps 3k+1 to 3k+3, e.g. layerIndex 2 gives first step 7 and last step 9.
    /// </summary>
    private int layerIndex;
	public InstancePanel_Data data;
    [HideInInspector]
    public string instanceName;

    //dynamic
    [HideInInspector]
    public List<GameObject> items;

    /// <summary>
    /// Layout relied on by SwithchPanel and Init: entries 0-2 form page 0, 3-5 form page 1, and 6
    /// or 7 is the treasure entry for page 0 or page 1.
    /// </summary>
    public List<GameObject> allItems;
	public DemonTreasureItem curTreasure;
	int selectedIndex = -1;

	public GameObject page0;
	public GameObject page1;

	[HideInInspector]
	public ScrollInfoPanel info;
	[HideInInspector]
	public CommonTitle title;

	public const int pageSize = 3;

	/// <summary>
	/// Card index to preselect on the next Init when the teleport status names one of the layer's
	/// instances; Init resets it to -1 once it has been used.
	/// </summary>
	public static int lastIndex = -1;
	
	public static void Show(string instanceName)
	{
		if (string.IsNullOrEmpty(instanceName))
			return;

		Logic.ME.SetModelPos (-1, Vector3.zero, Vector3.zero);
		if (instance == null)
		{
            // On the first call the prefab is loaded and instantiated, then Show runs again so the
            // new panel's Init gets the same name.
            FullScreenUICtr.Open("prefabs/DemonCity/DemonCity", delegate(GameObject prefab)
			{
                GameObject cgo = FullScreenHardPoint.instance.gameObject;
                GameObjectLoader.Instantiate(prefab, cgo.transform);               

				Show(instanceName);
            });
		}
		else
		{
			if (instance != null)
				instance.Init(instanceName);
		}
	}

	public static void Hide()
	{
		if (instance != null)
		{
			GameObject.Destroy(instance.gameObject);
		}
	}

	public int Selected
	{
		get
		{
			return selectedIndex;
		}
		set
		{
			// Every card is rewritten, so assigning the current value again just reapplies the
			// highlight.
			selectedIndex = value;
			for (int i = 0; i < items.Count; i++)
			{
				if (i != selectedIndex)
				{
					items[i].GetComponent<DemonCityItem>().Select = false;
				}
				else
				{
					items[i].GetComponent<DemonCityItem>().Select = true;
				}
			}
			// A real card selection clears the treasure highlight, while -1 leaves it as it is;
			// DemonTreasureItem.OnClick depends on this before it selects itself.
			if (selectedIndex != -1 && curTreasure != null)
			{
				curTreasure.Select = false;
			}
		}
	}

	void Awake()
	{
        // Setup runs through Scheduler.Call; if instanceName was already set before it ran, Init
        // is performed here.
        Scheduler.Call(delegate()
        {
            instance = this;
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject clone = GameObjectLoader.InstantiateLayer(prefab, transform);
            info = clone.GetComponent<ScrollInfoPanel>();
            info.AddAttribInfo("money", iconMoney);
            info.AddAttribInfo("gem", iconVigor);
            AddCloseButton();

            prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
            clone = GameObjectLoader.InstantiateLayer(prefab, transform);
            title = clone.GetComponent<CommonTitle>();
            // Keyed by the component's instance ID; any change to ins_bonus redraws the panel.
            Logic.ME.user.dbase.RegisterTriggerField(GetInstanceID().ToString(), new string[] { "ins_bonus" },
                new Task(delegate(object para, object[] list)
                {
                    if (instance != null)
                        Redraw();
                }));


			lArraw.ClickHandler += delegate (GameObject sender) {
                OnPageUp();
            };
            rArraw.ClickHandler += delegate(GameObject sender) {
                OnPageDown();
            };

            if (!string.IsNullOrEmpty(instanceName))
            {
                Init(instanceName);
            }

			if (ExtrasBtn != null)
			{
				ExtrasBtn.GetComponent<CButton>().ClickHandler += delegate(GameObject sender) {
					ExtrasEvent();
				};
			}

			// Reassigning the current selection refreshes the selected card whenever the task log
			// changes.
			Logic.MsgM.RegisterDoneHook("MSG_TASK_LOG_UPDATE", gameObject.GetInstanceID().ToString(), delegate(string cmd, Logic.LPC.LPCValue para) {
				Selected = selectedIndex;
			});

			// Keyed by the GameObject's instance ID, unlike the trigger above, so OnDestroy has to
			// remove both keys.
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "jigsaw_suit", "sublimed" },
				new Task(delegate(object para, object[] list)
				{
					SetExtrasHint();
				}));
        });
	}

	void OnDestroy()
	{
        Scheduler.Call(delegate()
        {
            Logic.ME.user.dbase.RemoveTriggerField(GetInstanceID().ToString());
            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            Logic.MsgM.RemoveDoneHook("MSG_TASK_LOG_UPDATE", gameObject.GetInstanceID().ToString());
        });
	}

	void Init(string instance)
	{
		data = new InstancePanel_Data(instance, Logic.InstanceM.InstanceType.DEMONCITY);
		var layers = Logic.DemonCityM.Layers;
		layerIndex = layers.IndexOf(data.EnName);

		// Even layers use page 0 and odd layers page 1; e.g. layerIndex 3 shows allItems 3-5, with
		// the treasure at allItems[7].
		var index = (layerIndex % 2 > 0) ? 1 : 0;
		SwithchPanel(index);

		for (var i = 0; i < pageSize; i++)
		{
			var item = items[i];
			item.GetComponent<DemonCityItem>().Init(instance, i);
			string lastName = string.Empty;
			// If the active INSTANCE_TELEPORT status names card i's instance ("instance_i"), that
			// card becomes the preselection.
			Logic.LPC.LPCValue v = Logic.StatusM.QueryCondition(Logic.ME.user, "INSTANCE_TELEPORT");
			if (v != null)
			{
				lastName = v.AsMapping["name"].AsString;
			}
			if (!string.IsNullOrEmpty(lastName) && lastName.Equals(Logic.InstanceM.GetNameCN(string.Format("{0}_{1}", instance, i))))
			{
				lastIndex = i;
			}
		}
		
		var cur = allItems[(index == 0) ? 6 : 7];
		if (cur != null)
		{
			curTreasure = cur.GetComponent<DemonTreasureItem>();
			curTreasure.Init(instance, 1);
		}
		
		// Without a preselection, the info text and info buttons 1 and 2 are cleared before a
		// default card is chosen.
		if (lastIndex == -1)
		{
			info.UpdateText(string.Empty);
			if (info.isExsitButton(2))
			{
				info.ClearButton(2);
			}
			if (info.isExsitButton(1))
			{
				info.ClearButton(1);
			}
		}

		// Clearing first deselects any card left over from the previous layer.
		Selected = -1;
		if (lastIndex >= 0)
		{
			Selected = lastIndex;
			lastIndex = -1;
		}
		else
		{
			// The fallback scans from the last card backward and selects the first one that is
			// enterable, within MaxStep or equal to HighestStep, and fightable; if none qualifies,
			// the selection stays -1.
			for (var i = items.Count - 1; i >= 0 ; i--)
			{
				var jj = items[i].GetComponent<DemonCityItem>();
				if (jj.data.EnterEnable)
				{
					if (jj.data.step <= Logic.DemonCityM.MaxStep || jj.data.step == Logic.DemonCityM.HighestStep)
					{
						if (Logic.DemonCityM.CanFight(jj.data.step))
						{
							Selected = jj.data.index;
							break;
						}
					}
				}
			}
		}

		instanceName = instance;
		// Last step of the layer, e.g. layerIndex 1 gives 6; a layer that is not found gives 0 and
		// skips the extras button.
		var step = (layerIndex + 1) * 3;
		if (step > 0)
		{
			SetExtras(step);
		}

		Redraw();
	}

	void SetExtras(int step)
	{
		string btnName = Logic.DemonCityM.GetBtnName(step);
		if (!string.IsNullOrEmpty(btnName))
		{
			ExtrasBtn.spriteName = btnName;
		}
		SetExtrasHint();
	}

	void SetExtrasHint()
	{
		// The layer's first step decides the jigsaw suit and the sublime state.
		int normalStep = 1 + layerIndex * 3;
		var suitID = Logic.DemonCityM.GetJigsawSuitID(normalStep);
		bool sublime = Logic.DemonCityM.GetIsSublime(normalStep);
		if (ExtrasBtn != null)
		{
			// The hint shows when the suit's jigsaw effect is due, or when the layer offers
			// sublime and the user's sublimed attribute is not positive; otherwise any hint is
			// removed.
			if ((suitID > 0 && Logic.DemonCityM.IsShowJigsawEffect(suitID))
				|| (sublime && Logic.ME.user.QueryAttrib("sublimed") <= 0))
			{
				EffectHintTool.Get(ExtrasBtn.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_2", ExtrasBtn.transform.parent, ExtrasBtn.transform.localPosition, new Vector3(1.1F, 0.85F, 1));
			}
			else
			{
				EffectHintTool.Get(ExtrasBtn.gameObject).DetachEffect();
			}
		}
	}

	void ExtrasEvent()
	{
		int normalStep = 1 + layerIndex * 3;
		string functionType = Logic.DemonCityM.GetFunctionName(normalStep);
		// With no function name the button opens the jigsaw for the layer's suit, if it has one;
		// "sublime" opens the pet growth panel, and any other name shows a message.
		if (string.IsNullOrEmpty(functionType))
		{
			var suitID = Logic.DemonCityM.GetJigsawSuitID(normalStep);
			if (suitID > 0)
			{
				ResourceCtr.DownLoad("prefabs/Jigsaw/Jigsaw", delegate(UnityEngine.Object prefab)
				{
					// The downloaded panel is created only if this named scene object exists.
					GameObject ccgo = GameObject.Find("新界面");
					if (ccgo == null)
					{
						return;
					}
					GameObject newGO = GameObjectLoader.InstantiateLayer(prefab as GameObject, ccgo.transform);
					if (newGO != null && newGO.GetComponent<JigsawUI>() != null)
					{
						newGO.GetComponent<JigsawUI>().InitGrid(suitID);
					}
				}, ResourceCtr.PRIORITY.HIGHT);
			}
		}
		else
		{
			if (functionType == "sublime")
			{
				ResourceCtr.DownLoad("prefabs/PetStore/PetGrowth", delegate(UnityEngine.Object prefab)
				{
					GameObject ccgo = GameObject.Find("新界面");
					if (ccgo == null)
					{
						return;
					}
					GameObjectLoader.InstantiateLayer(prefab as GameObject, ccgo.transform);
				}, ResourceCtr.PRIORITY.HIGHT);
			}
			else
			{
				MessageM.ShowMessage(L.DemonCity_7);
			}
		}

	}

	void SwithchPanel(int index)
	{
		// Rebuilds items from the three consecutive allItems entries starting at index*pageSize
		// and shows only the matching page.
		items = new List<GameObject>();
		for (var i = 0; i < pageSize; i++)
		{
			var z = i + index * pageSize;
			items.Add(allItems[z]);
		}

		if (page0 != null)
		{
			page0.SetActive(index == 0);
		}

		if (page1 != null)
		{
			page1.SetActive(index == 1);
		}
	}

	void Redraw()
	{
		title.SetTitle(iconTitle, data.CnName, string.Empty);
		data.UpdateRounds();

		// Reassignment reapplies the card highlights after data.UpdateRounds.
		Selected = Selected;
        

		foreach (var i in U3DUtil.GetComponentsInChildren<InstancePass>(gameObject))
		{
			i.Redraw();
		}
		
		var list = Logic.DemonCityM.Layers;
		var progress = Logic.DemonCityM.FightedLayers;
		
		// The left arrow hides on the first layer and the right arrow on the last, by position in
		// Layers.
		if (list.IndexOf(data.EnName) == 0)
		{
			lArraw.gameObject.SetActive(false);
		}
		else
		{
			lArraw.gameObject.SetActive(true);
		}
		
		if (list.IndexOf(data.EnName) == list.Count -1)
		{
			rArraw.gameObject.SetActive(false);
		}
		else
		{
			rArraw.gameObject.SetActive(true);
		}

		var index = progress.IndexOf(data.EnName);
		// The right arrow is greyed, not hidden, when this is the last fought layer or the next
		// layer's mainline requirement is unmet; the argument is the next layer's first step, e.g.
		// index 1 gives 7.
		var mainline = Logic.DemonCityM.GetMainline((index + 1) * 3 + 1);
		if ( progress.IndexOf(data.EnName) == progress.Count -1 || !Logic.DemonCityM.CanEnterNext(progress.Count, mainline))
		{
			rArraw.GetComponent<UISlicedSprite>().spriteName = "箭头（置灰）";
		}
		else
		{
			rArraw.GetComponent<UISlicedSprite>().spriteName = "箭头";
		}
	}

	public void AddCloseButton()
	{
		info.ClearButton();
 		// Clearing first leaves the back button as the only button; it clears the world map's last
 		// instance before returning there.
 		info.AddButton(btBack, delegate(int index) 
		{
			WorldMapControl.lastInstance = string.Empty;
			Hide();
			WorldMapControl.isRePlaySound = false;
			WorldMapControl.Show();
		});
	}

	void OnPageUp()
	{
		var list = Logic.DemonCityM.Layers;
		var index = list.IndexOf(data.EnName);

		if (index == 0)
		{
			return;
		}

		Show(list[index -1]);
	}

	void OnPageDown()
	{
		// Paging forward is limited to FightedLayers, while paging back uses all Layers; the same
		// checks as in Redraw decide whether a message is shown instead.
		var list = Logic.DemonCityM.FightedLayers;
		var index = list.IndexOf(data.EnName);
		if (index == list.Count - 1)
		{
			MessageM.ShowMessage(L.DemonCity_2);
			return;
		}
		
		var mainline = Logic.DemonCityM.GetMainline((index + 1) * 3 + 1);
		if (! Logic.DemonCityM.CanEnterNext(list.Count, mainline))
		{
			MessageM.ShowMessage(string.Format(L.DemonCity_3, mainline));
			return;
		}
		
		Show(list[index + 1]);
	}

	public int GetTreatureCount()
	{
		// Completed normal rounds for the layer, or 0 before Init has set data.
		if(data != null)
		{
			return data.NormalProgress;
		}
		else
		{
			return 0;
		}
	}
}
