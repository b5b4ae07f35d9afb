/*
 * Shows one talent skill in NewTalentUI's grid. SetSkillData loads the icon and fills in the level
 * without effects. UpdateData(true) is called when skill data changes and plays an upgrade effect
 * only when the level rose. The static selectedIcon keeps a single skill selected, and a click
 * tells NewTalentUI, which clears the talent selection and updates the upgrade and degrade
 * buttons.
 */
using UnityEngine;

public class NewTalentSkillIcon : MonoBehaviour
{
    //技能图标
    public UITexture icon;
    //选中
    public GameObject selectOb;

    //技能等级
    public UILabel levelLabel;

    public int skillID;
    public int skillLevel;

    private Animation effect;

    /// <summary>
    /// Shared by all skill icons; NewTalentUI sets it to null when a talent is selected.
    /// </summary>
    public static NewTalentSkillIcon selectedIcon;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            icon = this.gameObject.GetComponentInChildren<UITexture>();
            levelLabel = this.gameObject.GetComponentInChildren<UILabel>();
            selectOb = U3DUtil.FindChild(gameObject, "SelectOb");
        });
    }

    public void SetSkillData(IRow row)
    {
        skillID = row.Query<int>("id");
        ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + row.Query<int>("icon"), delegate(Object ob)
        {
            if (icon != null)
            {
                icon.mainTexture = ob as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
        // Passing false fills the level without playing the upgrade effect.
        UpdateData(false);
    }
    
    void OnClick()
    {
        SetSelected(true);
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedIcon != null)
            {
                selectedIcon.SetSelected(false);
            }
            selectedIcon = this;
            NewTalentUI.singleton.TalentSkillSelected(skillID);
        }
        // Runs for both values, so the previously selected icon, deselected above, loses its
        // highlight.
        selectOb.SetActive(selected);
    }

    public void UpdateData(bool isShowEffect)
    {
        //技能
        skillLevel = Logic.TalentM.GetTalentSkillLevel(skillID);
        if (skillLevel == 0)
        {
            levelLabel.text = string.Empty;
            GrayCtr.StartGray(gameObject);
        }
        else
        {
            //播放升级动画
            if (isShowEffect)
            {
                // The old level is read back from the label itself, and an empty label stands for
                // level 0. For example, a label of "2" and a new level of 3 plays the effect,
                // while 3 and 3 does not.
                int _level = 0;
                if (!string.IsNullOrEmpty(levelLabel.text))
                {
                    _level = System.Convert.ToInt32(levelLabel.text);
                }
                if (skillLevel > _level)
                {
                    //播放升级动画
                    EffectHintTool.Get(this.gameObject).ShowEffect();
                }
            }
            levelLabel.text = skillLevel.ToString();
            GrayCtr.StopGray(gameObject); 
        }
    }
}
