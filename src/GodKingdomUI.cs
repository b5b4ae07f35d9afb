/*
 * Shows the holder of the `user_god_info` record (portrait, name with rank, time held) next to an
 * info panel whose action button at index 1 changes with the chosen mode. Awake does its setup
 * inside `Scheduler.Call`: it builds the background and info panel, wires the two tab buttons and
 * registers three dbase trigger fields keyed by the instance ID, which OnDestroy removes with the
 * same keys. The triggers send data changes to GodInfoChange, GodFireChange and WorshipTimeChange,
 * which refresh the labels and call ShowDesc. ShowDesc picks the button and text for modes 0 to 3,
 * and each button handler checks the gem cost before sending a `Logic.Operation` command. The
 * static `godRid` and `singleton` outlive any one instance, so a change of holder can be spotted.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodKingdomUI : MonoBehaviour 
{
	public CButton godBtn;
	public CButton noteBtn;
	public Texture returnIcon;
	public Texture godFireIcon;
	public Texture challengeIcon;
	public Texture worshipIcon;
	public Texture moneyIcon;
	public Texture gemIcon;
	public UISprite icon;
	public UITexture iconTx;
	public UISprite frameTx;
	public UILabel godName;
	/// <summary>
	/// Fallback sprite name, used by ShowIcon when no portrait texture can be resolved; filled from
	/// the record's "style" field.
	/// </summary>
	public int godStyle = 0;
	/// <summary>
	/// Cached rank text, read from the record by ShowGodInfo or set directly by SetGodRank.
	/// </summary>
	public string godRank = string.Empty;
	public UILabel time;
	public UILabel crystal;
	/// <summary>
	/// Indexed by position: SetButtonStatus toggles entries 1, 2 and 3, so the list needs at least
	/// four entries.
	/// </summary>
	public List<GameObject> items;
	public UISprite iconGodFire;
	public UILabel lbGodFire;
	/// <summary>
	/// Paired by position with `imageIDs`; LoadImages loads nothing unless both lists have the same
	/// count.
	/// </summary>
	public List<UITexture> loadImages;
	List<int> imageIDs;
	public UIPanel kingdomPanel;
	public UIPanel noteRecordPanel;
	[HideInInspector] public ScrollInfoPanel infoPanel;
	private GameObject godSelected;
	private GameObject noteSelected;
	/// <summary>
	/// Static, so it keeps the last seen holder rid across screen instances; GodInfoChange compares
	/// the new holder against it.
	/// </summary>
	private static string godRid = string.Empty;

	/// <summary>
	/// Assigned only once the deferred Awake callback runs; GodRankDialog reaches this screen
	/// through it.
	/// </summary>
	public static GodKingdomUI singleton = null;
	/// <summary>
	/// Fills `imageIDs` with four entries (two pairs), so `loadImages` must also hold four textures
	/// for LoadImages to run.
	/// </summary>
	public GodKingdomUI()
	{
		List<int> ids = new List<int>();
		ids.Add(31023);
		ids.Add(31023);
		ids.Add(31024);
		ids.Add(31024);
		imageIDs = ids;
	}

	void Awake() 
	{
		// All setup is deferred, so `singleton`, `infoPanel` and the triggers don't exist until
		// the scheduler runs this callback.
		Scheduler.Call(delegate
		{
			GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			GameObjectLoader.InstantiateLayer(prefab, transform);
			singleton = this;
			LoadImages();
			// Seeds `godRid` with the current holder so the first GodInfoChange doesn't report an
			// unchanged holder as a new one.
			if(godInfo != null && godInfo.AsMapping["rid"] != null)
			{
				godRid = godInfo.AsMapping["rid"].AsString;
			}
			GameObject infoPanelOb = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject infoPanelObject = GameObjectLoader.InstantiateLayer(infoPanelOb, transform);
			infoPanel = infoPanelObject.GetComponent<ScrollInfoPanel>();
			infoPanel.AddAttribInfo("money", moneyIcon);
			infoPanel.AddAttribInfo("gem", gemIcon);
			// Closing destroys the whole screen, which leads to OnDestroy removing the three
			// trigger fields.
			infoPanel.AddButton(returnIcon, delegate(int index)
			{
				Object.Destroy(gameObject);
			});
			godBtn.ClickHandler += new CButton.Click(HandleGodBtnClickHandler);
			noteBtn.ClickHandler += new CButton.Click(HandleNoteBtnClickHandler);
			godSelected = U3DUtil.FindChild(godBtn.gameObject, "Select");
			noteSelected = U3DUtil.FindChild(noteBtn.gameObject, "Select");
			if(godSelected != null)
			{
				godSelected.SetActive(true);
			}
			// Keys are prefixed with the instance ID and must match the three strings in OnDestroy
			// exactly, or the triggers stay registered after the screen is gone.
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "god_kingdom", new string[] { "user_god_info", "user_god_skill_info", "user_god_power" }, new Task(delegate(object para, object[] list)
			{
				GodInfoChange();
			}));			
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "god_fire", new string[] { "god_fire" }, new Task(delegate(object para, object[] list)
			{
				GodFireChange();
			}));
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "worship_times", new string[] { "worship_times" }, new Task(delegate(object para, object[] list)
			{
				WorshipTimeChange();
			}));
			ShowGodInfo();
            // The starting mode is 0 when `GodKingdomBtnHint.isShowEffect` is set, otherwise
            // text-only mode 3.
            if (GodKingdomBtnHint.isShowEffect)
            {
                ShowDesc(0);
            }
            else
            {
                ShowDesc(3);
            }
		});
	}
	
	private void LoadImages()
	{
		// Images start transparent and become visible only when their download finishes; the null
		// check in the callback covers an image destroyed before its texture arrived.
		if (loadImages.Count != imageIDs.Count)
		{
			return;
		}
		for (int i = 0; i < imageIDs.Count; i++)
		{
			int id = imageIDs[i];
			UITexture image = loadImages[i];
			image.alpha = 0;
			
			ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" +id, delegate(Object ob)
		    {
				if (image == null)
				{
					return;
				}
				image.mainTexture = ob as Texture;
				image.alpha = 1;
		    }
			);
		}
	}
	
	/// <summary>
	/// The note tab switches panels, resets the text to mode 3, clears the item selection and then
	/// requests the log.
	/// </summary>
	void HandleNoteBtnClickHandler(GameObject sender)
	{
		ShowPanel(false);
		ShowDesc(3);
		InitButton();
		Logic.Operation.CmdGetGodKingdomLog.Go();
	}
	
	void HandleGodBtnClickHandler(GameObject sender)
	{
		ShowPanel(true);
	}
	
	/// <summary>
	/// Shows exactly one of the two panels and puts the tab highlight on the matching button.
	/// </summary>
	private void ShowPanel(bool isKingdom)
	{
		kingdomPanel.gameObject.SetActive(isKingdom);
		noteRecordPanel.gameObject.SetActive(!isKingdom);
		if (godSelected != null)
		{
			godSelected.SetActive(isKingdom);
		}
		if (noteSelected != null)
		{
			noteSelected.SetActive(!isKingdom);
		}
	}
	
	void Start() 
	{
		Scheduler.Call(delegate
		{
		});
	}
	
	void OnDestroy()
	{
		Scheduler.Call(delegate
		{
			Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "god_fire");
			Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "god_kingdom");
			Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "worship_times");
		});
	}
	
	/// <summary>
	/// Clears button 1 and rebuilds it for the mode. In mode 0, an unlit fire gets a priced light
	/// button, and a lit fire with worship closed gets the same button grayed; otherwise a worship
	/// button appears. Mode 1 shows a free challenge when `challTimes` is 0, otherwise the price
	/// for attempt times+1 (2 done → formula with 3), and grays it for the holder. Mode 2 also
	/// opens the skill UI. Any other index leaves only empty text.
	/// </summary>
	public void ShowDesc(int index)
	{
		if (infoPanel.isExsitButton(1))
		{
			infoPanel.ClearButton(1);
		}
		string str = string.Empty;
		switch(index)
		{
		case 0:
			if (Logic.ME.user.QueryAttrib("god_fire") == 0)
			{
				infoPanel.AddButton(godFireIcon, LightGodFire);
				infoPanel.SetButtonCost(1, ScriptM.Formula<Logic.LPC.LPCValue>("CALC_COST_FOR_LIGHT_GOD_FIRE").AsMapping["cost"].AsInt, gemIcon);
				str = Logic.GodKingdomM.GetGodFireDesc(false);
			}
			else if (!Logic.GodKingdomM.isWorshipOpen)
			{
				infoPanel.AddButton(godFireIcon, LightGodFire);
				infoPanel.SetButtonCost(1, ScriptM.Formula<Logic.LPC.LPCValue>("CALC_COST_FOR_LIGHT_GOD_FIRE").AsMapping["cost"].AsInt, gemIcon);
				GrayCtr.StartGray(infoPanel.GetButton(1));
				str = Logic.GodKingdomM.GetGodFireDesc(true);
			}
			else
			{
				infoPanel.AddButton(worshipIcon, OnWorshipClick);
				// Worship price and enabled state depend on `worship_times`, so the shared refresh
				// fills them in after the button exists.
				WorshipTimeChange();
				str = Logic.GodKingdomM.GetWorshipDesc(isMeGod, godInfo);
			}
			break;
		case 1:
			infoPanel.AddButton(challengeIcon, ChallengeGod);
			int times = challTimes;
			if (infoPanel.isExsitButton(1) && times == 0)
			{
				infoPanel.SetButtonShowFree(1);
			}
			else if (infoPanel.isExsitButton(1) && times > 0 && ScriptM.Formula<Logic.LPC.LPCValue>("CALC_COST_FOR_START_GOD_COMBAT", times + 1) != null)
			{
				infoPanel.SetButtonCost(1, ScriptM.Formula<Logic.LPC.LPCValue>("CALC_COST_FOR_START_GOD_COMBAT", times + 1).AsMapping["cost"].AsInt, gemIcon);
			}
			if (isMeGod)
			{
				GrayCtr.StartGray(infoPanel.GetButton(1));
			}
			else
			{
				GrayCtr.StopGray(infoPanel.GetButton(1));
			}
			str = Logic.GodKingdomM.GetChallengeGodDesc(Logic.ME.GetRid(), times, godInfo);
			break;
		case 2:
			str = Logic.GodKingdomM.GetGodDesc(true, godInfo);
			ShowGodKingdomSetSkill();
			break;
		case 3:
			str = Logic.GodKingdomM.GetGodDesc(true, godInfo);
			break;
		}
		infoPanel.UpdateText(str);
	}

	/// <summary>
	/// Refuses with a message when gems fall short of the formula cost; otherwise it sends the
	/// light command only after the player confirms the dialog.
	/// </summary>
	private void LightGodFire(int index)
	{
		int cost = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_COST_FOR_LIGHT_GOD_FIRE").AsMapping["cost"].AsInt;
		if (cost > Logic.ME.user.QueryGem())
		{
			MessageM.ShowMessage(L.GodKingdomUI_1);
			return;
		}
		MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.GodKingdomUI_2, cost), delegate(GameObject dialog)
		{
		    Logic.Operation.CmdLightUserGodFire.Go();
		});
	}

	/// <summary>
	/// Example: god level 50, player level 45, formula 10 gives 5 &lt; 10, so the worship is
	/// refused. The cost is then priced by the current `worship_times`, and a shortfall opens
	/// recharge instead.
	/// </summary>
	private void OnWorshipClick(int index)
	{
		if (godInfo.AsMapping["level"].AsInt - Logic.ME.user.QueryAttrib("level") < ScriptM.Formula<int>("CALC_WORSHIP_LEVEL_DEFFERENCE"))
		{
			MessageM.ShowMessage(L.GodKingdomUI_12);
			return;
		}
		if (ScriptM.Formula<int>("CALC_WORSHIP_COST", Logic.ME.user.QueryAttrib("worship_times")) > Logic.ME.user.QueryGem())
		{
			MenuFactory.ShowRechargeDialog();
			return;
		}
		Logic.Operation.CmdWorship.Go();
	}

	/// <summary>
	/// With 0 recorded attempts the fight starts at once; otherwise it prices attempt times+1 and
	/// fights only after a confirmed dialog.
	/// </summary>
	private void ChallengeGod(int index)
	{
		int times = challTimes;
		if (times > 0)
		{
			int cost = ScriptM.Formula<Logic.LPC.LPCValue>("CALC_COST_FOR_START_GOD_COMBAT", times + 1).AsMapping["cost"].AsInt;
			if (cost > Logic.ME.user.QueryGem())
			{
				MessageM.ShowMessage(L.GodKingdomUI_3);
				return;
			}
			MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.GodKingdomUI_4, cost), delegate(GameObject dialog)
			{
			    Fight();
			});
		}
		else
		{
			Fight();
		}
	}

	/// <summary>
	/// Acts only while button 1 shows the worship icon (compared by texture name). The button is
	/// disabled when `worship_times` equals 4 or the player is the holder, and a cost of 0 shows as
	/// free.
	/// </summary>
	private void WorshipTimeChange()
	{
		if (infoPanel.GetButtonTextureName(1) != worshipIcon.name)
		{
			return;
		}
		infoPanel.UpdateText(Logic.GodKingdomM.GetWorshipDesc(isMeGod, godInfo));
		if (Logic.ME.user.QueryAttrib("worship_times") == 4 || isMeGod)
		{
			infoPanel.EnableButton(1, false);
		}
		else
		{
		    infoPanel.EnableButton(1, true);
		    int worshipCost = ScriptM.Formula<int>("CALC_WORSHIP_COST", Logic.ME.user.QueryAttrib("worship_times"));
		    if (worshipCost == 0)
		    {
		        infoPanel.SetButtonShowFree(1);
		    }
		    else
		    {
		        infoPanel.SetButtonCost(1, worshipCost, gemIcon);
		    }
		}
	}
	
	/// <summary>
	/// Closes the skill UI and shows the hint only when a previous holder is known, the new one
	/// differs and isn't the player. Example: stored "A", new "B", player "C" gives the hint; new
	/// "C" gives none. `godRid` is overwritten only after this comparison.
	/// </summary>
	private void GodInfoChange()
	{
		string godRidTemp = string.Empty;
		if(godInfo != null)
		{
			if(godInfo.AsMapping["rid"] != null)
			{
				godRidTemp = godInfo.AsMapping["rid"].AsString;
			}
			if(!string.IsNullOrEmpty(godRid) && godRid != godRidTemp && godRidTemp != Logic.ME.user.GetRid())
			{
				if(GodKingdomSetSkill.singleton != null)
				{
					GodKingdomSetSkill.singleton.KillSelf();
				}
				if(singleton != null)
				{
					GodChangeHint();
				}
			}
		}
		godRid = godRidTemp;
		ShowGodInfo();
		ShowDesc(3);
		if(GodKingdomSetSkill.singleton != null)
		{
			GodKingdomSetSkill.singleton.UpDateDesc();
		}
	}
	
	/// <summary>
	/// Redraws the mode of the currently selected GodKingdomItem, or mode 3 when none is selected.
	/// </summary>
	void GodFireChange()
	{
		ShowDesc(GodKingdomItem.selectedItem != null ? GodKingdomItem.selectedItem.index : 3);
		SetButtonStatus();
	}
		
	private void Fight()
	{
		// The `GodKingdom_Fight` flag is set on the user before the combat command is sent.
		Logic.ME.user.Set("GodKingdom_Fight", Logic.LPC.LPCValueFactory.Create(1));
		Logic.Operation.CmdStartGodCombat.Go();
	}

	private void InitButton()
	{
		if (GodKingdomItem.selectedItem != null)
		{
			GodKingdomItem.selectedItem.Seleted(false);
			GodKingdomItem.selectedItem = null;
		}
	}

	/// <summary>
	/// Instantiates under the object named "Model" and shows the stored `skill_id`; without one it
	/// shows an empty selection (0, 0, 0).
	/// </summary>
	private void ShowGodKingdomSetSkill()
	{
		ResourceCtr.DownLoad("prefabs/GodKingdom/GodKingdomSetSkillUI", delegate(Object prefab)
		{
			GameObject parent = GameObject.Find("Model");
			GameObject gkss = GameObjectLoader.Instantiate(prefab as GameObject, parent.transform);
			if(gkss != null && gkss.GetComponent<GodKingdomSetSkill>() != null)
			{
				Logic.LPC.LPCValue skill = Logic.ME.user.Query("user_god_skill_info");
				if(skill != null && skill.AsMapping["skill_id"] != null && skill.AsMapping["skill_id"] != null)
				{
					int skillID = skill.AsMapping["skill_id"].AsInt;
					gkss.GetComponent<GodKingdomSetSkill>().ShowGodSkillSet(skillID);
				}
                else
                {
                    gkss.GetComponent<GodKingdomSetSkill>().ShowDesc(0, 0, 0);
                }
			}
		}, ResourceCtr.PRIORITY.HIGHT, 0);
	}
	
	/// <summary>
	/// The player's own portrait is used when they hold the record. Otherwise a portrait_id is used
	/// if it is a positive int or a string other than "0". With no icon path, the `godStyle` sprite
	/// shows and the texture and frame are hidden; with a path, the texture and frame appear once
	/// downloaded.
	/// </summary>
	private void ShowIcon(Logic.LPC.LPCValue godInfo)
	{
		string icon = string.Empty;
		if (godInfo != null && godInfo.AsMapping["rid"] != null)
		{
			if (godInfo.AsMapping["rid"].AsString == Logic.ME.GetRid())
			{
				icon = TextureLoader.GetMyPortraitIcon();
			}
			else
			{
				if(godInfo.AsMapping["portrait_id"] != null)
				{
					if(godInfo.AsMapping["portrait_id"].IsInt && godInfo.AsMapping["portrait_id"].AsInt > 0)
					{
						icon = TextureLoader.GetPlayerPortraitIcon(godInfo.AsMapping["portrait_id"].AsInt);
					}
					else if(godInfo.AsMapping["portrait_id"].IsString && godInfo.AsMapping["portrait_id"].AsString != "0")
					{
						icon = TextureLoader.GetPlayerPortraitIcon(godInfo.AsMapping["portrait_id"].AsString);
					}
				}
			}
		}
		if (string.IsNullOrEmpty(icon))
		{
			if (this.icon != null)
			{
				this.icon.spriteName = godStyle.ToString();
				this.icon.gameObject.SetActive(true);
				iconTx.gameObject.SetActive(false);
				frameTx.gameObject.SetActive(false);
			}
		}
		else
		{
			ResourceCtr.DownLoad(icon, delegate(Object texture)
				{
					if (this.iconTx != null)
					{
						this.iconTx.mainTexture = texture as Texture;
					}
					iconTx.gameObject.SetActive(true);
					frameTx.gameObject.SetActive(true);
					this.icon.gameObject.SetActive(false);
				}, ResourceCtr.PRIORITY.NORMAL, 300);
		}
	}
	
	/// <summary>
	/// The rank must be read before the name label is formatted, and the style before ShowIcon,
	/// because both are used by the later steps; missing fields keep their old values.
	/// </summary>
	private void ShowGodInfo()
	{
		if (godInfo == null)
		{
			return;
		}
		if (godInfo.AsMapping["rank"] != null)
		{
			godRank = godInfo.AsMapping["rank"].AsString;
		}
		if (godInfo.AsMapping["name"] != null)
		{
			godName.text = string.Format(L.GodKingdomUI_5, "[d9d9d9]", godRank, godInfo.AsMapping["name"].AsString);
		}
		if (godInfo.AsMapping["style"] != null)
		{
			godStyle = godInfo.AsMapping["style"].AsInt;
		}
		ShowIcon(godInfo);
		if (godInfo.AsMapping["time"] != null)
		{
			time.text = L.GodKingdomUI_6 + Logic.GodKingdomM.GetBeGodTime(godInfo.AsMapping["time"].AsInt);
		}
		else
		{
			time.text = string.Empty;
		}
		GameObject right = U3DUtil.FindChild(gameObject, "RightTop");
		if(right != null)
		{
			// The RightTop group and the crystal count apply only when the player is the holder.
			right.SetActive(isMeGod);
		}
		if(isMeGod)
		{
			crystal.text = Logic.ME.user.QueryAttrib("user_god_power").ToString();
		}
		SetButtonStatus();
	}

	/// <summary>
	/// Static entry point: loads the prefab and parents it under the named layer, doing nothing if
	/// that layer isn't found.
	/// </summary>
	public static void Show()
	{
		ResourceCtr.DownLoad("prefabs/GodKingdom/GodKingdomUI", delegate(Object prefab)
		{
			GameObject layer = GameObject.Find("新界面");
			if (layer == null)
			{
				return;
			}
			GameObjectLoader.InstantiateLayer(prefab as GameObject, layer.transform);
		}, ResourceCtr.PRIORITY.HIGHT, 300);
	}

	/// <summary>
	/// The command is always sent, but the local copy, label and text update only when the record
	/// already carries a rank.
	/// </summary>
	public void SetGodRank(string rank)
	{
		Logic.Operation.CmdChoiceGodRank.Go(rank);
		if (godInfo != null && godInfo.AsMapping["rank"] != null)
		{
			if (godInfo.AsMapping["rank"] != null)
			{
				godInfo.AsMapping["rank"].AsString = rank;
			}
			godRank = rank;
			if (godName != null && godInfo.AsMapping["name"] != null)
			{
				godName.text = string.Format(L.GodKingdomUI_7, "[d9d9d9]", rank, godInfo.AsMapping["name"].AsString);
			}
			ShowDesc(3);
		}
	}

	/// <summary>
	/// Item 3 is always disabled. Item 2 needs the player to be holder with the fire lit
	/// (`god_fire` 1). Item 1 needs only the lit fire, and its sprite and label change when worship
	/// is open.
	/// </summary>
	private void SetButtonStatus()
	{
		if(items == null)
		{
			return;
		}
		ButtonStatus(false ,3);
		if(isMeGod && Logic.ME.user.QueryAttrib("god_fire") == 1)
		{
			ButtonStatus(true, 2);
		}
		else
		{
			ButtonStatus(false, 2);
		}
		if(Logic.ME.user.QueryAttrib("god_fire") == 1)
		{
			ButtonStatus(true, 1);
			if(Logic.GodKingdomM.isWorshipOpen)
			{
				iconGodFire.spriteName = "膜拜魔神";
				lbGodFire.text = "膜拜魔神";
			}
		}
		else
		{
			ButtonStatus(false, 1);
		}
	}
	
	/// <summary>
	/// Graying also removes the BoxCollider so the item takes no clicks; enabling re-adds a
	/// 106×106×1 collider if none exists.
	/// </summary>
	private void ButtonStatus(bool enable, int index)
	{
		if(items[index] == null)
		{
			return;
		}
		if(enable)
		{
			GrayCtr.StopGray(items[index]);
			if(items[index].gameObject.GetComponent<BoxCollider>() == null)
			{
				items[index].gameObject.AddComponent<BoxCollider>().size = new Vector3(106, 106, 1);
			}
		}
		else
		{
			GrayCtr.StartGray(items[index]);
			if(items[index].gameObject.GetComponent<BoxCollider>() != null)
			{
				Destroy(items[index].gameObject.GetComponent<BoxCollider>());
			}
		}
	}

	public static void OpenSelectRankDialog()
	{
		ResourceCtr.DownLoad("prefabs/GodKingdom/GodRankDialog", delegate(Object prefab)
		{
			GameObject parent = GameObject.Find("Model");
			if(parent != null)
			{
				GameObject rankDialog = GameObjectLoader.InstantiateLayer(prefab as GameObject, parent.transform);
				GodRankDialog dialog = rankDialog.GetComponent<GodRankDialog>();
				if(dialog != null)
				{
					// The offered rank names come from `GodKingdomM.GetRanks` for the player's own
					// "style" attribute.
					dialog.ShowNames(Logic.GodKingdomM.GetRanks(Logic.ME.user.QueryAttrib("style")));
				}
			}
		}, ResourceCtr.PRIORITY.HIGHT, 0);
	}
	
	private void GodChangeHint()
	{
		if(godInfo == null || godInfo.AsMapping["name"] == null)
		{
			return;
		}
		string rank = string.Empty;
		if(godInfo.AsMapping["rank"] != null)
		{
			rank = godInfo.AsMapping["rank"].AsString;
		}
		MessageM.ShowMessage(string.Format(L.GodKingdomUI_8, rank, godInfo.AsMapping["name"].AsString));
	}

	public static bool isMeGod
	{
		get
		{
			return godInfo != null 
				&& godInfo.AsMapping["rid"] != null 
				&& Logic.ME.user.GetRid() == godInfo.AsMapping["rid"].AsString;
		}
	}

	/// <summary>
	/// Re-queried on every access rather than cached, and null unless the stored value is a
	/// mapping.
	/// </summary>
	public static Logic.LPC.LPCValue godInfo
	{
		get
		{
			if (Logic.ME.user.Query("user_god_info") != null && Logic.ME.user.Query("user_god_info").IsMapping)
			{
				return Logic.ME.user.Query("user_god_info");
			}
			return null;
		}
	}

    /// <summary>
    /// When "time" is present and `GameUtil.IsGetReward(time, 5)` returns false, the count is
    /// reported as 0 whatever "times" holds; with no data it is also 0.
    /// </summary>
    public int challTimes
    {
        get
        {
            Logic.LPC.LPCValue data = Logic.ME.user.Query("god_combat_info");
            if (data != null && data.IsMapping)
            {
                if (data.AsMapping["time"] != null)
                {
                    int time = data.AsMapping["time"].AsInt;
                    if (!Logic.GameUtil.IsGetReward(time, 5))
                        return 0;
                }
                if (data.AsMapping["times"] != null)
                    return data.AsMapping["times"].AsInt;
            }
            return 0;
        }
    }
}
