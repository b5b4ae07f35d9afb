/*
 * Shows or hides this button's Hint child and a loaded effect according to evocation counts.
 * Inside Scheduler.Call it hooks two evocation-info messages, keyed by this object's instance id,
 * and then requests the info from the server. It then finds the Hint child and activates the whole
 * button based on the tutorial step. Server replies update the EvocationM counters. CheckShow then
 * decides visibility from those counters or from user fields, depending on OptionM.evocationMode,
 * and IfShow loads or destroys the effect. The static isShow exposes the latest decision to other
 * code.
 */
using UnityEngine;
using Logic.LPC;
using Logic;

public class EvocationBtnHint : MonoBehaviour
{
    public GameObject effect;

    private GameObject hint;

    void Awake()
    {
        // The hook keys use the instance id so OnDestroy can remove exactly these two hooks, and
        // both hooks are registered before the request is sent so its reply reaches
        // CheckEvocation.
        Scheduler.Call
        (
            delegate()
            {
                MsgM.RegisterDoneHook("msg_evocation_info", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) { CheckEvocation(para); });
                MsgM.RegisterDoneHook("msg_evocation_info_new", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) { CheckEvocation(para); });
                Operation.CmdRequestEvocationInfo.Go();
                
                // hint must be assigned before CheckHint, because CheckHint can reach ShowHint
                // through CheckShow; a missing Hint child leaves it null and ShowHint then does
                // nothing.
                hint = U3DUtil.FindChild(this.gameObject, "Hint");
                CheckHint();
            }
        );
    }

    void OnDestroy()
    {
        MsgM.RemoveDoneHook("msg_evocation_info", gameObject.GetInstanceID().ToString());
        MsgM.RemoveDoneHook("msg_evocation_info_new", gameObject.GetInstanceID().ToString());
    }

    void CheckHint()
    {
        bool isActive = false;
        // Below tutorial step 1720 the whole button is deactivated and CheckShow is not reached at
        // all.
        if(NewBie.Step >= 1720)
        {
            isActive = true;
        }
        SetActive(isActive);
    }

    void SetActive(bool active)
    {
        if(active)
        {
            this.gameObject.SetActive(true);
            CheckShow();
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    void CheckEvocation(LPCValue para)
    {
        // Only mode 0 stores the server counts. The reply's attrib chooses which counter receives
        // today_times, and any other attrib is ignored. CheckShow still runs for a null reply.
        if (OptionM.evocationMode == 0 && para != null)
        {
            if (para.AsMapping["attrib"].AsString == "sp")
            {
                EvocationM.iEvoNum_SP = para.AsMapping["today_times"].AsInt;
            }
            else if (para.AsMapping["attrib"].AsString == "bsp")
            {
                EvocationM.iEvoNum_BSP = para.AsMapping["today_times"].AsInt;
            }
        }
        CheckShow();
    }

    void CheckShow()
    {
        if (OptionM.evocationMode == 0)
        {
            // Example in mode 0: an SP count of 0 shows the hint, while SP 1 with BSP 0 shows it
            // only for a VIP rank above 0.
            if (EvocationM.iEvoNum_SP == 0 || (EvocationM.iEvoNum_BSP == 0 && VipM.GetUserVipRankLevel() > 0))
            {
                isShow = true;
            }
            else
            {
                isShow = false;
            }
        }
        else if(OptionM.evocationMode == 1)
        {
            if(VipM.GetUserVipRankLevel() > 0)
            {
                // Mode 1 reads user fields instead. A VIP sees the hint when daily_sp is below 1
                // or the server time has passed bsp_free, and a non-VIP only when daily_sp is
                // exactly 0. Any other mode hides it.
                if(ME.user.Query<int>("daily_sp") < 1 || Communicate.ServerTime > ME.user.Query<int>("bsp_free"))
                {
                    isShow = true;
                }
                else
                {
                    isShow = false;
                }
            }
            else
            {
                if (ME.user.Query<int>("daily_sp") == 0)
                {
                    isShow = true;
                }
                else
                {
                    isShow = false;
                }
            }
        }
        else
        {
            isShow = false;
        }
        IfShow(isShow);
    }

    /// <summary>
    /// Shared by every instance; holds the last result computed by CheckShow.
    /// </summary>
    public static bool isShow = false;

    void IfShow(bool isShow)
    {
        if (isShow)
        {
            if (EffectM.showEffect)
            {
                ResourceCtr.DownLoad
                (
                    "EffectPrefabs/ef_ui_034",
                    (Object ob) =>
                    {
                        // The download completes later, so the callback first checks that this
                        // component still exists and that no effect was created meanwhile, which
                        // avoids a second copy.
                        if (null != this && isShow && null == effect)
                        {
                            effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transform);
                        }
                    }
                    , ResourceCtr.PRIORITY.NORMAL, 0
                );
            }
            ShowHint(true);
        }
        else
        {
            // Hiding destroys the effect object; the field is not reset, so later null checks
            // depend on Unity's destroyed-object equality.
            if(null != effect)
            {
                GameObject.DestroyObject(effect);
            }
            ShowHint(false);
        }        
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
