/*
 * Shows one group skill as an icon. InitSkill fills the level label, the lock and the texture from
 * GroupM data for one id. A click marks this icon as the single selected one through the static
 * selectedIcon field, which all BaseSkillIcon instances share. It then builds a description with a
 * ScriptM formula and writes it into the SkillPanelController info panel.
 */
using UnityEngine;

public class BaseSkillIcon : MonoBehaviour {

    public delegate void SkillIconSelected(int id);

	public UITexture icon;
	public UILabel level;
	public GameObject iconLock;
    public GameObject iconSelect;

    public int skillId;

    public static SkillIconSelected skillIconSelect;
    /// <summary>
    /// The one selected icon across all BaseSkillIcon instances; SetSelected(true) turns the
    /// previous one off before replacing it.
    /// </summary>
    public static BaseSkillIcon selectedIcon;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            iconSelect.SetActive(false);
        });
        
    }

	void OnClick()
	{
        SetSelected(true);
        // The formula name comes from GroupM.GetSkillDesc, and it gets the arguments gang level,
        // skill id, base level and added level, in that order.
        string desc = ScriptM.Formula<string>(GroupM.GetSkillDesc(skillId), new object[] { BaseSkillPanel.gangLevel,skillId,GroupM.GetSkillLevel(skillId), GroupM.GetSkillAddLevel(skillId) });
        // The controller is notified with -1 rather than skillId, and the description is written
        // only after that call returns.
        SkillPanelController.singleton.SkillIconSelect(-1);
        SkillPanelController.singleton.infoPanel.UpdateText(desc);
	}

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if(selectedIcon != null)
            {
                selectedIcon.SetSelected(false);
            }
            // Re-selecting the icon that is already selected first turns its highlight off, then
            // turns it back on below.
            selectedIcon = this;
            if (iconSelect != null)
            {
                iconSelect.SetActive(true);
            }
        }
        else if(iconSelect != null)
        {
            iconSelect.SetActive(false);
        }
    }


	public void InitSkill(int id)
	{
		skillId = id;
		int skillLevel = GroupM.GetSkillLevel(id);

		if (skillLevel > 0)
		{    
			if (GroupM.GetSkillAddLevel(id) > 0)
			{
                // For example, base level 3 with added level 2 shows "3+2"; with added level 0
                // only "3" is shown.
                level.text = string.Format("{0}+{1}", skillLevel, GroupM.GetSkillAddLevel(id));
			}
			else
			{
				level.text = skillLevel.ToString();
			}
			iconLock.gameObject.SetActive(false);
		}
		else
		{
            level.text = string.Empty;
			iconLock.gameObject.SetActive(true);
            // A skill at level 0 or below loses its BoxCollider, so NGUI stops sending it clicks
            // and OnClick cannot run for a locked skill.
            if (gameObject.GetComponent<BoxCollider>() != null)
                GameObject.DestroyImmediate(gameObject.GetComponent<BoxCollider>());
		}

        int skillIcon = GroupM.GetSkillIcon(id);
        // The icon stays hidden until the texture arrives; the callback checks icon for null
        // because the object may be gone by then.
        icon.gameObject.SetActive(false);
        ResourceCtr.DownLoad(
            "Textures/skillIcon/skillicon_" + skillIcon,
            delegate(Object texture)
            {
                if (icon != null)
                {
                    icon.mainTexture = texture as Texture;
                    icon.gameObject.SetActive(true);
                    icon.MakePixelPerfect();
                }
            }, ResourceCtr.PRIORITY.NORMAL, 0);

	}
}
