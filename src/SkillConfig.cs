using System.Collections.Generic;
using UnityEngine;
using Logic;

/// <summary>
/// The skills the selected character brings into combat (its active skills, as the combat skill
/// panel lists them), one SkillConfigIcon each; icons beyond them are hidden.
/// </summary>
public class SkillConfig : MonoBehaviour
{
    public List<SkillConfigIcon> icons;

    public void InitSkillConfig(string rid)
    {
        Property ob = Rid.FindObjectByRid(rid);
        List<int> skills = ob == null ? new List<int>() : SkillM.GetActivateSkills(ob);
        for (int i = 0; i < icons.Count; i++)
        {
            icons[i].SetSkill(i < skills.Count ? skills[i] : 0);
        }
    }
}
