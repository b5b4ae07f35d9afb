/*
 * Shows the button only once GodKingdomM reports the feature enabled, and then shows a Hint child
 * and a loaded effect when the worship conditions hold. Until the feature is enabled, a trigger on
 * MAINLINE_CP rechecks it. Once it is enabled, that trigger is swapped for one on worship times,
 * god info and level, which reruns WorshipTimeChange. Both triggers use the instance id plus a
 * suffix as keys, which OnDestroy removes. The static isShowEffect records the latest decision and
 * is read when the effect download completes.
 */
using UnityEngine;
using Logic;

public class GodKingdomBtnHint : MonoBehaviour
{
    public static bool isShowEffect;
    GameObject effect;

    GameObject hint;

    void Awake()
    {
        Scheduler.Call
        (
            delegate ()
            {
                hint = U3DUtil.FindChild(this.gameObject, "Hint");

                ME.user.dbase.RegisterTriggerField(
                    gameObject.GetInstanceID().ToString() + "mainline_cp",
                    new string[] { Const.MAINLINE_CP },
                    new Task(
                    delegate(object para, object[] list)
                    {
                        ChackActive();
                    }
                    )
                );

                // ChackActive must run first, because WorshipTimeChange returns at once while the
                // object is inactive.
                ChackActive();
                WorshipTimeChange();
            }
        );
    }

    void OnDestroy()
    {
        if (ME.isInGame)
        {
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "mainline_cp");
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "worship_times");
        }
    }

    void ChackActive()
    {
        bool isActived = GodKingdomM.isGodKingdomEnable();
        if (isActived)
        {
            gameObject.SetActive(true);
            ME.user.dbase.RegisterTriggerField(
                    gameObject.GetInstanceID().ToString() + "worship_times",
                    new string[] { Const.WORSHIP_TIMES, Const.USER_GOD_INFO, Const.LEVEL },
                    new Task(
                    delegate(object para, object[] list)
                    {
                        WorshipTimeChange();
                    }
                    )
                );
            // Removing the MAINLINE_CP trigger here stops further enable checks once the feature
            // is on.
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "mainline_cp");
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void WorshipTimeChange()
    {
        // Skipped while the button is inactive, so nothing is shown for a disabled feature.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (ME.user.Query(Const.USER_GOD_INFO).AsMapping[Const.LEVEL] == null)
        {
            return;
        }
        int godKingDomLevel = ME.user.Query(Const.USER_GOD_INFO) != null && ME.user.Query(Const.USER_GOD_INFO).AsMapping != null ? ME.user.Query(Const.USER_GOD_INFO).AsMapping[Const.LEVEL].AsInt : 0;
        int heroLevel = ME.user.QueryAttrib(Const.LEVEL);
        int cost = ScriptM.Formula<int>("CALC_WORSHIP_COST", new object[] { ME.user.QueryAttrib(Const.WORSHIP_TIMES) });
        // Shows only when the cost formula gives 0 for the current worship count, that count is
        // not 4, and the god kingdom level exceeds the hero level by at least
        // CALC_WORSHIP_LEVEL_DEFFERENCE. Example: levels 30 and 25 with a difference value of 5
        // pass that test.
        if (cost == 0 && ME.user.QueryAttrib(Const.WORSHIP_TIMES) != 4 && godKingDomLevel - heroLevel >= ScriptM.Formula<int>("CALC_WORSHIP_LEVEL_DEFFERENCE"))
        {
            ShowEffect();
        }
        else
        {
            ReleaseEffect();
        }
    }

    void ShowEffect()
    {
        isShowEffect = true;
        if (EffectM.showEffect)
        {
            ResourceCtr.DownLoad
            (
                "EffectPrefabs/ef_ui_034",
                (Object ob) =>
                {
                    // Reads the static flag at completion, so a hide during the download prevents
                    // the effect, and the effect null check avoids a second copy.
                    if (null != this && isShowEffect && null == effect)
                    {
                        effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transform);
                    }
                }
                , ResourceCtr.PRIORITY.NORMAL, 0
            );
        }
        ShowHint(true);
    }

    void ReleaseEffect()
    {
        isShowEffect = false;
        if (null != effect)
        {
            GameObject.DestroyObject(effect);
        }
        ShowHint(false);
    }

    void ShowHint(bool show)
    {
        if (null == hint)
        {
            return;
        }
        hint.SetActive(show);
    }
}
