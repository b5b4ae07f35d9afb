/*
 * Lays out the miracle skill icons in a grid and keeps each icon's level, type tag, lock mask and
 * slot number in step with the player's data. Start collects skill IDs from the miracle config and
 * sorts them by their miracle_sort value. It keeps at most godTotal of them, creates one named
 * icon per ID and then calls Redraw. Each icon can be clicked to show its description or dragged
 * onto a slot frame of MiracleSkillSetting to assign it. Redraw finds icons by name, so it works
 * only after Start has built them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Logic;
using LPC = Logic.LPC;

public class MiracleSkillFrame : MonoBehaviour
{
    public GameObject prefab;
    /// <summary>
    /// Holds the selection marker shared with MiracleSkillSetting; both panels' click handlers hide
    /// both markers before showing a new one.
    /// </summary>
    public static GameObject lastSelected;
    /// <summary>
    /// Skill IDs in display order; position i also sets the icon's grid cell, and Redraw matches it
    /// against a god's "sort" value i + 1.
    /// </summary>
    private List<int> skills = new List<int>();

    // 奇迹技能总数
    const int godTotal = 18;

    /// <summary>
    /// Maps a skill's miracle_type key to a tag sprite name; MiracleSkillSetting reads it too, and
    /// a key not listed here hides the tag.
    /// </summary>
    public static Dictionary<string, object> picNames = Logic.GameUtil.NewMapping
	(
    	"crowd", L.MiracleSkillFrame_1, 
    	"single_physics", L.MiracleSkillFrame_2, 
    	"single_magic", L.MiracleSkillFrame_3, 
    	"defend", L.MiracleSkillFrame_4,
        "fire",  L.MiracleSkillFrame_5,
        "ice",  L.MiracleSkillFrame_6,
        "light",  L.MiracleSkillFrame_7,
        "dark",  L.MiracleSkillFrame_8,
        "recover",  L.MiracleSkillFrame_9,
    	"strengthen", L.MiracleSkillFrame_10
	);

    private void Start()
    {
        Scheduler.Call(delegate()
        {
            float centerX = 364f;
            float startY = 175f;

            // Each config row adds its skill_id, so two rows with the same ID give two entries.
            foreach (IRow miracle in GameConfig_miracle.instance.Values)
            {
                skills.Add(miracle.Query<int>("skill_id"));
            }

            // Skills without a miracle_sort value get 99 and so fall behind any that have a lower
            // one; List.Sort is not stable, so skills with equal keys have no fixed order.
            skills.Sort(delegate(int x, int y)
            {
                Dbase skillData = SkillM.GetSkillInfo(x);
                int xSort = 99;
                if (skillData.Query("dbase") != null && skillData.Query("dbase").AsMapping.ContainsKey("miracle_sort"))
                {
                    xSort = skillData.Query("dbase").AsMapping["miracle_sort"].AsInt;
                }

                skillData = SkillM.GetSkillInfo(y);
                int ySort = 99;
                if (skillData.Query("dbase") != null && skillData.Query("dbase").AsMapping.ContainsKey("miracle_sort"))
                {
                    ySort = skillData.Query("dbase").AsMapping["miracle_sort"].AsInt;
                }

                if (xSort > ySort)
                {
                    return 1;
                }
                else if (xSort < ySort)
                {
                    return -1;
                }

                return 0;
            });
            // Keeps only the first godTotal (18) skills after sorting.
            if (skills.Count > godTotal)
                skills.RemoveRange(godTotal, skills.Count - godTotal);

            for (int i = 0; i < skills.Count; ++i)
            {
                GameObject icon = GameObjectLoader.InstantiateLayer(prefab, transform);
                // Nine icons per row, spaced 91 units apart starting at -364; for example i = 10
                // gives column 1, so x = -273, and the second row, so y = -268.
                icon.transform.localPosition = new Vector3(-centerX + centerX*2f / 8f * (i % 9), i < 9 ? -startY : -startY - 93f, icon.transform.localPosition.z);
                // The object name is the skill ID as text; Redraw looks icons up by it and Init
                // parses it back to a number.
                icon.name = skills[i].ToString();
                icon.SetActive(true);
                Init(icon);
            }
            Redraw();
        });
    }

    /// <summary>
    /// Reapplies the player's current state to every icon already created. Locked skills get a mask
    /// and cannot be dragged, and the icon texture loads asynchronously. A skill already placed in
    /// one of the five arrange slots shows that slot's number and is masked too.
    /// </summary>
    public void Redraw()
    {
        for (int i = 0; i < skills.Count; ++i)
        {
            int skillID = skills[i];

            int lv = MiracleHelp.GetSkillLevel(skillID);
            GameObject skillObject = U3DUtil.FindChild(gameObject, skillID.ToString());

            GameObject type = U3DUtil.FindChild(skillObject, "tag");
            type.SetActive(true);

            UISprite typePic = type.GetComponent<UISprite>();
            Dbase skill = SkillM.GetSkillInfo(skillID);
            string typeKey = String.Empty;
            if (skill.Query("dbase") != null && skill.Query("dbase").AsMapping.ContainsKey("miracle_type"))
            {
                typeKey = skill.Query("dbase").AsMapping["miracle_type"].AsString;
            }

            if (picNames.ContainsKey(typeKey))
            {
                typePic.spriteName = picNames[typeKey].ToString();
            }
            else
            {
                type.SetActive(false);
            }
            typePic.MakePixelPerfect();

            // Level 0 or below means not yet owned: the level text is cleared, the tag is grayed
            // and dragging is disabled.
            if (lv <= 0)
            {
                U3DUtil.FindChild(skillObject, "mask").SetActive(true);
                GrayCtr.StartGray(type);
                U3DUtil.FindChild(skillObject, "level").GetComponent<UILabel>().text = String.Empty;
                skillObject.GetComponentInChildren<UIDragItem>().canDrag = false;
            }
            else
            {
                U3DUtil.FindChild(skillObject, "mask").SetActive(false);
                U3DUtil.FindChild(skillObject, "level").GetComponent<UILabel>().text = lv.ToString();
                GrayCtr.StopGray(type);
                skillObject.GetComponentInChildren<UIDragItem>().canDrag = true;
            }

            ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(skillID), delegate(UnityEngine.Object texture)
            {
                // The texture can arrive after the icon is gone or hidden, so a late result is
                // dropped.
                if (skillObject == null || !skillObject.activeInHierarchy) return;

                skillObject.GetComponentInChildren<UITexture>().mainTexture = texture as Texture;
            });

            UILabel flag = U3DUtil.FindChild(skillObject, "flag").GetComponent<UILabel>();
            if (flag != null)
            {
                flag.gameObject.SetActive(false);
                LPC.LPCArray arrange = MiracleHelp.SkillArrange;
                // Slot j holds a god index; when that god's "sort" equals this icon's position
                // plus one, the flag shows j + 1. For example, if slot 2 holds a god with sort 4,
                // the fourth icon shows "3". If several slots match, the last one's number stays.
                for (int j = 0; j < 5; ++j)
                {
                    if (j < arrange.Count && MiracleM.GetOneGodData(arrange[j].AsInt) != null
                     && MiracleM.GetOneGodData(arrange[j].AsInt).Query<int>("sort") == i + 1)
                    {
                        flag.gameObject.SetActive(true);
                        flag.text = (j + 1).ToString();
                        U3DUtil.FindChild(skillObject, "mask").SetActive(true);
                    }
                }
            }
        }
    }

    private void Init(GameObject skillObject)
    {
        // Parses back the skill ID that Start wrote into the name.
        int skillID = Convert.ToInt32(skillObject.name);
        skillObject.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
        {
            // 最后选择
            if (MiracleSkillSetting.lastSelected != null)
            {
                MiracleSkillSetting.lastSelected.SetActive(false);
            }
            if (MiracleSkillFrame.lastSelected != null)
            {
                MiracleSkillFrame.lastSelected.SetActive(false);
            }

            MiracleSkillFrame.lastSelected = U3DUtil.FindChild(skillObject, "selected");
            MiracleSkillFrame.lastSelected.SetActive(true);

            MiracleUI2.instance.info.UpdateText(MiracleHelp.GetSkillDesc(Convert.ToInt32(skillObject.name)));
        };

        skillObject.GetComponentInChildren<UIDragItem>().dragEnd += delegate(GameObject item) {
            GameObject parent = UICamera.currentTouch.current;

            if (!(parent.name == "frame" && NGUITools.FindInParents<MiracleSkillSetting>(parent) != null)) return;

            // Slot frames sit under objects named "1" to "5", so dropping onto slot "3" gives rank
            // 2.
            int rank = Convert.ToInt32(parent.transform.parent.name) - 1;
            // The skill is written to the slot only if CanSetSkill allows it, and the whole
            // miracle UI is then redrawn.
            if (MiracleHelp.CanSetSkill(skillID, rank))
            {
                MiracleHelp.SkillSet(skillID, rank);
                MiracleUI2.instance.Redraw();
            }
        };
    }
}
