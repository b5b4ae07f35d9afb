using UnityEngine;
using Logic;

/// <summary>
/// A skill slot of the user's skill panels: skillId -1 is locked, 0 empty, any other a skill
/// whose icon and level (with the fixed bonus as "+n") are shown. Clicking a skill tells
/// skillIconSelect and selects it, one icon at a time.
/// </summary>
public class SkillIcon : MonoBehaviour
{
    public delegate void SkillIconSelected(int id);

    public UITexture icon;
    public UILabel level;
    public GameObject iconLock;
    public GameObject iconSelect;

    public int skillId;
    private string rid = string.Empty;

    public static SkillIconSelected skillIconSelect;
    public static SkillIcon selectedIcon;

    void OnClick()
    {
        if (skillId < 0)
        {
            return;
        }
        SoundPlay.Play("ef_btn_011", false, false);
        if (skillIconSelect != null)
        {
            skillIconSelect(skillId);
        }
        SetSelected(true);
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedIcon != null && selectedIcon != this)
            {
                selectedIcon.SetSelected(false);
            }
            selectedIcon = this;
        }
        if (iconSelect != null)
        {
            iconSelect.SetActive(selected);
        }
    }

    public void InitSkill(string rid, int skillId)
    {
        this.rid = rid;
        this.skillId = skillId;
        if (iconLock != null)
        {
            iconLock.SetActive(skillId == -1);
        }
        if (skillId <= 0)
        {
            if (level != null)
            {
                level.text = string.Empty;
            }
            return;
        }
        ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(skillId), delegate(Object texture)
        {
            if (icon != null)
            {
                icon.mainTexture = texture as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
        UpdateSkill(true);
    }

    /// <summary>
    /// Redraws the level of the skill for the owner; without showLevel the label is cleared.
    /// </summary>
    public void UpdateSkill(bool showLevel)
    {
        if (level == null)
        {
            return;
        }
        Char character = Rid.FindObjectByRid(rid) as Char;
        if (!showLevel || character == null || skillId <= 0)
        {
            level.text = string.Empty;
            return;
        }
        string cap = string.Empty;
        if (character.GetFixedSkill(skillId) > character.GetSkill(skillId))
        {
            cap = "+" + (character.GetFixedSkill(skillId) - character.GetSkill(skillId));
        }
        level.text = string.Format("{0}{1}", character.GetSkill(skillId), cap);
    }
}
