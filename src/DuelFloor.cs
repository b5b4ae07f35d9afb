/*
 * Shows the block of five floors containing the current duel step, highlights the current floor,
 * and refreshes on each msg_duel_info reply. Awake chooses the header text once, by whether the
 * step is above 10, and loads a fixed tower texture.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class DuelFloor : MonoBehaviour
{
    public UILabel label;
    public UITexture tower;
    public List<GameObject> floors;

    void Awake()
    {
        if (DuelM.GetDeulStep() > 10)
        {
            label.text = "[ffc75a]" + L.DuelFloor_1;
        }
        else
        {
            label.text = "[ffc75a]" + L.DuelFloor_2;
        }

        UpdateFloor();

        MsgM.RegisterDoneHook(
            "msg_duel_info",
            this.gameObject.GetInstanceID().ToString(),
            delegate(string cmd, Logic.LPC.LPCValue para) {
                UpdateFloor();
            }
        );

        ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_31022", delegate(Object ob){
            if(tower != null)
	            tower.mainTexture = ob as Texture;
        });
    }

    void OnDestroy()
    {
        MsgM.RemoveDoneHook("msg_duel_info", this.gameObject.GetInstanceID().ToString());
    }

    public void UpdateFloor()
    {
        int step = DuelM.GetDeulStep(); 
        // Start of the group of five, using integer division. Step 7 gives (6/5)*5+1 = 6, so
        // floors 6 to 10 are shown. Step 5 gives (4/5)*5+1 = 1.
        int first = ((step - 1) / 5) * 5 + 1;
        // Entry i is labelled first + i, for however many entries floors holds.
        for (int i = 0; i < floors.Count; ++i)
        {
            GameObject floor = floors[i];
            floor.GetComponentInChildren<UILabel>().text = string.Format(L.DuelFloor_3, first + i);
            // Only the floor equal to the step gets the coloured label and a visible Hint child;
            // every other floor has its Hint hidden.
            if (first + i == step)
            {
                floor.GetComponentInChildren<UILabel>().text = string.Format("[ffc75a]" + L.DuelFloor_3, first + i);
                U3DUtil.FindChild(floor, "Hint").SetActive(true);
            }
            else
            {
                floor.GetComponentInChildren<UILabel>().text = string.Format(L.DuelFloor_3, first + i);
                U3DUtil.FindChild(floor, "Hint").SetActive(false);
            }
        }
    }
}
