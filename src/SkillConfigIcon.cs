/*
 * Shows one skill's icon, hiding itself for ids of zero or below, and keeps a single marked icon
 * across all instances through the static selectedIcon; a click reports the id to skillIconSelect
 * before marking.
 */
using UnityEngine;

/// <summary>
/// One skill of SkillConfig: shows the skill's icon; clicking it tells skillIconSelect and marks
/// it, one icon at a time.
/// </summary>
public class SkillConfigIcon : MonoBehaviour
{
    public delegate void SkillIconSelected(int id);

    public static SkillIconSelected skillIconSelect;
    public static SkillConfigIcon selectedIcon;

    public UITexture icon;
    public GameObject clickedOb;
    public int skillId;

    public void SetSkill(int skillId)
    {
        this.skillId = skillId;
        gameObject.SetActive(skillId > 0);
        if (skillId <= 0 || icon == null)
        {
            return;
        }
        // The texture arrives later, so icon is checked again inside the callback.
        ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(skillId), delegate(Object texture)
        {
            if (icon != null)
            {
                icon.mainTexture = texture as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    public void SetClicked(bool clicked)
    {
        if (clicked)
        {
            // Unmarking the previous icon keeps one clickedOb active; that inner call takes the
            // else branch, so it recurses no further.
            if (selectedIcon != null && selectedIcon != this)
            {
                selectedIcon.SetClicked(false);
            }
            selectedIcon = this;
        }
        else if (selectedIcon == this)
        {
            selectedIcon = null;
        }
        if (clickedOb != null)
        {
            clickedOb.SetActive(clicked);
        }
    }

    void OnClick()
    {
        if (skillId <= 0)
        {
            return;
        }
        // This runs before the mark is set, so a listener still sees the previous selectedIcon.
        if (skillIconSelect != null)
        {
            skillIconSelect(skillId);
        }
        SetClicked(true);
    }
}
