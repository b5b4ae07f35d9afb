using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// The user's physical or magic skill set in the skill screen: the user's skills whose
/// attrib_style is this panel's go into the icons in rank order, the rest of the icons are
/// locked; ShowDefaultSkill selects the first skill.
/// </summary>
public class PlayerSkillPanel : MonoBehaviour
{
    public int attribStyle;
    public List<SkillIcon> icons;

    void Start()
    {
        // A learnt or degraded skill changes the user's skills field: the icons redraw their levels.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "skills" },
            new Task(delegate(object para, object[] list)
            {
                foreach (SkillIcon icon in icons)
                {
                    icon.UpdateSkill(true);
                }
            }));
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate
        {
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        });
    }

    public void ShowDefaultSkill()
    {
        string rid = ME.GetRid();
        List<int> skills = new List<int>();
        LPCMapping all = ME.user.skill.GetAllSkills();
        if (all != null)
        {
            foreach (int id in all.Keys)
            {
                if (SkillM.GetSkillInfo(id).Query("attrib_style", 0) == attribStyle)
                {
                    skills.Add(id);
                }
            }
        }
        skills.Sort((x, y) => SkillM.GetSkillRank(x).CompareTo(SkillM.GetSkillRank(y)));
        for (int i = 0; i < icons.Count; i++)
        {
            icons[i].InitSkill(rid, i < skills.Count ? skills[i] : -1);
        }
        if (skills.Count > 0 && SkillPanelController.singleton != null)
        {
            SkillPanelController.singleton.SkillIconSelect(skills[0]);
            icons[0].SetSelected(true);
        }
    }
}
