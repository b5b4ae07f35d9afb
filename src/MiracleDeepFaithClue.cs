/*
 * Shows the deep-faith bonus panel for one god rank as a child of the main camera, with at most
 * one open at a time. Open downloads the prefab and stores the rank on the new instance. Awake
 * draws zero placeholders and then redraws from MSG_MIRACLE_FAITH_BONUS messages for that rank.
 * Start sends the bonus request and wires the close button, and OnDestroy removes the message
 * hook.
 */
using UnityEngine;
using System.Collections;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class MiracleDeepFaithClue : MonoBehaviour
{
    /// <summary>
    /// Rank shown by this panel; Open assigns it after instantiation, so it is 0 until then.
    /// </summary>
    private int rank = 0;

    public static void Open(int rank)
    {
        //如果有了就不再加载了
        if (Camera.main.GetComponentInChildren<MiracleDeepFaithClue>() != null)
        {
            return;
        }

        // The check is repeated in the callback because the download finishes later, and another
        // Open call may have created the panel in the meantime.
        ResourceCtr.DownLoad("prefabs/miracle/MiracleDeepFaithClue", delegate(Object ob)
        {
            //如果有了就不再加载了
            if (Camera.main.GetComponentInChildren<MiracleDeepFaithClue>() != null)
            {
                return;
            }
            GameObject ui = GameObjectLoader.Instantiate(ob as GameObject, Camera.main.transform);
            // Unity runs Awake inside Instantiate, before this assignment; Start runs later and
            // sends the request with the assigned rank.
            ui.GetComponent<MiracleDeepFaithClue>().rank = rank;
        });
    }

    void Awake()
    {
        Scheduler.Call(delegate
        {
            Redraw(null);

            MsgM.RegisterDoneHook("MSG_MIRACLE_FAITH_BONUS", "MiracleDeepFaithClue.cs", delegate(string cmd, LPCValue para)
            {
                // Messages for other ranks are dropped so that only this panel's rank redraws it.
                if (para.AsMapping["rank"].AsInt != rank)
                {
                    return;
                }

                Redraw(para);
            });
        });
    }

    void OnDestroy()
    {
        MsgM.RemoveDoneHook("MSG_MIRACLE_FAITH_BONUS", "MiracleDeepFaithClue.cs");
    }

    // Use this for initialization
    void Start()
    {
        Scheduler.Call(delegate
        {
            CmdMiracleFaithBonus.Go(rank);
            U3DUtil.FindChild(gameObject, "close").GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
            {
                Coroutine.DispatchService(_Close(), gameObject);
            };
        });
    }

    void Redraw(LPCValue para)
    {
        int curr = MiracleM.GetCurrFaith(rank);
        int lv = MiracleM.GetFaithLv(rank);
        StyledText bonus = U3DUtil.FindChild(gameObject, "bonus").GetComponent<StyledText>();
        StyledText cost = U3DUtil.FindChild(gameObject, "cost").GetComponent<StyledText>();
        StyledText countText = U3DUtil.FindChild(gameObject, "count").GetComponent<StyledText>();
        countText.refreshText("#3" + string.Format(L.MiracleDeepFaithClue_1, MiracleM.GetCurrFaithCount(rank), MiracleM.GetMaxCurrFaithCount(rank)));

        if (para == null)
        {
            //获得信仰度
            bonus.refreshText("#3" + string.Format(L.MiracleDeepFaithClue_2, lv, 0));
            //消耗信仰度
            cost.refreshText("#3" + string.Format(L.MiracleDeepFaithClue_3, 0));
        }
        else
        {
            //获得信仰度
            int total = para.AsMapping["total_faith"].AsInt;
            // Integer percent of current faith against the reply's total: curr 30 and total 120
            // give 30*100/120 = 25. A zero total shows 0 instead of dividing by zero.
            bonus.refreshText("#3" + string.Format(L.MiracleDeepFaithClue_4, lv, total == 0 ? 0 : curr*100/total));
            //消耗信仰度
            cost.refreshText("#3" + string.Format(L.MiracleDeepFaithClue_5, para.AsMapping["faith"].AsInt));
        }
    }

    IEnumerator _Close()
    {
        //获取按钮动画
        Reduce closeBt = U3DUtil.FindChild(gameObject, "close").GetComponent<Reduce>();
        //播放按钮动画
        closeBt.Play();
        // Polls once per frame and destroys the panel only after the button animation ends, which
        // runs OnDestroy and drops the hook.
        while (closeBt.isEnd == false)
        {
            yield return null;
        }
        GameObject.DestroyImmediate(gameObject);
    }
}
