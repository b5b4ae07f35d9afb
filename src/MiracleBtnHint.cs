/*
 * Lights a button's hint when the user's faith covers the next faith cost of the lowest-levelled
 * god who is not yet at max faith. isShow and firstLogin are static and shared, and a disconnect
 * resets both. Awake checks fully on the first instance after login, and otherwise replays a shown
 * hint. It then registers a trigger on the user's "faith" field that reruns CheckMiracle.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;
public class MiracleBtnHint : MonoBehaviour
{
    public static bool isShow = false;

    public GameObject hint;

    private static bool firstLogin = true;

    static MiracleBtnHint()
    {
        MsgM.eventDisconnect += delegate {
            firstLogin = true;
            isShow = false;
        };
    }

    private void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            if (firstLogin)
            {
                // firstLogin is cleared before the check, so an early return while MiracleUI2 is
                // open does not cause a recheck on later Awakes.
                firstLogin = false;
                CheckMiracle(null, null);
            }
            else if (isShow)
            {
                ShowEffect();
            }
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "faith" }, new Task(CheckMiracle));
        }));
    }

    public void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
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
            hint.SetActive(false);
            EffectHintTool.Get(gameObject).DetachEffect();
        }
    }

    private void CheckMiracle(object para, object[] list)
    {
        // While MiracleUI2 is open, the hint keeps its current state.
        if (MiracleUI2.instance != null)
        {
            return;
        }

        int faithNum = ME.user.QueryAttrib("faith");
        // If every god is at max faith, or Gods is empty, minLvl stays int.MaxValue. GetFaithCost
        // then gets that value, and the hint shows only if the result is above 0.
        int minLvl = int.MaxValue;
        
        List<int> Gods = MiracleM.Gods;
        foreach (int godid in Gods)
        {
            int faithLv = MiracleM.GetFaithLv(godid);

            // Example: faith levels 3, 1 and 5 with max 5 for each. The 5 is skipped, so minLvl
            // ends as 1.
            if (faithLv < MiracleM.GetMaxFaith(godid) && minLvl > faithLv)
            {
                minLvl = faithLv;
            }
        }
        int faithCost = MiracleM.GetFaithCost(minLvl);
        // Unlike LineageBtnHint, a failed check actively hides the hint and removes its effect.
        if (faithCost > 0 && faithNum >= faithCost)
        {
            ShowEffect();
        }
        else
        {
            isShow = false;
            hint.SetActive(false);
            EffectHintTool.Get(gameObject).DetachEffect();
        }
    }
    private void ShowEffect()
    {
        isShow = true;
        hint.SetActive(true);
        if (!EffectM.showEffect)
        {
            return;
        }
        EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_3", gameObject.transform,
          new Vector3(7, 0, -20), new Vector3(85, 95, 1));
    }
}
