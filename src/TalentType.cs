/*
 * One talent-group tab. It shows the group's name, icon and completion bar. The first click
 * selects the tab as the static selectedType and has TalentUI load the group. Clicking the
 * already-selected tab instead shows the group description and clears any talent selection.
 */
using UnityEngine;
using System;

public class TalentType : MonoBehaviour {

    public UITexture icon;
    public UILabel progress;
    public UILabel talentName;
    public UISprite progressBar;

    public GameObject selectedOb;

    public int groupID;


    public static TalentType selectedType;

    //初始化
    public void SetData(IRow row) {

        groupID = row.Query<int>("id");
        string name = row.Query<string>("name");
        name += L.TalentType_1;
        talentName.text = name;
        ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + row.Query<int>("icon").ToString(), 
            delegate(UnityEngine.Object ob) {
                // The label check skips a late icon download once the tab has been rebound to a
                // different group name.
                if (icon != null && name == talentName.text) {
                    icon.mainTexture = ob as Texture;
                }
            }, ResourceCtr.PRIORITY.NORMAL);

        UpdateData();
    }

    //更新进度
    public void UpdateData() {
        int percent = Logic.TalentM.GetTalentTypeComplete(groupID);
        Vector3 tempScale = progressBar.transform.localScale;
        // The bar's x scale shrinks as progress grows: 202 at 0% and 0 at 100%. For example, 25%
        // gives 75*202/100 = 151.5.
        progressBar.transform.localScale = new Vector3((float)(100 - percent) * 202 / 100, tempScale.y, tempScale.z);
        progress.text = percent + "%";
    }

    void OnClick() {
        
        if (selectedType == this) {
            TalentUI.singleton.infoPanel.UpdateText(Logic.TalentM.GetTalentTypeDesc(groupID));
            if (TalentIcon.selectedIcon != null) {
                TalentIcon.selectedIcon.SetSelected(false);
                TalentIcon.selectedIcon = null;
            }
            return;
        }
        // Only one tab is highlighted, because the previous tab is turned off before this one is
        // turned on.
        if (selectedType != null)
            selectedType.SetSelected(false);

        selectedType = this;
        SetSelected(true);

        TalentUI.singleton.TalentTypeSelected(groupID);
    }

    public void SetSelected(bool selected) {
        selectedOb.SetActive(selected);
    }
}
