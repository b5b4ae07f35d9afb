/*
 * Sets a static flag and shows the hint object when AbyssM is enabled with MaxStep at most 60; for
 * example, 60 shows it and 61 hides it.
 */
using UnityEngine;

public class InstanceAssbyHint : MonoBehaviour
{
    public GameObject hint;

    void Awake()
    {
        Scheduler.Call
        (
                delegate()
                {
                    CheckHint();
                }
        );
    }
    public static bool isShow = false;

    public void CheckHint()
    {
        if (isConditionOk())
        {
            isShow = true;
            hint.SetActive(true);
        }
        else
        {
            isShow = false;
            hint.SetActive(false);
        }
    }

    public bool isConditionOk()
    {
        if(Logic.AbyssM.Enable && Logic.AbyssM.MaxStep <= 60)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Hides the hint without changing the static isShow flag.
    /// </summary>
    public void ForceUnactive()
    {
        hint.SetActive(false);
    }
}
