/*
 * Shows up to four duel opponents from DuelM.GetDuelTarget in a grid and refills it on each
 * msg_duel_info reply. Item objects are created from itemPrefab on the first call that has targets
 * and are reused after that. Slots beyond the target count receive null and hide themselves.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class DuelFighter : MonoBehaviour
{
    /// <summary>
    /// Fixed slot count; targets past the fourth are not shown.
    /// </summary>
    const int MAX_FIGHTER_NUM = 4;

    public GameObject itemPrefab;
    public UIGrid grid;
    public List<GameObject> items = new List<GameObject>();

    public UILabel title;

    void Awake()
    {
        SetFighters();

        MsgM.RegisterDoneHook(
            "msg_duel_info",
            this.gameObject.GetInstanceID().ToString(),
            delegate(string cmd, Logic.LPC.LPCValue para) {
                SetFighters();
            }
        );
    }

    void OnDestroy()
    {
        MsgM.RemoveDoneHook("msg_duel_info", this.gameObject.GetInstanceID().ToString());
    }

    public void SetFighters()
    {
        Logic.LPC.LPCValue info = DuelM.GetDuelTarget();
        // With no targets only the title changes. Existing items keep whatever they last showed.
        if (info == null || !info.IsArray || info.AsArray.Count == 0)
        {
            title.text = "[ffc75a]" + (L.DuelFightUI_7);
            return;
        }

        title.text = "[ffc75a]" + (L.DuelFightUI_8);

        for (int i = 0; i < MAX_FIGHTER_NUM; ++i)
        {
            Logic.LPC.LPCValue fighter = null ;
            if (info.AsArray.Count > i)
            {
                fighter = info.AsArray[i];
            }

            DuelFighterItem ds = null;
            // Example: the first call with 2 targets creates four items, and slots 2 and 3 get
            // null.
            if (i < items.Count)
            {
                ds = items[i].GetComponent<DuelFighterItem>();
            }
            else
            {
                GameObject itemObject = GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform);
                itemObject.SetActive(true);
                ds = itemObject.AddComponent<DuelFighterItem>();
                items.Add(itemObject);
            }
            ds.SetFighter(fighter);
        }

        // Lays the grid out again after slots were shown or hidden.
        grid.Reposition();
    }
}
