/*
 * Shows one talent group's talents in a fixed set of icon slots, along with the group's completion
 * percentage. SetTalentType binds the slots to the group's rows and hides any unused slots.
 * UpdateTalents refreshes the bound slots after a change. Both release TalentUI's upgrade lock
 * once the group reaches 100%.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TalentDetail : MonoBehaviour {

    public UILabel complete;

    public List<TalentIcon> talents;

    private int groupID;


    public void SetTalentType(int id) {
        this.groupID = id;
        List<IRow> talents = Logic.TalentM.GetTalentByGroupID(id);
        // Slots past the row count receive null, which hides them, and rows past the slot count
        // are not shown. For example, 5 rows in 8 slots hides three slots.
        for (int i = 0; i < this.talents.Count; i++)
        {
            if(i < talents.Count)
                this.talents[i].SetData(talents[i]);
            else
                this.talents[i].SetData(null);
        }

        int percent = Logic.TalentM.GetTalentTypeComplete(id);
        complete.text = percent + "%";


        // A finished group releases the upgrade lock, provided the talent screen exists.
        if (percent == 100 && TalentUI.singleton != null) {
            TalentUI.singleton.isUpgrading = false; 
        }
    }

    //更新等级刷新
    public void UpdateTalents() {
        foreach (TalentIcon ti in talents) {
            ti.UpdateData();
        }
        int percent = Logic.TalentM.GetTalentTypeComplete(groupID);
        complete.text = Logic.TalentM.GetTalentTypeComplete(groupID) + "%";

        if (percent == 100 && TalentUI.singleton != null) {
            TalentUI.singleton.isUpgrading = false;
        }
    }
}
