/*
 * Shows a details panel for a player, a pet or an item described by the "einfo" mapping inside a
 * server value. ShowContentDialig rejects malformed input with a message. It then either reuses
 * the live singleton or downloads the prefab, instantiates it and calls ShowContent on the new
 * instance. ShowContent picks the kind from the keys present, sets the title, toggles the role or
 * item icon, downloads the matching texture asynchronously and fills the scroll list with lines
 * from GetRoleDesc or GetItemDesc.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

/// <summary>
/// 玩家信息面板
/// </summary>
public class InfoDialog : MonoBehaviour 
{
    public UILabel title;
    public GameObject roleIcon;
    public GameObject itemIcon;
    public UIScrollTextList infoPanel;
    public GameObject closeBtn;    

    /// <summary>
    /// Set in Awake. Once the dialog object is destroyed, Unity's overloaded equality makes this
    /// compare equal to null, which sends the next call back to the download path.
    /// </summary>
    public static InfoDialog singleton;

    public static void ShowContentDialig(LPCValue v)
    {
        // Each check guards the next lookup, so a null value, a non-mapping value, a missing key
        // and a non-mapping einfo all show the same message and open nothing.
        if (v == null || !v.IsMapping || !v.AsMapping.ContainsKey("einfo") || v.AsMapping["einfo"] == null || !v.AsMapping["einfo"].IsMapping)
        {
            MessageM.ShowMessage(L.INFO_DIALOG_2);
            return;
        }
        if (singleton == null)
        {
            ResourceCtr.DownLoad("prefabs/InfoDialog/InfoDialog", (UnityEngine.Object ob) =>
            {
                GameObject parent = GameObject.Find("/新界面");
                // The download completes later, so the parent is looked up only at that point; a
                // failed load or a missing parent shows nothing.
                if (ob == null || parent == null) return;
				GameObject infoDialog = GameObjectLoader.InstantiateLayer((object)ob as GameObject, parent.transform);
                InfoDialog infoScript = infoDialog.GetComponent<InfoDialog>();
                if (infoScript != null)
                {
                    infoScript.ShowContent(v);
                }
            }, (UnityEngine.Object ob) =>
            {
                // Runs instead of the success callback when the prefab cannot be loaded.
                MessageM.ShowMessage(L.INFO_DIALOG_1);
            }, ResourceCtr.PRIORITY.HIGHT);
        }
        else
        {
            singleton.ShowContent(v);
        }
    }

	private static ResourceCtr.DownLoadHook blv;

    void Awake()
    {
        singleton = this;
        closeBtn.GetComponentInChildren<UILabel>().text = L.DIALOG_1;
        // Fixes the text list's wrap width before any content is added.
        infoPanel.maxWidth = 880;     
        closeBtn.GetComponent<CButton>().ClickHandler += (GameObject sender) => { Destroy(this.gameObject); };
    }

    /// <summary>
    /// 在该对话框中显示对应的信息
    /// </summary>
    /// <param name="v"></param>
    public void ShowContent(LPCValue v)
    {
        LPCValue einfo = v.AsMapping["einfo"];
        if (einfo == null || !einfo.IsMapping)
        {
            MessageM.ShowMessage(L.INFO_DIALOG_2);
            Destroy(gameObject);
            return;
        }

        // The kind is decided by key presence in this order. A mapping with both is_pet and
        // class_id is shown as a pet, and one with none of the three keys closes the dialog.
        if (einfo.AsMapping.ContainsKey("is_user"))
        {
            title.text = L.INFO_DIALOG_3;
            itemIcon.SetActive(false);
            roleIcon.SetActive(true);
            ResourceCtr.DownLoad(TextureLoader.GetPlayerSmallIcon(einfo.AsMapping["style"].AsInt), (ob) =>
                {
                    // The texture arrives asynchronously, and the dialog may have closed or
                    // switched to an item by then, so it is applied only while the role icon still
                    // exists and is active.
                    if (roleIcon == null || !roleIcon.activeInHierarchy) return;
                    UITexture icon = roleIcon.GetComponentInChildren<UITexture>();
                    icon.mainTexture = ob as Texture;
                });
            infoPanel.UpdateText(GetRoleDesc(einfo));
        }
        else if (einfo.AsMapping.ContainsKey("is_pet"))
        {
            title.text = L.INFO_DIALOG_4;
            itemIcon.SetActive(false);
            roleIcon.SetActive(true);
            ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(einfo.AsMapping["class_id"].AsInt), (ob) =>
            {
                if (roleIcon == null || !roleIcon.activeInHierarchy) return;
                UITexture icon = roleIcon.GetComponentInChildren<UITexture>();
                icon.mainTexture = ob as Texture;
            });
            infoPanel.UpdateText(GetRoleDesc(einfo));
        }
        else if (einfo.AsMapping.ContainsKey("class_id"))
        {
            title.text = L.INFO_DIALOG_5;
            itemIcon.SetActive(true);
            roleIcon.SetActive(false);
            int classId = einfo.AsMapping["class_id"].AsInt;
            int equipColor = 0;
            // The color comes from the mapping when present, otherwise from the item's base data
            // with a default of 0. A value of 0 falls to the default case and hides the frame.
            if (einfo.AsMapping.ContainsKey("color"))
            {
                equipColor = einfo.AsMapping["color"].AsInt;            
            }
            else
            {
                Dbase dd = PropertyM.QueryItemBase(einfo.AsMapping["class_id"].AsInt);
                equipColor = dd.Query<int>("color", 0);
            }
            UISprite baseFrameForInfor = itemIcon.GetComponentInChildren<UISprite>();
            // Four specific color values each select a frame sprite; any other value hides the
            // frame.
            switch (equipColor)
            {
                case 194:
                    baseFrameForInfor.gameObject.SetActive(true);
                    baseFrameForInfor.spriteName = "图标（蓝）";
                    break;
                case 197:
                    baseFrameForInfor.gameObject.SetActive(true);
                    baseFrameForInfor.spriteName = "图标（暗金）";
                    break;
                case 195:
                    baseFrameForInfor.gameObject.SetActive(true);
                    baseFrameForInfor.spriteName = "图标（黄）";
                    break;
                case 196:
                    baseFrameForInfor.gameObject.SetActive(true);
                    baseFrameForInfor.spriteName = "图标（绿）";
                    break;
                default://白
                    baseFrameForInfor.gameObject.SetActive(false);
                    break;
            }
            // For this class id the icon comes from a skill. The skill id is read from the mapping
            // or the item base; the skill description table is checked first, and otherwise the
            // first entry of the skill's attrib array is used.
            if (classId == 54507)     //判断物品的Icon是否应是武功图标
            {
                string skillIcon = string.Empty;
                string textPath = string.Empty;
                int skillId = -1;
                if (einfo.AsMapping.ContainsKey("skill_id"))
                {
                    skillId = einfo.AsMapping["skill_id"].AsInt;
                }
                else
                {
                    Dbase data = PropertyM.QueryItemBase(einfo.AsMapping["class_id"].AsInt);
                    skillId = data.Query<int>("skill_id", -1);
                }
                if (skillId != -1)
                {
                    IRow row = GameConfig_moor_skill_desc.FindByKey(skillId);
                    if (row != null)
                    {
                        int textureId = row.Query<int>("icon");
                        textPath = TextureLoader.GetSkillIconTexture(textureId);
                    }
                    else
                    {
                        Dbase skillData = SkillM.GetSkillInfo(skillId);
                        if (skillData.Query("attrib") != null && skillData.Query("attrib").AsArray.Count > 0)
                        {
                            // The first attrib string is mapped through attribName to an item icon
                            // name.
                            skillIcon = BaggageItem.attribName[skillData.Query("attrib").AsArray[0].AsString].ToString();
                            textPath = TextureLoader.GetItemIconTexture(skillIcon);    //获取图标图片的资源路径
                        }
                    }
                }
                ResourceCtr.DownLoad(textPath, (ob) =>
                {
                    if (itemIcon == null || !itemIcon.activeInHierarchy) return;
                    UITexture icon = itemIcon.GetComponentInChildren<UITexture>();
                    icon.mainTexture = ob as Texture;
                });

            }
            else
            {
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classId), (ob) =>
                {
                    if (itemIcon == null || !itemIcon.activeInHierarchy) return;
                    UITexture icon = itemIcon.GetComponentInChildren<UITexture>();
                    icon.mainTexture = ob as Texture;
                });
            }
            infoPanel.UpdateText(GetItemDesc(einfo));
        }
        else
        {
            MessageM.ShowMessage(L.INFO_DIALOG_2);
            Destroy(gameObject);
        }
    }

    private List<string> GetItemDesc(LPCValue v)
    {
        // Builds a temporary Item from the converted mapping so the shared description routine can
        // produce the lines, passing ME.GetRid().
        Property it = new Logic.Item(PropertyM.ConvertDbase(v.AsMapping));
        return PropertyDescM.GetDesc(it, ME.GetRid());
    }

    /// <summary>
    /// Builds the lines in display order: name, level, reputation level (players only), lineages,
    /// attribute block, combat block, tenths block and sorted skills. The lineage and skills lines
    /// appear only when their entries exist and are non-empty.
    /// </summary>
    private List<string> GetRoleDesc(LPCValue v)
    {
        List<string> strPropertyAll = new List<string>();
        string strProperty = string.Empty;
        bool isUser = v.AsMapping.ContainsKey("is_user");
        string nameColor = string.Empty;
        // Pets take the name color from their own color field, while players use a fixed color tag
        // on the first line.
        if (isUser == false)
        {
            nameColor = ColorLPC.GetNGUIColor(v.AsMapping["color"].AsInt);
        }
        if (isUser)
        {
            strPropertyAll.Add(string.Format("[e4751b]" + L.INFO_DIALOG_6, v.AsMapping["name"].AsString, PlayerStyle.DescCN(v.AsMapping["style"].AsInt)));
        }
        else
        {
            strPropertyAll.Add(nameColor + PropertyM.BasicQuery(v.AsMapping["class_id"].AsInt, "name").AsString + "[-]");
        }
        
        strPropertyAll.Add(string.Format(L.INFO_DIALOG_7, v.AsMapping["level"].AsInt));
        if (isUser)
        {
            strPropertyAll.Add(string.Format(L.INFO_DIALOG_8, v.AsMapping["rep_level"].AsInt));
        }
        if (v.AsMapping.ContainsKey("lineage") && v.AsMapping["lineage"].IsArray && v.AsMapping["lineage"].AsArray.Count>0)
        {
            LPCValue lineage = v.AsMapping["lineage"];
            // Lineage names are joined with the INFO_DIALOG_14 separator, so two lineages give
            // prefix, A, separator, B; the closing [-] ends the color tag opened here.
            strProperty = "[df624d]"+L.INFO_DIALOG_9;
            for (int i = 0; i < lineage.AsArray.Count; ++i)
            {
                if (i > 0)
                {
                    strProperty += L.INFO_DIALOG_14;
                }                
                strProperty += LineageM.GetLineageName(lineage.AsArray[i].AsInt);
            }
            strProperty += "[-]";
            strPropertyAll.Add(strProperty);
        }

        strPropertyAll.Add(string.Format(L.INFO_DIALOG_10, v.AsMapping["str"].AsInt, v.AsMapping["int"].AsInt, 
            v.AsMapping["dex"].AsInt, v.AsMapping["vit"].AsInt, v.AsMapping["max_hp"].AsInt));

        // Accuracy and dodge, like the three values on the next line, are stored in tenths and
        // divided as floats, so 125 displays as 12.5.
        strPropertyAll.Add(string.Format(L.INFO_DIALOG_11, v.AsMapping["damage"].AsInt, v.AsMapping["defense"].AsInt,
            v.AsMapping["magic_defense"].AsInt, v.AsMapping["speed"].AsInt, v.AsMapping["accuracy"].AsInt / (float)10, v.AsMapping["dodge"].AsInt / (float)10));

        strPropertyAll.Add(string.Format(L.INFO_DIALOG_12, v.AsMapping["deadly_attack"].AsInt / (float)10, v.AsMapping["puncture_damage"].AsInt / (float)10,v.AsMapping["penetrate_damage"].AsInt / (float)10));

        if (v.AsMapping.ContainsKey("skills") && v.AsMapping["skills"].IsMapping && v.AsMapping["skills"].AsMapping.Count > 0)
        {
            LPCValue skills = v.AsMapping["skills"];
            strProperty = L.INFO_DIALOG_13;
            List<int> ids = new List<int>();
            foreach (int i in skills.AsMapping.Keys)
            {
                ids.Add(i);
            }
            // Skill ids are sorted ascending, so the order does not depend on the mapping's key
            // order. Each entry shows the skill name and the level description indexed by the
            // stored level.
            ids.Sort();
            for (int i = 0; i < ids.Count; ++i)
            {
                if (i > 0)
                {
                    strProperty += L.INFO_DIALOG_14;
                }
                strProperty += string.Format("{0}（{1}）", SkillM.GetSkillName(ids[i]), SkillM.skillLevelDesc[skills.AsMapping[ids[i]].AsInt]);
            }
            strProperty += "[-]";
            strPropertyAll.Add(strProperty);
        }
        return strPropertyAll;
    }
}
