/*
 * Runs a full-screen panel that shows gods six to a page, with paging, a half-length portrait, a
 * faith progress bar and state-dependent action buttons. Choosing a god goes through the rank
 * setter, which asks the server for that god's faith bonus. The reply reaches RefreshFaithInfo
 * through a message hook, and RefreshFaithInfo stores the data and calls Redraw. Redraw picks the
 * visible layout from the static state string ("miracle", "setting" or "equip") and then rebuilds
 * the buttons through ShowCloseBtn and ShowButtons. Hooks and triggers registered in Awake are
 * keyed by instance id so that OnDestroy can remove them.
 */
#define LOG_SHOW

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class MiracleUI2 : MonoBehaviour{
	/// <summary>
	/// Set inside the deferred Awake callback and used by Open and Hide to tell whether a panel
	/// already exists.
	/// </summary>
	public static MiracleUI2 instance = null;

	/// <summary>
	/// -1 means no god is selected. In that case godInfo is null.
	/// </summary>
	private int _rank = -1;
	public int rank
	{
		get{ return _rank;}
		// Assigning a rank also sends CmdMiracleFaithBonus, even for a negative rank. The
		// MSG_MIRACLE_FAITH_BONUS hook accepts only the reply whose rank matches the current one,
		// so replies for a page left earlier are dropped.
		set
		{
			_rank = value;
			if(rank >= 0)
			{
				godInfo = new MiracleGod(value);
				// Selecting any god returns the panel to the main view, leaving the setting or
				// equip view.
				state = "miracle";
			}
			else
			{
				godInfo = null;
			}

			Operation.CmdMiracleFaithBonus.Go(rank);
		}
	}
	
	/// <summary>
	/// Static, so the view mode is shared by every instance and carries over when the panel is
	/// reopened. Redraw, ShowButtons, OnOperationDone and OnPhoneTouch all branch on it.
	/// </summary>
	public static string state = "miracle";

	/// <summary>
	/// Set by the upgrade button and cleared by the MSG_MIRACLE_OPERATE_DONE hook, so only one
	/// deepen-faith request is in flight at a time.
	/// </summary>
	public bool isUpgrading = false;

	public Texture iconTitle;
	public Texture iconFaith;
	public Texture iconGem;
	public Texture iconDivine;

	public Texture btnClose;
	public Texture btnActivate;
	public Texture btnEquip;
	public Texture btnUpgrade;
	public Texture btnUpgradeFaith;
	public Texture btnUpgradeGem;
	public Texture btnDowngrade;

    /// <summary>
    /// Glow effect placed on the upgrade button. It is loaded once, then toggled. It is destroyed
    /// in the equip view and in OnDestroy.
    /// </summary>
    private GameObject UpBtnEffect;
    private GameObject effect;
    /// <summary>
    /// The current god's effect under the portrait's parent. GetGodEffect replaces it each time the
    /// portrait loads.
    /// </summary>
    private GameObject godEffect;
	/// <summary>
	/// Overlay copy of the portrait that ShowEffect scales up and fades out.
	/// </summary>
	public UITexture fadeIn;

	public GameObject iconPrefab;
	public CButton pageUp;
	public CButton pageDown;
	public MiracleGodProgress progress;
	public CButton skillSetting;
	/// <summary>
	/// Equip slots. They are shown in the main view only for gods whose type is not "user_god",
	/// always shown in the equip view, and hidden in the setting view.
	/// </summary>
	public GameObject[] equips;
	public GameObject mask;
	public UITexture halfIcon;
	
	public List<IRow> gods;
	
	private MiracleGod godInfo;
	/// <summary>
	/// Built from faith data that carries god_equip_id. ShowButtons reads its levels and costs in
	/// the equip view.
	/// </summary>
	private MiracleEquip equipInfo;

	[HideInInspector]
	public ScrollInfoPanel info;
	[HideInInspector]
	public CommonTitle title;

	/// <summary>
	/// Zero-based page index. The first icon on a page is gods[page * PAGE_SIZE].
	/// </summary>
	private int page = 0;

	/// <summary>
	/// Last faith reply. ShowButtons greys the upgrade button while this is null or lacks a "faith"
	/// cost.
	/// </summary>
	private LPCValue faithInfo = null;

	/// <summary>
	/// All setup runs inside Scheduler.Call. Fields assigned here, such as info and title, are used
	/// by Redraw and ShowButtons.
	/// </summary>
	void Awake()
	{
        Scheduler.Call(() =>
        {
            instance = this;
            GameObject preInfo = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject obInfo = GameObjectLoader.InstantiateLayer(preInfo, base.transform);

            info = obInfo.GetComponent<ScrollInfoPanel>();
            // Registers the icons the info panel uses for gem, faith and divine costs, such as the
            // ones ShowButtons passes to SetButtonCost.
            info.AddAttribInfo("gem", iconGem);
            info.AddAttribInfo("faith", iconFaith);
            info.AddAttribInfo("divine", iconDivine);

            // The close button is added before the title exists, so the info panel gets it first.
            ShowCloseBtn();

            GameObject preTitle = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
            obInfo = GameObjectLoader.InstantiateLayer(preTitle, base.transform);

            title = obInfo.GetComponent<CommonTitle>();
            title.SetTitle(iconTitle, L.MiracleUI2_1);

            MsgM.RegisterDoneHook
            (
                "MSG_MIRACLE_FAITH_BONUS",
                GetInstanceID().ToString(),
                (string cmd, LPCValue para) =>
                {
                    if (para.AsMapping["rank"].AsInt != rank) return;
                    RefreshFaithInfo(para);
                }
            );
            MsgM.RegisterDoneHook
            (
                "MSG_QUERY_GOD_EQUIP_RESULT",
                GetInstanceID().ToString(),
                (string cmd, LPCValue para) =>
                {
                    RefreshFaithInfo(para);
                }
            );
            // Bless bonus replies only open a separate clue window and do not touch this panel's
            // state.
            MsgM.RegisterDoneHook("MSG_MIRACLE_BLESS_BONUS", GetInstanceID().ToString(), (string cmd, LPCValue para) => MiracleGraceClue.Open(para));
            MsgM.RegisterDoneHook
            (
                "MSG_MIRACLE_OPERATE_DONE",
                GetInstanceID().ToString(),
                (string cmd, LPCValue para) =>
                {
                    OnOperationDone(cmd, para);
					// Cleared after OnOperationDone, which has already rebuilt the buttons through
					// Redraw, so a second upgrade click is accepted again.
					isUpgrading = false;
                }
            );

            // Watches the user_god_info field. userGodRid starts empty, so the alert fires only
            // when a user god that was already seen is replaced by a different one, not on the
            // first value.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "user_god_info" }, new Task(
                        (object para, object[] list) =>
                        {
                            if (userGodRid != string.Empty && userGodRid != MiracleM.GetUserGodRid())
                            {
                                App.alart.Show(string.Format(L.MiracleUI2_2, "[e4751b]", MiracleM.GetUserGodName(), "[d9d9d9]"));
                            }
                            userGodRid = MiracleM.GetUserGodRid();
                        }
            ));

            pageUp.ClickHandler += (sender) =>
            {
                PageUp();
            };

            pageDown.ClickHandler += (sender) =>
            {
                PageDown();
            };

            // Swipe paging is registered only once the newbie step has reached 2000. OnDestroy
            // removes the "Miracle" key in every case.
            if (NewBie.Step >= 2000)
                TouchCtr.Register("Miracle", OnPhoneTouch);

            skillSetting.ClickHandler += (sender) =>
            {
                // Switches to the skill setting view. The selected equip and the description text
                // are cleared so the setting view starts blank.
                state = "setting";
                MiracleGodEquip.Selected = null;
                info.UpdateText(string.Empty);
                Redraw();
            };
        });
	}

	/// <summary>
	/// Loads the god list, places the effect anchor at z -500, runs the same user-god change check
	/// as the trigger, and selects the first god. Forcing isChangeIcon makes the first Redraw build
	/// page 0's icons.
	/// </summary>
	void Start()
	{
        Scheduler.Call(() =>
        {
            gods = MiracleHelp.Gods;
            effect = U3DUtil.FindChild(base.gameObject, "effect");
            effect.transform.localPosition = new Vector3(0, 0, -500);

            if (userGodRid != string.Empty && userGodRid != MiracleM.GetUserGodRid())
            {
                App.alart.Show(string.Format(L.MiracleUI2_3, "[e4751b]", MiracleM.GetUserGodName(), "[d9d9d9]"));
            }
            userGodRid = MiracleM.GetUserGodRid();

            // With an empty god list, rank stays -1 and no faith request is sent from here.
            if (gods.Count > 0)
                rank = gods[0].Query<int>("rank");

            isChangeIcon = true;
            Redraw();
        });
	}

	/// <summary>
	/// Removes each hook with the same instance-id key used when it was registered. The trigger
	/// field is removed only while ME.isInGame is true.
	/// </summary>
	void OnDestroy()
	{
		MsgM.RemoveDoneHook("MSG_MIRACLE_FAITH_BONUS", GetInstanceID().ToString());
		MsgM.RemoveDoneHook("MSG_QUERY_GOD_EQUIP_RESULT", GetInstanceID().ToString());
		MsgM.RemoveDoneHook("MSG_MIRACLE_OPERATE_DONE", GetInstanceID().ToString());
		MsgM.RemoveDoneHook("MSG_MIRACLE_BLESS_BONUS", GetInstanceID().ToString());
		if(ME.isInGame)
			ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());

		TouchCtr.Remove("Miracle");
		
		if(UpBtnEffect != null)
			DestroyImmediate(UpBtnEffect);
	}

	/// <summary>
	/// Creates the panel only when none exists. The prefab is downloaded at high priority and
	/// placed under the root object found by name. If that root is missing, the loaded prefab is
	/// dropped silently.
	/// </summary>
	public static void Open()
	{
		if(instance == null)
		{
			ResourceCtr.DownLoad(
			"prefabs/miracle/Miracle2",
			(Object prefab)=>{
				GameObject root = GameObject.Find("界面");
					if(root == null) return;
					GameObjectLoader.Instantiate(prefab as GameObject, root.transform);
			}
			, ResourceCtr.PRIORITY.HIGHT);
		}

	}
	
	/// <summary>
	/// Closes through FullScreenUICtr rather than destroying the object. The call is skipped when
	/// no panel exists.
	/// </summary>
	public static void Hide()
	{
		if(instance != null)
			FullScreenUICtr.Close();
	}

	/// <summary>
	/// Clears all buttons and re-adds the close button first, so buttons added later by ShowButtons
	/// start at index 1. In the main view the button closes the panel. In any other view it returns
	/// to the main view and restores the god's description.
	/// </summary>
	public void ShowCloseBtn()
	{
		info.ClearButton();
		info.AddButton(btnClose, delegate(int index){
			if(MiracleUI2.state == "miracle")
			{
				Hide();
				return;
			}
			
			state = "miracle";
			MiracleGodEquip.Selected = null;
			Redraw();
			
			if(godInfo != null)
				info.UpdateText(godInfo.desc);
		});
	}

	/// <summary>
	/// Rebuilds the panel for the current page, rank and state, then rebuilds the buttons. Call it
	/// after changing rank, page, state or faith data.
	/// </summary>
	public void Redraw()
	{
		// Page arrows are shown only when the gods do not fit on one page (more than 6). The state
		// branches below adjust this again.
		if(gods.Count <= PAGE_SIZE)
		{
			pageUp.gameObject.SetActive(false);
			pageDown.gameObject.SetActive(false);
		}
		else
		{
			pageUp.gameObject.SetActive(true);
			pageDown.gameObject.SetActive(true);
		}

        MiracleGodIcon[] icons = U3DUtil.GetComponentsInChildren<MiracleGodIcon>(U3DUtil.FindChild(this.gameObject, "内容/8个头像"));
		foreach(MiracleGodIcon icon in icons)
		{
			// With isChangeIcon set, the old icons are destroyed and new ones are built below.
			// Otherwise only each icon's selection is updated to match rank.
			if(isChangeIcon)
				U3DUtil.DelayDestroy(icon.gameObject);
			else
				icon.Selected = (icon.rank == this.rank);
		}

		if(isChangeIcon)
		{
			float centerdis = 0;
			// A short last page is centred. For example, with 8 gods on page 1, lastcount = 2 and
			// centerdis = 4/6. The icon offset becomes 116.8 * (index + 2), so the two icons land
			// at x -58.4 and 58.4. A full page spans -292 to 292.
			int lastcount = gods.Count - page * PAGE_SIZE;

			if(lastcount < PAGE_SIZE)
			{
				centerdis = (PAGE_SIZE - lastcount) * 1f / PAGE_SIZE;
			}
			for(int i = page * PAGE_SIZE; i < page * PAGE_SIZE + PAGE_SIZE; ++i)
			{
				if(i >= gods.Count)
					break;

				GameObject goIcon = GameObjectLoader.InstantiateLayer(iconPrefab, U3DUtil.FindChild(this.gameObject, "内容/8个头像").transform);
				goIcon.SetActive(true);

				float distance = 116.8f * ( (i - page * PAGE_SIZE) + centerdis * PAGE_SIZE / 2 );
				goIcon.transform.localPosition = new Vector3(-292 + distance, goIcon.transform.localPosition.y, goIcon.transform.localPosition.z);

				MiracleGodIcon icon = goIcon.GetComponent<MiracleGodIcon>();
				icon.Init(gods[i], isChangeIcon);
				icon.Selected = (icon.rank == this.rank);
			}

			isChangeIcon = false;
		}

		// The portrait is downloaded asynchronously. The callback ignores it if the panel lost its
		// portrait or the rank changed before the download finished, so a slow load cannot
		// overwrite a newer god.
		int currRank = rank;
		string path = MiracleM.GetGodHalfIcon(rank);
		ResourceCtr.DownLoad(
			path,
			(Object ob) =>
			{
				
				if(halfIcon == null || rank != currRank)
					return;
				
				halfIcon.mainTexture = ob as Texture;
				
				// The god effect is requested only after the portrait texture is applied, using
				// the rank current at that time.
				GetGodEffect("EffectPrefabs/ef_ui_018_" + rank);
            }
        , ResourceCtr.PRIORITY.HIGHT);

		MiracleGodEquip[] godEquips = U3DUtil.GetComponentsInChildren<MiracleGodEquip>(this.gameObject);
		foreach(MiracleGodEquip ge in godEquips)
		{
			ge.Redraw();
		}

		if(state == "miracle")
		{
			// User gods show the user's own god name in the title. Other gods show the configured
			// name from godInfo.
			if(MiracleM.GetGodType(rank) == "user_god")
			{
				title.ChangeClue(MiracleM.GetUserGodName());
			}
			else
			{
				title.ChangeClue(godInfo.name);
			}

			if(MiracleM.IsActive(rank))
			{
				progress.gameObject.SetActive(true);
			}
			else
			{
				progress.gameObject.SetActive(false);
			}

			MiracleGodEquip.Selected = null;

            if (MiracleM.GetGodType(rank) != "user_god")
            {
                foreach (GameObject equip in equips)
                {
                    equip.SetActive(true);
                    equip.GetComponent<MiracleGodEquip>().Redraw();
                }
            }

            else
            {
                foreach (GameObject equip in equips)
                {
                    equip.SetActive(false);
                }
            }

			skillSetting.transform.parent.gameObject.SetActive(true);

            GameObject miGo = U3DUtil.FindChild(this.gameObject, "内容/神器图标");
            // Any hint effect on the equip icon is detached before the icon is hidden, so it does
            // not remain when the equip view is left.
            if(miGo.GetComponent<EffectHintTool>() != null)
                EffectHintTool.Get(miGo).DetachEffect();
            miGo.SetActive(false);

			U3DUtil.FindChild(this.gameObject, "内容/神器界面").SetActive(false);
			
	        mask.SetActive(false);

			U3DUtil.FindChild(this.gameObject, "内容/8个头像").SetActive(true);
			// Re-enables the arrows that the setting view hides, still only when there is more
			// than one page.
			if(gods.Count > PAGE_SIZE)
			{
				pageUp.gameObject.SetActive(true);
				pageDown.gameObject.SetActive(true);
			}
			
			U3DUtil.FindChild(this.gameObject, "内容/设置界面").SetActive(false);
			U3DUtil.FindChild(this.gameObject, "内容/设置界面背景").SetActive(false);
		}
		else if(state == "setting")
		{
			progress.gameObject.SetActive(false);

			title.ChangeClue(L.MiracleUI2_4);

			foreach(GameObject equip in equips)
			{
				equip.SetActive(false);
			}

			skillSetting.transform.parent.gameObject.SetActive(false);

            GameObject miGo = U3DUtil.FindChild(this.gameObject, "内容/神器图标");
            if (miGo.GetComponent<EffectHintTool>() != null)
                EffectHintTool.Get(miGo).DetachEffect();
            miGo.SetActive(false);

			U3DUtil.FindChild(this.gameObject, "内容/神器界面").SetActive(false);
			// The mask covers the main content while the setting panel and its background are
			// shown.
			mask.SetActive(true);
			
			U3DUtil.FindChild(this.gameObject, "内容/8个头像").SetActive(false);
			pageUp.gameObject.SetActive(false);
			pageDown.gameObject.SetActive(false);

			U3DUtil.FindChild(this.gameObject, "内容/设置界面").SetActive(true);
			U3DUtil.FindChild(this.gameObject, "内容/设置界面背景").SetActive(true);

			// The skill frame and skill setting components are redrawn each time the setting view
			// is entered.
			U3DUtil.GetComponentInChildren<MiracleSkillFrame>(this.gameObject).Redraw();
			U3DUtil.GetComponentInChildren<MiracleSkillSetting>(this.gameObject).Redraw();
		}
		else if(state == "equip")
		{
			title.ChangeClue(godInfo.name);

			if(MiracleM.IsActive(rank))
			{
				progress.gameObject.SetActive(true);
			}
			else
			{
				progress.gameObject.SetActive(false);
			}

			skillSetting.transform.parent.gameObject.SetActive(true);
			
			U3DUtil.FindChild(this.gameObject, "内容/神器图标").SetActive(true);
			U3DUtil.FindChild(this.gameObject, "内容/神器界面").SetActive(true);
			
			mask.SetActive(true);

			foreach(GameObject equip in equips)
			{
				equip.SetActive(true);
				equip.GetComponent<MiracleGodEquip>().Redraw();
			}

			U3DUtil.GetComponentInChildren<MiracleGodEquipDetail>(this.gameObject).Redraw();

			U3DUtil.FindChild(this.gameObject, "内容/8个头像").SetActive(true);
			// Unlike the main view, the equip view shows the page arrows without checking the god
			// count.
			pageUp.gameObject.SetActive(true);
			pageDown.gameObject.SetActive(true);
			
			U3DUtil.FindChild(this.gameObject, "内容/设置界面").SetActive(false);
			U3DUtil.FindChild(this.gameObject, "内容/设置界面背景").SetActive(false);
		}

		ShowCloseBtn();
		ShowButtons();
	}

	/// <summary>
	/// Stores the reply and routes it. A reply carrying god_equip_id becomes equip data and
	/// description. Any other reply updates godInfo's faith, the description and the progress bar
	/// (current faith of total). Both paths end in Redraw, which rebuilds the buttons from the new
	/// faithInfo.
	/// </summary>
	private void RefreshFaithInfo(LPCValue para)
	{
        if (para == null)
            return;

		faithInfo = para;
		if(para.AsMapping["god_equip_id"] != null)
		{
			equipInfo = new MiracleEquip(para);
			info.UpdateText(equipInfo.desc);

			Redraw();
		}
		else
		{
			godInfo.SetFaithInfo(para);
			info.UpdateText(godInfo.desc);
	        progress.SetProgress(MiracleM.GetCurrFaith(rank), godInfo.TotalFaith);

			Redraw();
		}
	}
	
	/// <summary>
	/// Adds the state-specific buttons after the close button, and sets their gray or glow state
	/// from the current faith data.
	/// </summary>
	private void ShowButtons()
	{
		if(state == "miracle")
		{
			if(MiracleM.IsActive(rank) == false)
			{
				// For inactive gods of rank 8, 10 or 11, the activate button opens the VIP panel
				// with a preset level: 4, 8 and 15 respectively. Other inactive gods get no
				// activate button.
				if(rank == 8 || rank == 10 || rank == 11)
				{
					info.AddButton(btnActivate, delegate(int index){
						FullScreenUICtr.Open(
							"prefabs/Vip/Vip",
							(GameObject prefab) =>
							{
							GameObject content = FullScreenHardPoint.instance.gameObject;
							GameObjectLoader.InstantiateLayer(prefab, content.transform);

							switch(rank)
							{
							case 8:     
								VipUI.singleton.selectedLevel = 4;
								VipUI.singleton.level = 4;
								break;
							case 10:
								VipUI.singleton.selectedLevel = 8;
								VipUI.singleton.level = 8;
								break;
							case 11:
									VipUI.singleton.selectedLevel = 15;
									VipUI.singleton.level = 15;
									break;
							}
							});
					});
				}
                if (UpBtnEffect != null) UpBtnEffect.SetActive(false);
			}
			else
			{
				// The click plays the portrait pulse at once, even when an upgrade is already
				// pending. The isUpgrading check only stops a second CmdDeepenFaith request.
				GameObject upgradBtn = info.AddButton(btnUpgrade, delegate(int index){

                    Coroutine.DispatchService(ShowEffect(), gameObject, null, string.Empty);

                    if(halfIcon == null || info == null)
						return;
				
					EffectHintTool.Get(halfIcon.gameObject).AddEffects("EffectPrefabs/ef_ui_028", halfIcon.transform);

					if(isUpgrading)
						return;

					isUpgrading = true;

					if(info.isExsitButton(1))
					{
						GrayCtr.StartGray(info.GetButton(1));
						if(UpBtnEffect != null) UpBtnEffect.SetActive(false);
					}

                    // rank is copied before the request so the command and the newbie record use
                    // the same value.
                    int rnk = this.rank;
					Operation.CmdDeepenFaith.Go(rnk, false);
					NewBie.RecordNewbieOp("DeepenFaith", rnk.ToString());
				});

				int maxFaith = MiracleM.GetMaxFaith(rank);

				if(upgradBtn != null)
				{
					// The upgrade button is greyed in any of these cases: the faith level is at
					// the maximum; no faith cost is known yet; a "sys_god" cost exceeds the user's
					// faith; or a "user_god" cost exceeds the user's divine attribute.
					if(MiracleM.GetFaithLv(rank) == maxFaith || faithInfo == null || faithInfo.AsMapping["faith"] == null
						|| (MiracleM.GetGodType(rank) == "sys_god" && faithInfo.AsMapping["faith"].AsInt > ME.user.QueryAttrib("faith"))
						|| (MiracleM.GetGodType(rank) == "user_god" && faithInfo.AsMapping["faith"].AsInt > ME.user.QueryAttrib("divine")) )
					{
						GrayCtr.StartGray(info.GetButton(1));
						if(UpBtnEffect != null) UpBtnEffect.SetActive(false);
					}
					else
					{
						GrayCtr.StopGray(info.GetButton(1));
						// The glow is loaded once. The callback checks that both the panel and the
						// button still exist before attaching it at a fixed offset on the button.
						if(UpBtnEffect == null)
						{
							ResourceCtr.DownLoad(
								"EffectPrefabs/ef_ui_008_1",
								(Object ob) =>{
									if(this && upgradBtn)
									{
										UpBtnEffect = GameObjectLoader.InstantiateLayer(ob as GameObject, upgradBtn.transform);
									}
									if(UpBtnEffect)
										UpBtnEffect.transform.localPosition = new Vector3(-162.5f, 49.5f, -12);
								}, ResourceCtr.PRIORITY.NORMAL);
						}
						else
						{
							UpBtnEffect.SetActive(true);
						}
					}
				}

				if(godInfo != null && string.IsNullOrEmpty(godInfo.ActiveEquip) == false)
				{
					info.AddButton(btnEquip, delegate(int index){
						// Equipping requires faith level 5. The cost reply is requested again
						// right after, so the panel refreshes with the new equip state.
						int limitLevel = 5;
						if(godInfo.FaithLevel < limitLevel)
						{
							App.alart.Show(string.Format(L.MiracleUI2_5, limitLevel));
							return;
						}

						int equipId = godInfo.ActiveEquipId;
						string rid = MiracleM.GetEquipRID(equipId);
						Operation.CmdGodEquip.Go(rid);
						Operation.CmdMiracleFaithBonus.Go(rank);
						NewBie.RecordNewbieOp("GodEquip", equipId.ToString());
					});
				}
			}
		}
		else if(state == "equip")
		{
			// The upgrade glow belongs only to the main view, so it is destroyed rather than
			// hidden when entering the equip view.
			if(UpBtnEffect != null) DestroyImmediate(UpBtnEffect);

			if(equipInfo == null)
				return;

			// Level and max are captured when the buttons are built. The click handlers compare
			// these copies, which Redraw refreshes on every rebuild.
			int max = equipInfo.maxLevel;
			int level = equipInfo.level;

			// Tracks which button index gets the next cost label. It starts at 1 because the close
			// button comes first, and it increases only for buttons actually added.
			int btnPos = 1;
			if(equipInfo.upgradeFaith > 0)
			{
				info.AddButton(btnUpgradeFaith, delegate(int index){
					if(level >= max)
					{
						App.alart.Show(L.MiracleUI2_6);
						return;
					}
					
					if(ME.user.QueryAttrib("faith") < equipInfo.upgradeFaith)
					{
						App.alart.Show(L.MiracleUI2_7);
						return;
					}
					
					if(info.isExsitButton(2))
					{
						GrayCtr.StartGray(info.GetButton(2));
					}

					Operation.CmdUpgradeGodEquip.Go(equipInfo.id, "faith");

                    GameObject miGo = U3DUtil.FindChild(this.gameObject, "内容/神器图标");
                    EffectHintTool.Get(miGo).AttachEffect("EffectPrefabs/ep_ef_ui_022b", miGo.transform, new Vector3(0, -218f, 0));

					NewBie.RecordNewbieOp("UpgradeGodEquip_Faith", equipInfo.id.ToString());
				});
				
				info.SetButtonCost(btnPos, equipInfo.upgradeFaith, iconFaith);
				btnPos += 1;
			}

            // Gem upgrades are offered only at VIP rank level 6 or above, and only when the equip
            // has a gem cost.
            if (VipM.GetUserVipRankLevel() >= 6 && equipInfo.upgradeGem > 0)
			{
				info.AddButton(btnUpgradeGem, delegate(int index){
					if(level >= max)
					{
						App.alart.Show(L.MiracleUI2_8);
						return;
					}
					
					if(ME.user.QueryGem() < equipInfo.upgradeGem)
					{
						App.alart.Show(L.MiracleUI2_9);
						return;
					}
					
					if(info.isExsitButton(1))
					{
						GrayCtr.StartGray(info.GetButton(1));
					}

					Operation.CmdUpgradeGodEquip.Go(equipInfo.id, "gem");

                    GameObject miGo = U3DUtil.FindChild(this.gameObject, "内容/神器图标");
                    EffectHintTool.Get(miGo).AttachEffect("EffectPrefabs/ep_ef_ui_022b", miGo.transform, new Vector3(0, -218f, 0));

					NewBie.RecordNewbieOp("UpgradeGodEquip_Gem", equipInfo.id.ToString());
				});
				
				info.SetButtonCost(btnPos, equipInfo.upgradeGem, iconGem);
				btnPos += 1;
			}

			// Downgrade is offered only above level 1. The click asks for confirmation, and the
			// dialog text includes up to two costs from GetGodEquipCost. Each cost is appended
			// only if that entry exists and is positive.
			if(level > 1)
			{
				info.AddButton(btnDowngrade, delegate(int index){
					if(ME.user.QueryGem() < equipInfo.downgradeGem)
					{
						App.alart.Show(L.MiracleUI2_10);
						return;
					}
					
					string name = equipInfo.name;
					List<int>cost = MiracleM.GetGodEquipCost(godInfo.rank, equipInfo.id);
					string tip = string.Format(L.MiracleUI2_11, name, "[d9d9d9]", COST.DEGRADE_GOD);
					if(cost.Count > 0 && cost[0] > 0)
						tip += string.Format(L.MiracleUI2_12, cost[0], "[b6ff83]");
					if(cost.Count > 1 && cost[1] > 0)
						tip += string.Format(L.MiracleUI2_13, cost[1], "[b6ff83]");

					MenuFactory.ShowBoolDialog(
						tip,
						string.Empty,
						delegate(GameObject dialog)
						{
							Operation.CmdDowngradeGodEquip.Go(equipInfo.id);
						}
					);
					// Moves the dialog's content up by 40 to make room for the longer cost text.
					Transform content = U3DUtil.FindChildDeep(MenuFactory.dialog, "content").transform;
					Vector3 pos = content.localPosition;
					content.localPosition = new Vector3(pos.x, pos.y + 40, pos.z);

					NewBie.RecordNewbieOp("degradeGodEquip", equipInfo.id.ToString());
				});
				
				info.SetButtonCost(btnPos, equipInfo.downgradeGem, iconGem);
				btnPos += 1;
			}
		}
	}

	/// <summary>
	/// Runs after a server operation. It does nothing while the panel is inactive. In the main view
	/// it re-requests faith data, and it plays effects based on the operation type.
	/// </summary>
	private void OnOperationDone(string cmd, LPCValue para)
	{
		if(this.gameObject.activeInHierarchy == false)
			return;

		Redraw();

		if(state == "miracle")
		{
			Operation.CmdMiracleFaithBonus.Go(rank);
		}

		// A "faith" result whose extra data reports level 1 plays the faith effect. A "faith_co"
		// result plays the 2x or 10x effect when its extra value is 2 or 10.
		if(para.AsMapping["type"].AsString.Equals("faith"))
		{
			LPCValue val = para.AsMapping["extra_data"];
			if(val.AsMapping["level"].AsInt == 1)
				OnFaithUpgrade();
		}

		if(para.AsMapping["type"].AsString.Equals("faith_co"))
		{
			if(para.AsMapping["extra_data"].AsInt == 2)
				On2timesUpgrade();
			if(para.AsMapping["extra_data"].AsInt == 10)
				On10timesUpgrade();
		}
	}

	private void OnFaithUpgrade()
	{
		if(effect != null)
		{
			EffectHintTool.Get(effect).AddEffects("EffectPrefabs/ep_ef_miracle_faith", effect.transform);
		}
	}

	private void On10timesUpgrade()
	{
		if(effect != null)
		{
			SoundPlay.Play("ef_btn_016");
			EffectHintTool.Get(effect).AttachEffect("EffectPrefabs/ep_ef_miracle_10times", effect.transform, new Vector3(0.3f, 0, 19f));
		}
	}

	/// <summary>
	/// Swipes page only in the main view while the panel is active. A left swipe goes to the
	/// previous page, and any other direction goes to the next.
	/// </summary>
	private void OnPhoneTouch(TouchCtr.DIR dir)
	{
		if(this.gameObject.activeInHierarchy == false || state != "miracle")
			return;

		if(TouchCtr.IsLeft(dir))
			PageUp();
		else
			PageDown();
	}

	/// <summary>
	/// Moves back one page, wrapping from page 0 to the last page. For example, 13 gods leaves a
	/// remainder of 1, so the last page is 2. With 12 gods, the last page is 12 / 6 - 1 = 1. The
	/// first god of the new page is selected, and icons are rebuilt only when there is more than
	/// one page.
	/// </summary>
	private void PageUp()
	{
		if(gods != null && gods.Count > PAGE_SIZE)
		{
			isChangeIcon = true;
		}

		if(page > 0)
		{
			page -= 1;
		}
		else
		{
			int lastcount = gods.Count % PAGE_SIZE;
			if(lastcount > 0)
			{
				page = gods.Count / PAGE_SIZE;
			}
			else
			{
				page = gods.Count / PAGE_SIZE - 1;
			}
		}

		rank = gods[page * PAGE_SIZE].Query<int>("rank");
		Redraw();
	}

	/// <summary>
	/// Moves forward one page, wrapping to 0 once the next page would start past the list. For
	/// example, with 13 gods on page 2, 3 * 6 = 18 is not below 13, so it returns to page 0.
	/// </summary>
	private void PageDown()
	{
		if(gods != null && gods.Count > PAGE_SIZE)
		{
			isChangeIcon = true;
		}

		if((page + 1) * PAGE_SIZE < gods.Count)
		{
			page += 1;
		}
		else
		{
			page = 0;
		}
	
		rank = gods[page * PAGE_SIZE].Query<int>("rank");
		Redraw();
	}

	private void On2timesUpgrade()
	{
		if(effect != null)
		{
			SoundPlay.Play("ef_btn_016");
			EffectHintTool.Get(effect).AttachEffect("EffectPrefabs/ep_ef_miracle_2times", effect.transform, new Vector3(0.3f, 0, 19f));
		}
	}

	/// <summary>
	/// Waits one frame, dims the portrait to alpha 0.4, then expands an opaque copy of it. The copy
	/// fades at 1 alpha per second while growing 200 scale units per second, so it lasts about one
	/// second. The portrait is then stepped back up by 0.1 per step, pausing with
	/// WaitForMSeconds(100) between steps, until alpha passes 1.
	/// </summary>
	private IEnumerator ShowEffect()
	{
		yield return 0;

		float colorSpeed = 1;
		float scaleSpeed = 200;
		
		halfIcon.color = new Color( halfIcon.color.r, halfIcon.color.g, halfIcon.color.b, 0.4f);

		// With no overlay assigned, the coroutine stops here and the portrait remains dimmed.
		if(fadeIn == null) {
			yield break;
		}

		fadeIn.gameObject.SetActive(true);
		fadeIn.shader = halfIcon.shader;
		fadeIn.mainTexture = halfIcon.mainTexture;
		fadeIn.MakePixelPerfect();
		fadeIn.color = new Color( halfIcon.color.r, halfIcon.color.g, halfIcon.color.b, 1f);

		while ( fadeIn.color.a > 0 ) {
			fadeIn.color = new Color( halfIcon.color.r, halfIcon.color.g, halfIcon.color.b, fadeIn.color.a - (Time.deltaTime * colorSpeed));
			fadeIn.transform.localScale = new Vector3( fadeIn.transform.localScale.x + (Time.deltaTime * scaleSpeed),
			                                          fadeIn.transform.localScale.y + (Time.deltaTime * scaleSpeed),
			                                          fadeIn.transform.localScale.z + (Time.deltaTime * scaleSpeed));
			yield return 0;
		}
		fadeIn.gameObject.SetActive(false);

		float curAlpha = halfIcon.alpha;
		while(curAlpha <= 1)
		{
			halfIcon.color = new Color(halfIcon.color.r, halfIcon.color.g, halfIcon.color.b, curAlpha);
			yield return new WaitForMSeconds(100);
			curAlpha += 0.1f;
		}
	}

	/// <summary>
	/// Replaces the god effect under the portrait's parent. The loaded effect is discarded if the
	/// panel is destroyed, the selected god changed during the download, or the current god has no
	/// faith. It sits 20 units toward the camera from the configured offset, or from the origin
	/// when there is no offset.
	/// </summary>
	private void GetGodEffect(string effectPath)
	{
		if(godEffect != null)
		{
			DestroyImmediate(godEffect);
		}

        Transform target = halfIcon.transform.parent;
		Vector3 pos = MiracleM.GetEffectOffset(godInfo.rank);

        int godId = godInfo.rank;
		ResourceCtr.DownLoad(effectPath,
			(Object ob) =>
			{
                if (ob == null || target == null || !this || godId != godInfo.rank || MiracleM.GetCurrFaith(rank) == 0) return;

				if(godEffect != null)
				{
					DestroyImmediate(godEffect);
				}

				godEffect = GameObjectLoader.InstantiateLayer(ob as GameObject, target);
				if(godEffect != null)
				{
					if(pos != Vector3.zero)
						godEffect.transform.localPosition = new Vector3(pos.x, pos.y, pos.z - 20f);
					else
						godEffect.transform.localPosition = new Vector3(0, 0, -20f);
				}

			}, ResourceCtr.PRIORITY.NORMAL, 300
		);
	}

	/// <summary>
	/// Set when the icon row must be rebuilt (on start and when paging across several pages).
	/// Redraw clears it after rebuilding.
	/// </summary>
	private bool isChangeIcon = false;
	private const int PAGE_SIZE = 6;

    /// <summary>
    /// Static last seen user god rid, kept across panel instances. It is compared in Start and in
    /// the user_god_info trigger to detect when the user's god is replaced.
    /// </summary>
    private static string userGodRid = string.Empty;
}
