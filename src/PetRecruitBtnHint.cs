/*
 * Keeps the recruit button visible only while AbyssM is enabled and AbyssM.MaxStep is above 1.
 * While PetRecruitM.newPetNum is above 0, it also shows the "Hint" child and a downloaded effect.
 * Awake registers a hook on "msg_new_recruitable_pet" that reruns the check, finds the hint and
 * wires the click. A click clears isShow, newPetNum and the effect but not the Hint child, which
 * stays until the next check.
 */
using UnityEngine;
using Logic;

public class PetRecruitBtnHint : MonoBehaviour
{
    public static bool isShow = false;
    public GameObject effect;

    private GameObject hint;

    private void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            MsgM.RegisterDoneHook("msg_new_recruitable_pet", gameObject.GetInstanceID().ToString(), delegate(string cmd, Logic.LPC.LPCValue para)
            {
                CheckPetRecruit();
            });
            hint = U3DUtil.FindChild(gameObject, "Hint");
            gameObject.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
            {
                OnClick();
            };
            CheckPetRecruit();
        }));
    }

    private void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            MsgM.RemoveDoneHook("msg_new_recruitable_pet", gameObject.GetInstanceID().ToString());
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
            isShow = false;
            // Zeroing the shared counter makes the next check hide the hint.
            PetRecruitM.newPetNum = 0;
            if (effect != null)
            {
                DestroyObject(effect);
            }
        }
    }

    private void CheckPetRecruit()
    {
        if (AbyssM.Enable && AbyssM.MaxStep > 1)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
        // The hint state is updated even when the button has just been deactivated.
        ShowHint();
    }

    private void ShowHint()
    {
        if (PetRecruitM.newPetNum > 0)
        {
            isShow = true;
            if (EffectM.showEffect)
            {
                ResourceCtr.DownLoad("EffectPrefabs/ef_ui_034", delegate(Object ob)
                {
                    // The download may finish after destruction or after the hint was cleared. The
                    // callback only instantiates when the component exists, isShow is still true
                    // and no effect exists yet.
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
            isShow = false;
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
