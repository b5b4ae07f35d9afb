/*
 * Runs a panel for picking a god skill from two selection rows and for upgrading "laws" from a
 * third row, reading the god and god-skill mappings from the user database. Awake, deferred
 * through Scheduler.Call, sets the static singleton, builds an info panel with return, save and
 * upgrade buttons, and loads icons. Start fills the rank label and calls UpDateDesc. UpDateDesc
 * reads the static selections kept on GodSetSkillItem (selecteType1/2/3) and passes their indices
 * to ShowDesc, which grays rows and buttons, fetches a description from a script formula and
 * refreshes law levels, score and upgrade cost. Saving and upgrading send Logic.Operation
 * commands.
 */
using System.Collections.Generic;
using Logic;
using UnityEngine;
using System;
using Logic.LPC;

public class GodKingdomSetSkill : MonoBehaviour
{
    /// <summary>
    /// Rows of selectable items, indexed directly: 0 is the first selection row (two items), 1 the
    /// second (four), 2 the law row (six). Each item has children named "Item{n}/Icon" that get the
    /// icons.
    /// </summary>
    public List<GameObject> items;
    public Texture returnIcon;
    public ScrollInfoPanel infoPanel;
    private GameObject godSelected;
    private GameObject noteSelected;
    public Texture saveIcon;
    public Texture upIcon;
    public Texture moneyIcon;
    public Texture gemIcon ;
    public List<UITexture> loadImages;
    public UILabel godScore;
    public UILabel rankName;
    /// <summary>
    /// Compared with GameUtil.Tick in UpLaw to drop clicks less than 3000 ticks apart. ShowLawLevel
    /// sets it back to 0, so fresh law data allows an upgrade at once.
    /// </summary>
    int ti = 0;                     //升级上次时间；
    public UITexture halfIcon;
    public static GodKingdomSetSkill singleton;
    /// <summary>
    /// Set by SetButtonCost from the formula for the next level and checked against gems in UpLaw.
    /// It stays 0 until a law is selected and a cost is computed.
    /// </summary>
    int upCost = 0;                 //升级消耗;
    static MenuFactory.MenuBtnProcessor bfi = null;

    /// <summary>
    /// Re-queries "user_god_info" on each access and returns null unless the value is a mapping, so
    /// callers must null-check before using AsMapping.
    /// </summary>
    private static LPCValue godInfo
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
    /// Same pattern for "user_god_skill_info". Its "rule" entry maps law keys 1–6 to levels, and
    /// its "skill_id" holds the saved skill.
    /// </summary>
    private static LPCValue skillInfo
    {
        get
        {
            if (Logic.ME.user.Query("user_god_skill_info") != null && Logic.ME.user.Query("user_god_skill_info").IsMapping)
            {
                return Logic.ME.user.Query("user_god_skill_info");
            }
            return null;
        }
    }

    /// <summary>
    /// 初始化游戏视图
    /// </summary>
    void Awake()
    {
        // The rest of the class calls the save button index 1 and the upgrade button index 2, so
        // the AddButton order below must stay return, save, upgrade.
        Scheduler.Call(() => {
            singleton = this;
            if (godScore != null)
            {
                godScore.text = (40).ToString();
            }
            GameObject infoObj = ResourceLoader.RawObject("prefabs/InfoPanel");
            GameObject panel = GameObjectLoader.InstantiateLayer(infoObj, transform);
            infoPanel = panel.GetComponent<ScrollInfoPanel>();
            infoPanel.AddAttribInfo("money", moneyIcon);
            infoPanel.AddAttribInfo("gem", gemIcon);
            // The key is made unique with the instance id. Changes to "user_god_skill_info" call
            // updateSaveBtn, and Start removes the same key.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString()+"godSkillSet", new string[] { "user_god_skill_info" }, new Task(updateSaveBtn));
            infoPanel.AddButton(returnIcon, (int index) => {
                Destroy(gameObject);
            });

            infoPanel.AddButton(saveIcon, (int index) => {
                SaveGodSkillSet();
            });

            infoPanel.AddButton(upIcon, (int index) => {
                UpLaw();
            });
            ShowHalfIcon();
        });
    }

    /// <summary>
    /// The save button is enabled only when a second-row item is selected and no set is recorded
    /// for today; otherwise it is grayed. The trigger arguments are not read.
    /// </summary>
    public void updateSaveBtn(object para, object[] list)
    {
        if (infoPanel.isExsitButton(1))
        {
            if (GodSetSkillItem.selecteType2 != null && !TodayHasSet())
            {
                GrayCtr.StopGray(infoPanel.GetButton(1));
            }
            else{
                GrayCtr.StartGray(infoPanel.GetButton(1));
            }
        }
    }
    //初始化逻辑数据// Use this for initialization
    void Start()
    {
        Scheduler.Call(()=> {
            // The label is written only when both "rank" and "name" exist.
            if (rankName != null && godInfo != null && godInfo.AsMapping["rank"] != null && godInfo.AsMapping["name"] != null)
            {
                rankName.text = string.Format(L.GodKingdomSetSkill_1, godInfo.AsMapping["rank"].AsString, godInfo.AsMapping["name"].AsString);
            }
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "godSkillSet");
            UpDateDesc();

        });
    }

    /// <summary>
    /// Each argument is a selected item index, or 0 when nothing is selected in that row. With no
    /// type1, rows 1 and 2 are grayed. With type1 but no type2, only row 2 is grayed. For example,
    /// (11, 0, 0) grays items[2].
    /// </summary>
    public void ShowDesc(int type1, int type2, int type3)
    {
        if (items != null && items.Count > 0)
        {
            if (type1 == 0)
            {
                GrayCtr.StartGray(items[1]);
                GrayCtr.StartGray(items[2]);
            }
            else if(type2 == 0)
            {
                GrayCtr.StartGray(items[2]);
            }
            else{
                GrayCtr.StopGray(items[1]);
                GrayCtr.StopGray(items[2]);
            }
        }
        string desc = string.Empty;
        // With no selection at all, fixed text is shown. Otherwise, if skillInfo or the rank is
        // missing, desc stays empty and the panel shows empty text.
        if (type1 == 0 && type2 == 0 && type3 == 0)
        {
            desc = L.GodKingdomSetSkill_2;
        }
        else
        {
            int level = 0;
            // godInfo can be null, so it is checked before it is read.
            if (godInfo != null && godInfo.AsMapping["level"] != null)
            {
                level = godInfo.AsMapping["level"].AsInt;
            }
            if (skillInfo != null && godInfo != null && godInfo.AsMapping["rank"] != null)
            {
                // The formula gets the three indices, the rule mapping, the god level (0 when
                // absent), the rank string and MiracleM.GetFaithLv(19).
                desc = ScriptM.Formula<string>("CALC_GOD_SKILL_SET_DESC", new object[] { type1, type2, type3, skillInfo.AsMapping["rule"], level, godInfo.AsMapping["rank"].AsString, MiracleM.GetFaithLv(19) });
            }
        }
        infoPanel.UpdateText(desc);

        if (infoPanel.isExsitButton(1))
        {
            // Uses the same rule as updateSaveBtn: a second-row selection and no set made today.
            if (type2 > 0 && !TodayHasSet())
            {
                GrayCtr.StopGray(infoPanel.GetButton(1));
            }
            else
            {
                GrayCtr.StartGray(infoPanel.GetButton(1));
            }
        }
        if (infoPanel.isExsitButton(2))
        {
            // The upgrade button is shown only while a law is selected. CtrlUpButton then grays it
            // if that law is at the level cap.
            infoPanel.GetButton(2).SetActive(type3 > 0);
            CtrlUpButton();
        }
        if (skillInfo != null && skillInfo.AsMapping["rule"] != null)
        {
            ShowLawLevel(skillInfo.AsMapping["rule"]);
        }
    }

    /// <summary>
    /// Compares today's local date with the date that GameUtil.GetServerTime gives for the recorded
    /// "time". It returns true only when they fall on the same day. A missing or undefined record
    /// gives false.
    /// </summary>
    bool TodayHasSet()
    {

        LPCValue val = Logic.ME.user.Query("god_skill_set_info");
        if (val != null && !val.IsUndefined && val.AsMapping["time"]!=null)
        {
            int day = (System.DateTime.Now.Date - GameUtil.GetServerTime(val.AsMapping["time"].AsInt).Date).Days;
            if (day == 0)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Grays the upgrade button once the selected law reaches level 100 or more, as decided by
    /// CanUpLaw.
    /// </summary>
    void CtrlUpButton()
    {
        if (infoPanel.isExsitButton(2))
        {
            if (CanUpLaw())
            {
                GrayCtr.StopGray(infoPanel.GetButton(2));
            }
            else
            {
                GrayCtr.StartGray(infoPanel.GetButton(2));
            }
        }
    }
    /// <summary>
    /// index is a first-row item index. A value of 11 loads icons 3–6 into the four second-row
    /// items; any other value loads 13–16. For example, with index 11, Item2 gets skillicon_god_5.
    /// </summary>
    public void SwitchIcon(int index)
    {
        if (items == null || items.Count == 0 || items[1] == null)
        {
            return;
        }
        GameObject item0 = U3DUtil.FindChild(items[1], "Item0/Icon");
        GameObject item1 = U3DUtil.FindChild(items[1], "Item1/Icon");
        GameObject item2 = U3DUtil.FindChild(items[1], "Item2/Icon");
        GameObject item3 = U3DUtil.FindChild(items[1], "Item3/Icon");
        if (item0 != null)
        {            
            SetIcon(item0, index == 11 ? 3 : 13);
        }
        if (item1 != null)
        {
            SetIcon(item1, index == 11 ? 4 : 14);
        }
        if (item2 != null)
        {
            SetIcon(item2, index == 11 ? 5 : 15);
        }
        if (item3 != null)
        {
            SetIcon(item3, index == 11 ? 6 : 16);
        }
    }

    /// <summary>
    /// Hides the texture (alpha 0) until the asynchronous download finishes. The callback re-checks
    /// icon because the object may be destroyed in the meantime.
    /// </summary>
    void SetIcon(GameObject item, int iconID)
    {
        UITexture icon = item.GetComponent<UITexture>();
        if (icon == null)
        {
            return;
        }
        icon.alpha = 0;
        ResourceCtr.DownLoad("Textures/skillIcon/skillicon_god_" + iconID.ToString(), (UnityEngine.Object ob) =>
        {
            if (icon != null)
            {
                icon.mainTexture = ob as Texture;
                icon.alpha = 1;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    /// <summary>
    /// Fills Item0 to Item(times-1) of row index with icons start to start+times-1. For example,
    /// (2, 6, 7) gives the law row icons 7–12.
    /// </summary>
    void SetIcon(int index,int times,int start)
    {
        GameObject item = items[index];
        if (item != null)
        {
            for (int i = 0; i < times; i++)
            {
                GameObject icon = U3DUtil.FindChild(item, string.Format("Item{0}/Icon", i));
                if (icon != null)
                {
                    SetIcon(icon, i + start);
                }
            }
        }
    }

    /// <summary>
    /// Loads the row icons, then the player portrait chosen by the stored style (STYLE_INVALID when
    /// unset), then one fixed monster half image shared by every loadImages entry.
    /// </summary>
    void ShowHalfIcon()
    {
        LoadSkillIcons();
        halfIcon.alpha = 0;
        ResourceCtr.DownLoad("Textures/playerIcon/"+string.Format("attrib{0}Texture",PlayerStyle.DescEN(ME.user.dbase.Query("style",EnumPlayerStyle.STYLE_INVALID)))
           , (UnityEngine.Object ob) =>
            {
                if (halfIcon != null)
                {
                    halfIcon.alpha = 1;
                    halfIcon.mainTexture = ob as Texture;
                }
            }, ResourceCtr.PRIORITY.HIGHT);
        if (loadImages.Count > 0)
        {
            Texture leftImg =null;
            ResourceCtr.DownLoad("Textures/monsterHalfIcon/" + string.Format("monsterhalficon_{0}", 31025),
                (UnityEngine.Object ob)=>{
                    leftImg = ob as Texture;
                if (leftImg != null)
                {
                    for (int i = 0; i < loadImages.Count; i++)
                    {
                        UITexture img = loadImages[i];
                        img.mainTexture = leftImg;
                    }
                }
            }, ResourceCtr.PRIORITY.NORMAL);
        }
    }

    /// <summary>
    /// The count checks let a shorter list skip rows that aren't there. The icon ranges 1–2, 3–6
    /// and 7–12 follow on from each other.
    /// </summary>
    void LoadSkillIcons()
    {
        if (items != null)
        {
            if (items.Count > 0)
            {
                SetIcon(0, 2, 1);
            }
            if (items.Count > 1)
            {
                SetIcon(1, 4, 3);
            }
            if (items.Count > 2)
            {
                SetIcon(2, 6, 7);
            }
        }
    }

    /// <summary>
    /// The selections are read inside the confirm callback, so the ones in place when the player
    /// confirms are used.
    /// </summary>
    void SaveGodSkillSet()
    {
        MenuFactory.ShowBoolDialog(string.Empty, L.GodKingdomSetSkill_3, (GameObject dialog) =>
        {
            if (GodSetSkillItem.selecteType1 == null || GodSetSkillItem.selecteType2 == null)
            {
                return;
            }
            // Turns the selection into an index 0–7 in GodKingdomM.GodSkillId. Second-row indices
            // start at 21. First-row index 11 gives 0–3, and any other first-row index adds 4. For
            // example, second-row 23 gives 2 with 11, or 6 otherwise.
            int clickIndex = -1;
            if (GodSetSkillItem.selecteType1.index == 11)
            {
                clickIndex = GodSetSkillItem.selecteType2.index - 21;
            }
            else
            {
                clickIndex = GodSetSkillItem.selecteType2.index - 21 + 4;
            }
            // An out-of-range index cancels silently.
            if (clickIndex < 0 || clickIndex > 7)
            {
                return;
            }
            int skillId = Logic.GodKingdomM.GodSkillId[clickIndex];
            // Choosing the skill that is already saved shows a message and sends no command.
            if (skillInfo != null && skillInfo.AsMapping["skill_id"] != null && skillId == skillInfo.AsMapping["skill_id"].AsInt)
            {
                MessageM.ShowMessage(L.GodKingdomSetSkill_4);
                return;
            }
            Logic.Operation.CmdSetGodSkillId.Go(skillId);
        });
    }

    /// <summary>
    /// Level 100 is the cap. With no law selected, the level reads as 0, so this returns true.
    /// </summary>
    bool CanUpLaw()
    {
        int level = GetSelectLawLv();
        if (level >= 100)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Law item indices start at 30, so the index minus 30 is the key into the rule mapping; item
    /// 32 reads key 2. Returns 0 when any part is missing.
    /// </summary>
    int GetSelectLawLv()
    {
        if (skillInfo != null && skillInfo.AsMapping["rule"] != null && GodSetSkillItem.selecteType3 != null && skillInfo.AsMapping["rule"].AsMapping[GodSetSkillItem.selecteType3.index - 30] != null)
        {
            return skillInfo.AsMapping["rule"].AsMapping[GodSetSkillItem.selecteType3.index - 30].AsInt;
        }
        return 0;
    }

    void UpLaw()
    {
        // ti is stamped before the other checks, so even a rejected click starts a new 3000-tick
        // window.
        if (GameUtil.Tick - ti <3000)
        {
            return;
        }
        ti = GameUtil.Tick;
        if (GodSetSkillItem.selecteType3 == null)
        {
            MessageM.ShowMessage(L.GodKingdomSetSkill_5);
            return;
        }
        if (upCost > Logic.ME.user.QueryGem())
        {
            MessageM.ShowMessage(L.GodKingdomSetSkill_6);
            return;
        }
        Logic.Operation.CmdUpgradeGodSkillRule.Go(GodSetSkillItem.selecteType3.index - 30);
        // The effect plays at once, without waiting for the server's reply.
        EffectHintTool.Get(GodSetSkillItem.selecteType3.gameObject).AttachEffect("EffectPrefabs/ep_ef_ui_022b", GodSetSkillItem.selecteType3.transform);
        // Checks the level this upgrade will reach. At 100 the button is grayed now rather than
        // when the refreshed data arrives.
        if (GetSelectLawLv() + 1 >= 100 && infoPanel.isExsitButton(2))
        {
            GrayCtr.StartGray(infoPanel.GetButton(2));
        }
    }

    public void ShowGodSkillSet(int skillId)
    {
        // Treats skillId as an offset from GodSkillId[0]. Offsets 0–3 select first-row Item0 and
        // second-row Item(offset); offsets 4–7 select Item1 and Item(offset-4). Other values leave
        // the selections as they are.
        int where = skillId - Logic.GodKingdomM.GodSkillId[0];
        if (where >= 0 && where < 4)
        {
            GodSetSkillItem.selecteType1 = U3DUtil.FindChild(items[0], "Item0").GetComponent<GodSetSkillItem>();
            if (GodSetSkillItem.selecteType1 != null)
            {
                GodSetSkillItem.selecteType1.Seleted(true);
            }

            GodSetSkillItem.selecteType2 = U3DUtil.FindChild(items[1], string.Format("Item{0}", where)).GetComponent<GodSetSkillItem>();
            if (GodSetSkillItem.selecteType2 != null)
            {
                GodSetSkillItem.selecteType2.Seleted(true);
            }
        }
        else if (where >= 4 && where < 8)
        {
            GodSetSkillItem.selecteType1 = U3DUtil.FindChild(items[0], "Item1").GetComponent<GodSetSkillItem>();
            if (GodSetSkillItem.selecteType1 != null)
            {
                GodSetSkillItem.selecteType1.Seleted(true);
            }

            GodSetSkillItem.selecteType2 = U3DUtil.FindChild(items[1], string.Format("Item{0}", where - 4)).GetComponent<GodSetSkillItem>();
            if (GodSetSkillItem.selecteType2 != null)
            {
                GodSetSkillItem.selecteType2.Seleted(true);
            }
        }
    }

    /// <summary>
    /// Writes labels only for laws with a positive level, so a label for level 0 keeps its old
    /// text.
    /// </summary>
    public void ShowLawLevel(LPCValue laws)
    {
        if (laws != null)
        {
            ti = 0;
            // The score starts at 40, the same value Awake shows, and adds level/10 for each law
            // by integer division. For example, levels 25 and 9 give 40 + 2 + 0 = 42.
            int score = 40;
            for (int i = 1; i <= 6; i++)
            {
                if (laws.AsMapping[i] != null)
                {
                    int level = laws.AsMapping[i].AsInt;
                    if (level > 0)
                    {                       
                        GameObject law = U3DUtil.FindChild(items[2], string.Format("Item{0}/level", i - 1));
                        if (law != null)
                        {
                            UILabel levelLab = law.GetComponent<UILabel>();
                            if (levelLab != null)
                            {
                                levelLab.text = level.ToString();
                            }
                        }
                        score += level / 10;
                    }
                }
            }
            if (godScore != null)
            {
                godScore.text = score.ToString();
            }
            SetButtonCost(laws);
        }
    }

    /// <summary>
    /// 更新一次当前选中的属性
    /// </summary>
    public void UpDateDesc()
    {
        // An empty row passes 0, which ShowDesc treats as nothing selected in that row.
        int i = 0; int j = 0; int k = 0;
        if (GodSetSkillItem.selecteType1 != null)
        {
            i = GodSetSkillItem.selecteType1.index;
        }
        if (GodSetSkillItem.selecteType2 != null)
        {
            j = GodSetSkillItem.selecteType2.index;
        }
        if (GodSetSkillItem.selecteType3 != null)
        {
            k = GodSetSkillItem.selecteType3.index;
        }
        ShowDesc(i, j, k);
    }

    /// <summary>
    /// Falls back to the stored rule mapping when laws is null. With no law selected it returns
    /// early, leaving upCost and the shown cost unchanged.
    /// </summary>
    void SetButtonCost(LPCValue laws)
    {
        if (laws == null && skillInfo!=null)
        {
            laws = skillInfo.AsMapping["rule"];
        }
        if (GodSetSkillItem.selecteType3 == null)
        {
            return;
        }
        if (laws != null)
        {
            int index = GodSetSkillItem.selecteType3.index - 30;            
            int level = 0;
            if (laws.AsMapping[index] != null)
            {
                level = laws.AsMapping[index].AsInt;
            }
            if (infoPanel.isExsitButton(2))
            {
                infoPanel.ClearButtonCost(2);
            }
            // The cost is for the next level. For example, a law at level 4 asks the formula about
            // level 5. The old cost is cleared first, so only one cost is shown.
            upCost = ScriptM.Formula<LPCValue>("CALC_COST_FOR_SKILL_RULE_UPGRADE", new object[] { level + 1 }).AsMapping["cost"].AsInt;
            infoPanel.SetButtonCost(2, upCost, gemIcon);
        }
    }
    public void KillSelf()
    {
        // Unity's overloaded null check is false for a destroyed component, so an object already
        // destroyed is not destroyed again.
        if (this != null)
        {
            Destroy(gameObject);
        }
    }
}
