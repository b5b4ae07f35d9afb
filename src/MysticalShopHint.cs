/*
 * Shows a "Hint" child and a downloaded effect on the shop button when the shop has something new.
 * That means a new-item flag, an enabled activity, new VIP items at VIP rank 3 or higher, or a VIP
 * level above the one recorded at Awake. Below user level 20 the button is hidden. Awake registers
 * three message hooks and two field triggers, all keyed by the instance id, then records the VIP
 * level and runs LevelUp. isShow, activityIsShow and oldVipLevel are static, so they are shared
 * and every Awake overwrites oldVipLevel.
 */
using UnityEngine;
using Logic;

public class MysticalShopHint : MonoBehaviour
{
    public static bool isShow = false;
    public static bool activityIsShow = false;
    /// <summary>
    /// Set only in Awake. Once the VIP level exceeds it, the VIP condition in CheckShopHint holds
    /// until another Awake records the new level.
    /// </summary>
    public static int oldVipLevel = 0;

    public GameObject effect;

    private GameObject hint;

    private void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            MsgM.RegisterDoneHook("msg_notify_shop_refreshed", gameObject.GetInstanceID().ToString(), delegate(string cmd, Logic.LPC.LPCValue para)
            {
                // isShow is cleared first because CheckShopHint only shows the hint while isShow
                // is false.
                isShow = false;
                CheckShopHint();
            });
            MsgM.RegisterDoneHook("msg_daily_reset_done", gameObject.GetInstanceID().ToString(), delegate(string cmd, Logic.LPC.LPCValue para)
            {
                // Only the early-morning reset marks new VIP shop items.
                if (para.AsMapping["type"].AsString == "early_morning")
                {
                    MysticalShopM.newVipShopItem = true;
                    isShow = false;
                    CheckShopHint();
                }
            });
            MsgM.RegisterDoneHook("msg_notify_activity_shop", gameObject.GetInstanceID().ToString(), delegate(string cmd, Logic.LPC.LPCValue para)
            {
                if (MysticalShopM.GetActivityEnable())
                {
                    activityIsShow = false;
                }
                CheckShopHint();
            });

            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "level" }, new Task(delegate(object para,
                                                                                                                                      object[] list)
            {
                LevelUp();
            }));
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "charge_vip" }, new Task(delegate(object para,
                                                                                                                             object[] list)
            {
                // Only a VIP level above the value recorded at Awake forces a recheck.
                if (oldVipLevel < VipM.GetUserVipLevel())
                {
                    isShow = false;
                    CheckShopHint();
                }
            }));

            hint = U3DUtil.FindChild(gameObject, "Hint");
            gameObject.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
            {
                OnClick();
            };

            oldVipLevel = VipM.GetUserVipLevel();
            LevelUp();
        }));
    }

    private void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            MsgM.RemoveDoneHook("msg_notify_shop_refreshed", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_notify_activity_shop", gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("msg_daily_reset_done", gameObject.GetInstanceID().ToString());
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
        }));
    }

    private void OnClick()
    {
        if (isShow)
        {
            // Clearing newFlag drops only that reason. An enabled activity or a raised VIP level
            // can show the hint again on the next check.
            MysticalShopM.newFlag = 0;
            if (effect != null)
            {
                DestroyObject(effect);
            }
            ShowHint(false);
        }
    }

    private void LevelUp()
    {
        // Example: at level 19 the whole button is deactivated and no check runs. At 20 it is
        // reactivated and checked.
        if (ME.user.QueryAttrib("level") < 20)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            CheckShopHint();
        }
    }

    private void CheckShopHint()
    {
        // Example: newFlag 0, activity off, newVipShopItem true and VIP rank 3 gives a shown hint.
        if (!isShow && (MysticalShopM.newFlag > 0 || MysticalShopM.GetActivityEnable() ||
                        (MysticalShopM.newVipShopItem && VipM.GetUserVipRankLevel() >= 3) || oldVipLevel < VipM.GetUserVipLevel()))
        {
            // With the shop UI open, only newFlag is cleared, and isShow and the hint stay as they
            // were.
            if (MysticalShop.singleton != null)
            {
                MysticalShopM.newFlag = 0;
                return;
            }
            isShow = true;
            if (EffectM.showEffect)
            {
                ResourceCtr.DownLoad("EffectPrefabs/ep_ef_ui_034", delegate(Object ob)
                {
                    // The download can finish later. The callback needs the component to still
                    // exist, isShow to still be true and no effect yet, so at most one copy is
                    // made.
                    if (this != null && isShow && effect == null)
                    {
                        effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transform);
                    }
                });
            }
            ShowHint(true);
        }
        else
        {
            // This branch also runs when isShow is already true. A repeated check then removes the
            // effect and hides the hint while isShow stays true.
            if (effect != null)
            {
                DestroyObject(effect);
            }
            ShowHint(false);
        }
    }

    private void ShowHint(bool show)
    {
        if (hint == null)
        {
            return;
        }
        hint.SetActive(show);
    }
}
