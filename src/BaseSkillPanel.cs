/*
 * Displays the player's style-specific base skill and a row of training skill icons. Start
 * initializes the base icon, re-runs UpdateSkills whenever the user's "skills" field changes,
 * stores group-info notifications into the shared static gangLevel capped at 9, and then requests
 * group info. OnDestroy schedules removal of both subscriptions under the same keys.
 * ShowDefaultSkill resolves the skill id from the player's style, names and selects it, and then
 * sets up the training icons.
 */
using UnityEngine;
using Logic;
using static Logic.Operation;
using System.Collections.Generic;
using System.Linq;
using Logic.LPC;

public class BaseSkillPanel : MonoBehaviour 
{
    /// <summary>
    /// Stays -1 until ShowDefaultSkill resolves it, so InitSkills run before then passes -1.
    /// </summary>
    int skillId = -1;
    public SkillIcon baseSkill;
    public List<BaseSkillIcon> items;
    public static int gangLevel = 1;
    /// <summary>
    /// Keys are English style descriptions from PlayerStyle.DescEN; a style not listed makes the
    /// indexer lookups throw KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, object> skillIds = GameUtil.NewMapping("Vampire", 20141, "Mummy", 20142, "Witch", 20143, "Cyclops", 20144, "SoulSamurai", 20145);

    // Use this for initialization
    void Start()
    {
        InitSkills();
        // Keyed by this object's instance ID so that OnDestroy removes only this panel's trigger.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "skills" }, 
            new Task(delegate(object para, object[] list) {
            UpdateSkills();
        }));

        MsgM.RegisterDoneHook("MSG_NOTIFY_GROUP_INFO", "BaseSkillPanel.cs", delegate(string cmd, LPCValue para) {
            // A group level of 12 stores 9, while level 4 stores 4.
            gangLevel = Mathf.Min(para.AsMapping["value"].AsMapping["level"].AsInt, 9);
        });
        CmdGroupInfo.Go();
    }

    void InitSkills()
    {
        baseSkill.InitSkill(ME.GetRid(), skillId);
    }

    void OnDestroy() {
        Scheduler.Call(delegate {
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("MSG_NOTIFY_GROUP_INFO", "BaseSkillPanel.cs");
        });
    }

    public void UpdateSkills()
    {
        baseSkill.UpdateSkill(true);
        SetLevelVisity();
    }

    static Logic.MsgHook daf;
    public void ShowDefaultSkill() {
        int style = ME.user.QueryAttrib("style");
        skillId = System.Convert.ToInt32(skillIds[PlayerStyle.DescEN(style)]);
        SkillPanelController.singleton.InitUserSkillBtn();
        GameObject label = U3DUtil.FindChildDeep(gameObject, "Name");
        if (label != null)
        {
            var skillName = label.GetComponent<UILabel>();
            if (skillName != null)
            {
                var skillInfo = SkillM.GetSkillInfo(skillId);
                skillName.text = skillInfo.Query("name", string.Empty);
            }
        }
        SkillPanelController.singleton.SkillIconSelect(skillId);
        baseSkill.SetSelected(true);
        SetLevelVisity();

        SetTraningSkills();
    }

    /// <summary>
    /// Hides the level label when the style skill's level is 0 and shows it otherwise.
    /// </summary>
    void SetLevelVisity() {
        GameObject label = U3DUtil.FindChild(gameObject, "Label");
        if (label != null)
        {
            if (GetSkillLevel() == 0)
                label.SetActive(false);
            else
                label.SetActive(true);
        }
    }

    int GetSkillLevel() {
        Char me = Rid.FindObjectByRid(ME.GetRid()) as Char;
        int style = ME.user.QueryAttrib("style");
        int sId = System.Convert.ToInt32(skillIds[PlayerStyle.DescEN(style)]);
        return me.GetSkill(sId);
    }

    void SetTraningSkills() {
        if (items != null) {
            for (int i = 0; i < items.Count; i++) {
                BaseSkillIcon item = items[i].GetComponent<BaseSkillIcon>();                
                // Icons are numbered by list position from 1, so items[0] gets 1.
                item.InitSkill(i + 1);
            }
        }
    }
}
