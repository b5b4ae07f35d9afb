/*
 * Drives the skill button's hint from skill points, level, formation and carried pets. The state
 * is static, so it survives the button being destroyed and rebuilt, and a disconnect handler
 * resets it. Three trigger fields keyed by instance ID plus a suffix, and a baggage event, feed
 * the checks. OnDestroy removes them with the same keys, and a click dismisses the hint.
 */
using UnityEngine;

public class SkillBtnHint : MonoBehaviour {
    public static bool isShow = false;

    public GameObject hint;

    /// <summary>
    /// -1 means the point count has not been read yet; Awake then takes it as the baseline for
    /// later rises.
    /// </summary>
    private static int skillPoint = -1;

    //解锁的文字提示已经出现
    public static bool isUnLockHint = true;

    private static Logic.MsgM.DisconnectHook cln;

    static SkillBtnHint()
    {
        Logic.MsgM.eventDisconnect += new Logic.MsgM.DisconnectHook(() =>
        {
            isShow = false;
            skillPoint = -1;
            isUnLockHint = true;
        });
    }

    int myLevel
    {
        get
        {
            return Logic.ME.user.QueryAttrib("level");
        }
    }

    void Awake()
    {
        Scheduler.Call(() => 
        {
            Logic.ME.user.dbase.RegisterTriggerField(
                gameObject.GetInstanceID().ToString() + "skill",
                new string[] { "skill_point" },
                new Task(SkillPointChange));

            Logic.ME.user.dbase.RegisterTriggerField(
                gameObject.GetInstanceID().ToString() + "level",
                new string[] { "level" },
                new Task(LevelChange));

            Logic.ME.user.dbase.RegisterTriggerField(
                gameObject.GetInstanceID().ToString() + "formation",
                new string[] { "formation" },
                new Task((para, list) => { CarryChanged(null); }));

            Logic.ME.user.baggage.eventCarryChange += CarryChanged;

            // Only the first instance since the last reset reads the baseline; a rebuilt button
            // just restores a hint that was still showing.
            if (skillPoint == -1)
            {
                skillPoint = Logic.ME.user.Query<int>("skill_point");
                SkillPointChange(null, null);
            }
            //当打开皮肤的时候，hint还存在，body愿意这属性，没有被销毁
            else if (isShow)
            {
                ShowEffect();
            }

            // Level 15 while isUnLockHint holds, or any evaluatable pet, forces the hint
            // regardless of points.
            if ((myLevel == 15 && isUnLockHint) || Logic.PetM.ExisitEvaluateable())
            {
                ShowEffect();
            }
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() => 
        {
            if (Logic.ME.isInGame)
            {
                Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "skill");
                Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "level");
                Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "formation");
                Logic.ME.user.baggage.eventCarryChange -= CarryChanged;
            }
        });
    }

    void OnClick()
    {
        if (isShow)
        {
            isShow = false;
            hint.SetActive(false);
            EffectHintTool.Get(gameObject).DetachEffect();
        }
    }

    private void SkillPointChange(object para, object[] list)
    {
        // Nothing changes until the tutorial step reaches 1410, or while a hint is already up.
        if (isShow || NewBie.Step < 1410) return;

        // With no points left or the skill panel open, the baseline is only refreshed, so the next
        // rise is measured from here.
        if (Logic.ME.user.Query<int>("skill_point") == 0 ||
            SkillPanelController.singleton != null)
        {
            skillPoint = Logic.ME.user.Query<int>("skill_point");
            if (myLevel != 15 && !isUnLockHint)
            {
                EffectHintTool.Get(gameObject).DetachEffect();
            }
            return;
        }
        int _skillPoint = Logic.ME.user.Query<int>("skill_point");
        // Only an increase shows the hint: a baseline of 2 rising to 3 shows it, while 3 falling
        // to 2 only lowers the baseline.
        if (_skillPoint > skillPoint)
        {
            ShowEffect();
        }
        skillPoint = _skillPoint;
    }

    private void LevelChange(object para, object[] list)
    {
        // Level 15 always shows the hint, even if one is already shown.
        if (myLevel == 15)
        {
            ShowEffect();
            return;
        }
        if (isShow) return;

        if (Logic.ME.user.Query<int>("skill_point") == 0 ||
            SkillPanelController.singleton != null)
        {
            skillPoint = Logic.ME.user.Query<int>("skill_point");
            EffectHintTool.Get(gameObject).DetachEffect();
            return;
        }
        //寻找对应的技能，用来出现点击提示
        string style = Logic.PlayerStyle.DescEN(Logic.ME.user.Query<int>("style"));
        IRow[] rows = GameConfig_skill_pos.FindByDepartment(style + "Phyical");
        foreach (IRow r in rows)
        {
            int skillId = r.Query<int>("skill_id");
            if (Logic.SkillM.IsSkillEnable(skillId) && Logic.SkillM.GetRequireLevel(skillId, 1) == myLevel)
            {
                ShowEffect();
                return;
            }
        }
        rows = GameConfig_skill_pos.FindByDepartment(style + "Magic");
        foreach (IRow r in rows)
        {
            int skillId = r.Query<int>("skill_id");
            if (Logic.SkillM.IsSkillEnable(skillId) && Logic.SkillM.GetRequireLevel(skillId, 1) == myLevel)
            {
                ShowEffect();
                return;
            }
        }
    }

    protected virtual void CarryChanged(string[] pos)
    {
        if (Logic.PetM.ExisitEvaluateable())
        {
            ShowEffect();
        }
        else
        {
            // Hides the hint but leaves any attached effect in place.
            isShow = false;
            hint.SetActive(false);
        }
    }

    void ShowEffect()
    {
        // The flag and hint are set even with effects turned off; the effect is attached only from
        // level 15, on the parent at this button's local position.
        isShow = true;
        hint.SetActive(true);
        if (!EffectM.showEffect)
        {
            return;
        }
        if (myLevel >= 15)
        {
            EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", gameObject.transform.parent, gameObject.transform.localPosition);
        }
    }


}
