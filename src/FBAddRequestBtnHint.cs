/*
 * Keeps a counter badge in step with the count of unexpired bonuses. The count is recomputed at
 * start and whenever the FB_INVITE field of the user dbase changes. The trigger is keyed by the
 * instance id and removed on destroy while the player is in game.
 */
using UnityEngine;
using Logic;

public class FBAddRequestBtnHint : BaseHint
{
    public GameObject hint;
    public UILabel counter;

    public override void InitOnAwake()
    {
        base.InitOnAwake();
        Scheduler.Call
        (
            delegate()
            {
                SetCounter();
                ME.user.dbase.RegisterTriggerField
                (
                    gameObject.GetInstanceID().ToString(),
                    new string[] { Const.FB_INVITE },
                    new Task
                    (
                        delegate(object para, object[] list)
                        {
                            SetCounter();
                        }
                    )
                );
            }
        );
    }

    public override void ClearOnDestroy()
    {
        base.ClearOnDestroy();
        Scheduler.Call
        (
            delegate()
            {
                if (ME.isInGame)
                {
                    ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
                }
            }
        );
    }

    void SetCounter()
    {
        // Example: 5 bonuses with 2 overdue activates the hint and shows "3"; equal counts, or a
        // missing counter label, deactivate it.
        if(counter != null && FriendM.GetBonusNum() > FriendM.GetOverdueBonusNum())
        {
            hint.gameObject.SetActive(true);
            counter.text = (FriendM.GetBonusNum() - FriendM.GetOverdueBonusNum()).ToString();
        }
        else
        {
            hint.gameObject.SetActive(false);
        }
    }
}
