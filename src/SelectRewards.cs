/*
 * Shows a reward popup with one of three panels: selectable clear rewards taken from the user's
 * moor_bonus array, a cleared-map display, or a special hidden reward. Awake wires the buttons and
 * calls InitReward, which picks the panel by priority and sets curReward. Start then runs the
 * scale-and-fade animation on curReward, or shows a message and closes the popup if no panel was
 * chosen. With selectable rewards, the confirm button requires a choice and passes its one-based
 * index to CmdFetchMoorBonus before closing. On destroy, the static OnDestroyEventHandler is
 * raised and then cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using static Logic.Operation;
using Logic.LPC;

public class SelectRewards : MonoBehaviour {

    public delegate void OnDestroyHandler(GameObject sender);
    /// <summary>
    /// Static, so it is shared by all popups; OnDestroy invokes it and then sets it to null, so a
    /// listener must subscribe again for the next popup.
    /// </summary>
    public static event OnDestroyHandler OnDestroyEventHandler;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            // The panel starts invisible and the title hidden; ScaleAndFadeIn fades the panel in
            // and moves the title into view later.
            panel.alpha = 0;
            GameObject titleOb = title.transform.parent.gameObject;
            titleOb.SetActive(false);
            foreach (GameObject reward in rewards)
            {
                reward.GetComponent<CButton>().ClickHandler += RewardClicked;
            }
            confirmBtn.ClickHandler += delegate(GameObject sender)
            {
                // Only the selectable panel needs a choice; the map and special panels just close.
                if (isNormalReward)
                {
                    if (selectIndex < 0)
                    {
                        MessageM.ShowMessage(L.SelectRewards_1);
                        return;
                    }
                    // selectIndex counts buttons from zero, but the value passed counts from one:
                    // picking the third button sends 3.
                    CmdFetchMoorBonus.Go(selectIndex + 1);
                }
                SoundPlay.Play(SoundPlay.GetSoundFile(SceneM.currScene), false, false);
                Destroy(gameObject);
            };
            InitReward();
        });
    }

    void InitReward()
    {
        // The order sets the priority: a moor_bonus array on the user wins, then newly cleared
        // moor instances, then a stored special bonus. If none applies, curReward stays null and
        // ScaleAndFadeIn closes the popup.
        LPCValue moor_bonus = ME.user.Query("moor_bonus");
        if (moor_bonus != null && moor_bonus.IsArray)
        {
            ShowNormalReward();
            return;
        }
        if (InstanceM.GetNewMoorInstanceList().Count != 0)
        {
            ShowMapReward(InstanceM.NewMoorList);
            return;
        }
        if (InstanceM.moorSpecialBonus != null)
        {
            ShowSpecialReward(InstanceM.moorSpecialBonus);
        }
    }

    void OnDestroy()
    {
        if (OnDestroyEventHandler != null )
        {
            OnDestroyEventHandler(gameObject);
        }
        OnDestroyEventHandler = null;
    }

    void RewardClicked(GameObject sender)
    {
        // Removes the highlight from the previous choice, so only one reward is marked at a time.
        if (selectedItem != null)
        { 
            SetSelected(selectedItem, false);
        }
        selectedItem = sender;
        SetSelected(selectedItem, true);
        // IndexOf gives -1 for a sender that is not in rewards, and the confirm handler treats
        // that as no choice.
        selectIndex = rewards.IndexOf(sender);

        ShowDesc();
    }

    void SetSelected(GameObject ob, bool selected)
    {
        // The highlight is a child object found by name and switched on or off.
        U3DUtil.FindChild(ob, "选中遮罩").SetActive(selected);
    }

    private static GameObject selectedItem = null;

    void ShowDesc()
    {
        // data is only set by ShowItems, so clicks on a popup that has not been filled show no
        // description.
        if (data == null)
            return;

        //物品名称
        string reward_name = data.AsArray[selectIndex].AsString;

        //物品数量
        int reward_amount = ScriptM.Formula<int>("GET_MOOR_BONUS_AMOUNT", reward_name, ME.user.QueryAttrib("level"));
        // The raw reward name feeds the amount formula; a display name from RewardM, when found,
        // replaces it only in the label.
        var reward_target = Logic.RewardM.GetTargetName(data.AsArray[selectIndex].AsString);
        if (!string.IsNullOrEmpty(reward_target))
        {
            reward_name = reward_target;
        }
        // The label is set, not appended, so it shows only the latest choice in the form "name +
        // amount".
        content.text = "[e4751b]" + (string.Format("{0} + {1}", reward_name, reward_amount));
    }

    //可选物品
    private LPCValue data;
    /// <summary>
    /// True only after ShowNormalReward; the confirm handler reads it to require a selection and
    /// send the command.
    /// </summary>
    private bool isNormalReward = false;

    private void ShowItems(LPCValue data)
    {
        this.data = data;

        // Buttons past the end of data are hidden: with 5 buttons and 3 entries, buttons 3 and 4
        // are deactivated.
        for (int i = 0; i < rewards.Count; ++i)
        {
            if (i >= data.AsArray.Count)
            {
                rewards[i].SetActive(false);
                continue;
            }

            var reward_target = Logic.RewardM.GetTargetName(data.AsArray[i].AsString);
            // An entry with no RewardM display name keeps its button visible but gets no icon and
            // no amount.
            if (string.IsNullOrEmpty(reward_target))
            {
                continue;
            }

            string reward = data.AsArray[i].AsString;

            //物品icon
            int index = i;
            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(GetIconId(reward)),
            delegate(Object texture)
            {
                // The button may be gone by the time the download finishes, for example after the
                // popup is destroyed.
                if (rewards[index] == null)
                {
                    return;
                }

                var iconUI = U3DUtil.FindChild(rewards[index], "物品图标").GetComponent<UITexture>();
                if (iconUI != null)
                {
                    iconUI.mainTexture = texture as Texture;
                }
            });

            //物品数量
            int amount = ScriptM.Formula<int>("GET_MOOR_BONUS_AMOUNT", reward, ME.user.QueryAttrib("level"));

            // The amount comes from the same formula as ShowDesc, using the reward name and the
            // player's level, so the button and the description agree.
            var countUI = U3DUtil.FindChild(rewards[index], "数量").GetComponent<UILabel>();

            if (countUI != null)
            {
                countUI.text = "+" + amount.ToString();
            }
        }
    }

    string GetIconId(string name)
    {
        // Uses the config's icon field when it is set, and otherwise the reward name itself as the
        // icon id.
        var reward_config = GameConfig_rewards_type.FindByEnName(name);
        if(reward_config.Query<string>("icon") != null)
            return reward_config.Query<string>("icon");
        else
            return name;
    }

    /// <summary>
    /// Buttons of the selectable panel, in order; a button's position in this list, plus one, is
    /// the value sent on confirm.
    /// </summary>
    public List<GameObject> rewards;
    public GameObject normalReward;
    public GameObject specialReward;
    public GameObject mapReward;


    public CButton confirmBtn;

    public UILabel title;
    public UILabel content;

    private GameObject curReward; //当前显示的奖励
    /// <summary>
    /// -1 until a reward button is clicked.
    /// </summary>
    private int selectIndex = -1;


    /// <summary>
    /// 展示通关地图奖励
    /// </summary>
    /// <param name="mapID">通关地图ID</param>
    public void ShowMapReward(List<int> mapID)
    {
        // Each map id overwrites the same label and icon. The label becomes the chapter of the
        // moor entry whose order equals the id, and the icon is loaded from that chapter's
        // instance record.
        curReward = mapReward;
        mapReward.SetActive(true);
        isNormalReward = false;
        title.text = "[ffc75a]" + L.SelectRewards_6;
        UITexture icon = mapReward.transform.FindChild("Texture").GetComponent<UITexture>();
        UILabel s_instance = mapReward.transform.FindChild("Label").GetComponent<UILabel>();
        foreach (var id in mapID)
        {
            string instanceName = string.Empty;

		    // Every entry is scanned; if several share the order, the last match is kept.
		    foreach (var m in GameConfig_moor.instance.Values)
		    {
			    if (m.Query<int>("order") == id)
			    {
				    instanceName = m.Query<string>("chapter");
			    }
		    }
            if (s_instance != null)
            {
                s_instance.text = instanceName;
            }
            // An id with no English name, instance record or icon name is skipped after its label
            // is written.
            string en_name = InstanceM.GetEnNameByCn(instanceName);
            if (string.IsNullOrEmpty(en_name))
            {
                continue;
            }
            var record = GameConfig_instance_name.instance.FindByKey("en", en_name);
            if (record == null)
            {
                continue;
            }
            string icon_name = record.Query<string>("icon");
            //设置显示图标
            if (string.IsNullOrEmpty(icon_name))
            {
                continue;
            }
            // The texture path is built from the record's icon name under the branch-path world
            // map icon folder.
            string path = string.Format("Textures/WorldMapIcon/BranchPath/WMI_{0}", icon_name);
            ResourceCtr.DownLoad(path,
                delegate(Object ob)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = ob as Texture;
                        // MakePixelPerfect sizes the widget to the loaded image.
                        icon.MakePixelPerfect();
                    }
                }, ResourceCtr.PRIORITY.HIGHT, 0);
        }
    }
    /// <summary>
    /// 展示旧的隐藏特殊奖励
    /// </summary>
    /// <param name="reward"></param>
    public void ShowSpecialReward(LPCValue reward)
    {
        curReward = specialReward;
        isNormalReward = false;
        specialReward.SetActive(true);
        title.text = "[ffc75a]" + L.SelectRewards_7;
        // With a null reward, only the title and the panel are shown.
        if (reward != null)
        {
            UITexture icon = specialReward.transform.FindChild("物品图标").GetComponent<UITexture>();
            UILabel count_label = specialReward.transform.FindChild("数量").GetComponent<UILabel>();


            if (icon == null)
                return;
            // Only the event_info field of the bonus mapping is rendered.
            SetReward(reward.AsMapping["event_info"], icon, count_label);

        }
    }
    /// <summary>
    /// 设置相应的通关奖励显示。
    /// </summary>
    public void ShowNormalReward()
    {
        // Sets isNormalReward so that confirm enforces a choice; the buttons are filled only while
        // moor_bonus is an array.
        curReward = normalReward;
        isNormalReward = true;

        title.text = "[ffc75a]" + L.SelectRewards_10;
        //展示奖励
        LPCValue moor_bonus = ME.user.Query("moor_bonus");
        if (moor_bonus != null && moor_bonus.IsArray)
        {
            ShowItems(moor_bonus);
        }
    }
    /// <summary>
    /// 设置奖励领取
    /// </summary>
    /// <param name="reward"></param>
    public void SetReward(LPCValue reward, UITexture ob, UILabel countLabel)
    {
        // reward is an array of bonus mappings, each with a bonus_type. The text for each entry is
        // appended to content, and SetSpeicalItemIcon runs for every entry against the same icon
        // widget.
        int length = reward.AsArray.Count;
        countLabel.text = string.Empty;
        if (length <= 0)
        {
            return;
        }
        LPCValue bonus = reward.AsArray[length - 1];
        // A trailing entry of type title is left out of the loop: with 3 entries whose last is a
        // title, only indices 0 and 1 are shown.
        if (bonus.AsMapping["bonus_type"].AsString == "title")
        {
            length--;
        }
        for (int i = 0; i < length; i++)
        {
            bonus = reward.AsArray[i];
            string bonus_type = bonus.AsMapping["bonus_type"].AsString;
            //set item icon.
            SetSpeicalItemIcon(bonus, ob);
            //set reward list
            if (bonus_type == "item")
            {
                int item_class_id = bonus.AsMapping["class_id"].AsInt;
                LPCValue color = bonus.AsMapping["color"];
                // This default colour tag is used when the bonus has no color; otherwise ColorLPC
                // maps the colour number to an NGUI tag.
                string colorname = "[d9d9d9]";
                if (color != null)
                {
                    colorname = ColorLPC.GetNGUIColor(color.AsInt);
                }
                // For this class id, the lineage name is formatted through L.SelectRewards_11 when
                // lineage_id is non-zero; otherwise only the coloured item name is shown.
                if (item_class_id == 52600)
                {
                    int lineageId = bonus.AsMapping["lineage_id"].AsInt;
                    if (lineageId != 0)
                    {
                        content.text += string.Format(L.SelectRewards_11, LineageM.GetLineageName(lineageId), ItemM.GetItemName(item_class_id), colorname);
                    }
                    else
                    {
                        content.text += colorname + ItemM.GetItemName(item_class_id) + "\n";
                    }
                }
                else if (item_class_id == 54507)
                {
                    string str = string.Empty;
                    Dictionary<string, string> itemDesc = ItemM.GetDescTable(item_class_id);
                    int itemSkillLevel = -1;
                    int itemSkillId = -1;
                    if (bonus != null)
                    {
                        if (bonus.AsMapping["skill_level"] != null)
                        {
                            itemSkillLevel = bonus.AsMapping["skill_level"].AsInt;
                        }
                        if (bonus.AsMapping["skill_id"] != null)
                        {
                            itemSkillId = bonus.AsMapping["skill_id"].AsInt;
                        }
                    }
                    // If skill_id or skill_level is missing, the whole method returns here and
                    // later entries are not rendered.
                    if (itemSkillId == -1 || itemSkillLevel == -1)
                        return;
                    Dbase itemSkill = Logic.SkillM.GetSkillInfo(itemSkillId);
                    string skillName = itemSkill.Query("name", string.Empty);
                    // skill_level is used directly as an index into skillLevelDesc.
                    string skillLevel = SkillM.skillLevelDesc[itemSkillLevel];
                    string skillColor = SkillM.GetSkillColor(itemSkillLevel);
                    string skillData = string.Empty;
                    var skillDescRecord = GameConfig_moor_skill_desc.FindByKey(itemSkillId);
                    if (skillDescRecord != null)
                    {
                        skillData = skillDescRecord.Query<string>("skill_name");
                    }
                    // A moor skill description record that has a skill_name replaces the formatted
                    // item, skill and level text.
                    if (string.IsNullOrEmpty(skillData))
                    {
                        str = string.Format(L.SelectRewards_12, skillColor, itemDesc["name"], skillName, skillLevel);
                    }
                    else
                    {
                        str = string.Format("{0}{1}", skillColor, skillData);
                    }
                    content.text += string.Format("{0}\n", str);
                }
                else
                {
                    content.text += colorname + ItemM.GetItemName(item_class_id) + "\n";
                    //显示物品颜色
                    UISprite itemColor = specialReward.transform.FindChild("物品颜色").GetComponent<UISprite>();
                    itemColor.gameObject.SetActive(true);
                    if (colorname == "[46bfb8]")
                    {
                        itemColor.spriteName = "图标（蓝）";
                    }
                    else if (colorname == "[b6ff83]")
                    {
                        itemColor.spriteName = "图标（绿）";
                    }
                    else if (colorname == "[ffc75a]")
                    {
                        itemColor.spriteName = "图标（黄）";
                    }
                    else if (colorname == "[e4751b]")
                    {
                        itemColor.spriteName = "图标（暗金）";
                    }
                }
                continue;
            }
            
            if (bonus_type == "pet")
            {
                LPCValue color = bonus.AsMapping["color"];
                
                // The pet's colour maps to a pet type name, which is shown with the monster's base
                // name.
                string colorname = PetM.GetPetTypeByColor(color.AsInt);
                int class_id = bonus.AsMapping["class_id"].AsInt;
                content.text += string.Format(L.SelectRewards_13, 
                              colorname, 
                              PropertyM.QueryMonsterBase(class_id).Query("name", string.Empty));
                continue;
            }
            
            if (bonus_type == "god")
            {
                int rank = bonus.AsMapping["rank"].AsInt;
                content.text += string.Format(L.SelectRewards_14,"[ffc75a]",MiracleM.GetGodName(rank));
                continue;
            }
            
            if (bonus_type == "totem")
            {
                string pos = bonus.AsMapping["pos"].AsString;
                // A totem is named by the equipment type mapped from its pos string.
                string name = EquipM.pos2type[pos].ToString();
                content.text += "[ffc75a]" + name + L.SelectRewards_15 + "\n";
                continue;
            }
            
            // Any other type is looked up in RewardM; a type with no display name adds no text.
            string targetName = RewardM.GetTargetName(bonus_type);
            if (!string.IsNullOrEmpty(targetName))
            {   
                if(bonus.AsMapping.ContainsKey("amount") && bonus.AsMapping["amount"].AsInt >= 0)
                {
                    int amount = bonus.AsMapping["amount"].AsInt;
                    if (amount == 0)
                    {
                        content.text += "[ffc75a]" + targetName + "\n";
                    }
                    else 
                    {
                        string symbol = (amount >= 0 ? "+" : "-");
                        content.text += "[ffc75a]" + string.Format("{0} {1}{2}", targetName, symbol, Mathf.Abs(amount)) + "\n";
                        if(amount != 1)
                        {
                            content.text = "[ffc75a]" + targetName + " +" + amount;
                        }
                    }
                }
                else
                {
                    content.text += "[ffc75a]" + targetName + "\n";
                }
            }
        }

    }

    /// <summary>
    /// 设置特殊显示的奖励图标。
    /// </summary>
    /// <param name="bonus"></param>
    /// <param name="icon"></param>
    public void SetSpeicalItemIcon(LPCValue bonus, UITexture icon)
    {
        // A bonus that is not a mapping, or is empty, leaves the icon as it is.
        if (!bonus.IsMapping || bonus.AsMapping.Count == 0)
        {
            return;
        }
        string bonus_type = bonus.AsMapping["bonus_type"].AsString;
        if (bonus_type == "item") //物品奖励
        {
            int item_id = bonus.AsMapping["class_id"].AsInt;

            // This class id shows the skill icon from the moor skill description; without a
            // record, icon id 0 is requested.
            if (item_id == 54507)
            {
                if (bonus.AsMapping["skill_id"] != null)
                {
                    int skillid = bonus.AsMapping["skill_id"].AsInt;
                    var record = GameConfig_moor_skill_desc.FindByKey(skillid);
                    int skillIconId = 0;
                    if (record != null)
                    {
                        skillIconId = record.Query<int>("icon");
                    }
                    ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(skillIconId),
                        delegate(Object texture)
                        {
                            if (icon != null)
                            {
                                icon.mainTexture = texture as Texture;
                            }
                        });
                }
            }
            else //非天赋书物品增加icon
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(item_id),
                    delegate(Object texture)
                    {
                        if (icon != null)
                        {
                            icon.mainTexture = texture as Texture;
                        }
                    });
            }
        }
        else if (bonus_type == "pet") //宠物奖励
        {
            int pet_id = bonus.AsMapping["class_id"].AsInt;
            ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(pet_id),
                delegate(Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
        }
        else if (bonus_type == "god") 
        {
            //神力图标奖励
			int godRank = bonus.AsMapping["rank"].AsInt;
			// God icons are taken from the monster icon folder, named from the rank through
			// MiracleM.
			string name = "Textures/monsterIcon/monstericon_" + MiracleM.GetGodIcon(godRank);
            ResourceCtr.DownLoad(name,
                delegate(Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
        }
        else if (bonus_type == "totem") //图腾奖励
        {
            string pos = bonus.AsMapping["pos"].AsString;
            // Totem icons are item icons named "totem" plus the pos string.
            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("totem" + pos),
                delegate(Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
        }
        else //货币类奖励
        {
            // The remaining types use RewardM's icon name; if there is none, no icon is loaded.
            string bonusIconName = Logic.RewardM.GetIconName(bonus_type);
            if (!string.IsNullOrEmpty(bonusIconName))
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(bonusIconName),
                delegate (Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
            }

        }

    }
	
	/// <summary>
	/// Start waits for the whole entrance animation to finish.
	/// </summary>
	IEnumerator Start() {
		yield return StartCoroutine(ScaleAndFadeIn());
	}

    public UIPanel panel;
	IEnumerator ScaleAndFadeIn() {
        GameObject t = title.transform.parent.gameObject;
        // No panel was chosen: the player gets a message and the popup removes itself.
        if (curReward == null) 
        {
            MessageM.ShowMessage(L.SelectRewards_2);
            DestroyObject(gameObject);
            yield break;
        }
		float startTime = Time.time;

		Vector3 startScale = Vector3.zero;
		Vector3 endScale = new Vector3(1, 1, 1);

		// First phase: the panel grows from zero to full scale in about 0.2 s (elapsed time times
		// 5 reaches 1), while alpha rises from 0.4 over about a second. Lerp clamps its factor at
		// 1, so the loop ends exactly at scale 1.
		curReward.transform.localScale = startScale;
        panel.alpha = 0.4f;
        curReward.SetActive(true);

        if (curReward != null)
        {
            while (curReward.transform.localScale != endScale)
            {
                panel.alpha = Mathf.Lerp(0.4f, 1, (Time.time - startTime));
                curReward.transform.localScale = Vector3.Lerp(startScale, endScale, (Time.time - startTime) * 5);
                yield return 0;
            } 
        }
        
		// The special and map panels get one effect at their own position; the selectable panel
		// gets one per reward button.
		if (curReward == specialReward || curReward == mapReward)
		{
			if (curReward != null)
			{	
				EffectHintTool.Get(curReward).AttachEffect("EffectPrefabs/ef_ui_013",curReward.transform.parent,curReward.transform.localPosition);
			}			
		}
		
		if (curReward == normalReward)
		{
			if (curReward != null)
			{
				for (int i = 0; i < rewards.Count;i++ )
				{	
					EffectHintTool.Get(rewards[i]).AttachEffect("EffectPrefabs/ef_ui_022b",rewards[i].transform.parent,rewards[i].transform.localPosition);
				}
			}			
		}

        // Second phase: the title's parent moves from its current local position to (0, 110, 0) in
        // about 0.2 s, while alpha keeps rising from where the first phase left it.
        endScale = new Vector3(0,100+10,0);
        t.SetActive(true);
        float m_alpha = panel.alpha;
        startScale = new Vector3(t.transform.localPosition.x, t.transform.localPosition.y, t.transform.localPosition.z);
        startTime = Time.time;
        while (t.transform.localPosition != endScale)
        {
            if (panel.alpha < 1)
            {
                panel.alpha = Mathf.Lerp(m_alpha, 1, (Time.time - startTime));
            }
            t.transform.localPosition = Vector3.Lerp(startScale, endScale, (Time.time - startTime) * 5);
            yield return 0;
        }
        // The title can arrive before alpha reaches 1, so it is set to full here.
        panel.alpha = 1;


	}
}
