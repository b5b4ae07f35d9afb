/*
 * Shows a skill icon and a "+level" label and shares exclusive selection with AttributeItem. A
 * click shows the skill's description for AttributeUI's selected rid; SetLevel "3" shows "+3".
 */
using UnityEngine;

public class AttributeSkillItem : MonoBehaviour {
    public UILabel levelLabel;
    public UITexture icon;
    public GameObject selectedOb;
    public int skillID;
    public int level;
    public static AttributeSkillItem selectedItem;

    public void SetLevel(int level)
    {
        this.level = level;
        levelLabel.text = "+" + level.ToString();
    }

    /// <summary>
    /// Requires AttributeUI.singleton, which is used without a null check.
    /// </summary>
    void OnClick()
    {
        if (AttributeItem.selectedItem != null)
        {
            AttributeItem.selectedItem.SetClicked(false);
            AttributeItem.selectedItem = null;
        }
        if (selectedItem != null)
        {
            selectedItem.SetSelected(false);
        }
        selectedItem = this;
        SetSelected(true);

        AttributeUI.singleton.ShowUpgradeBtn();

        var me = Logic.Rid.FindObjectByRid(AttributeUI.singleton.selectedRid);
        AttributeUI.singleton.infoPanel.UpdateText(Logic.SkillM.GetSkillExDesc(me,skillID, level));
        
        SoundPlay.Play("ef_btn_010");
    }

    /// <summary>
    /// The icon path comes from the row's "icon" column, so icon 12 loads
    /// "Textures/skillIcon/skillicon_12". The callback checks icon again because the download can
    /// finish after the label has been destroyed.
    /// </summary>
    public void SetIcon (int skillID)
    {
        this.skillID = skillID;
        IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillID);
        ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + row.Query<int>("icon"), delegate(Object ob)
        {
            if (icon != null) icon.mainTexture = ob as Texture;
        }); 
    }

    public void SetSelected(bool selected)
    {
        selectedOb.SetActive(selected);
    }
}
