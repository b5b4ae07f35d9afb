/*
 * Shows the value of one named attribute for the selected object and takes part in a
 * single-selection group with AttributeSkillItem through their static selectedItem fields. Start,
 * deferred by Scheduler.Call, takes PlayerSelector's selectedRid when no rid is set yet. It then
 * shows the value if AttributeUI is open and subscribes to playerSelected; OnDestroy unsubscribes.
 */
using Logic;
using UnityEngine;

public class AttributeItem : MonoBehaviour
{
    public string attributeName;
    public GameObject selectedOb;
    public UILabel text;

    /// <summary>
    /// Empty until Start or a selection event sets it; PlayerSelected compares against it to skip
    /// repeated selection of the same rid.
    /// </summary>
    private string rid = string.Empty;
    /// <summary>
    /// Shared by all instances: the one attribute item currently highlighted.
    /// </summary>
    public static AttributeItem selectedItem;

    void Start()
    {
        Scheduler.Call(() => {
            if (rid == string.Empty) rid = PlayerSelector.singleton.selectedRid;
            if (AttributeUI.singleton != null) ShowAtt();
            PlayerSelector.singleton.playerSelected += PlayerSelected;
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() => {
            PlayerSelector.singleton.playerSelected -= PlayerSelected;
        });
    }

    void PlayerSelected(string rid)
    {
        if (this.rid == rid) return;

        this.rid = rid;
        ShowAtt();
    }

    /// <summary>
    /// Clears any selected skill item first, so only one item of either kind stays highlighted. The
    /// attribute info goes to AttributeUI, or to RankAttributeUI when only that one exists.
    /// </summary>
    void OnClick()
    {
        if (AttributeSkillItem.selectedItem != null)
        {
            AttributeSkillItem.selectedItem.SetSelected(false);
            AttributeSkillItem.selectedItem = null;
        }
        if (AttributeUI.singleton != null)
        {
            AttributeUI.singleton.ShowUpgradeBtn();
        }
        if (selectedItem != null)
        {
            selectedItem.SetClicked(false);
        }
        selectedItem = this;
        selectedItem.SetClicked(true);

        if (AttributeUI.singleton != null)
            AttributeUI.singleton.ShowAttributeInfo(attributeName);
        else if (RankAttributeUI.singleton != null)
            RankAttributeUI.singleton.ShowAttributeInfo(attributeName);
    }

    public void SetClicked(bool selected)
    {
        selectedOb.SetActive(selected);
    }

    /// <summary>
    /// Leaves the text unchanged when no object has this rid.
    /// </summary>
    public void ShowAtt()
    {
        var ob = Rid.FindObjectByRid(rid);
        if (ob != null)
        {
            var attValue = AttribM.GetAttribValue(ob, attributeName);
            text.text = attValue.ToString();
        }
    }

    /// <summary>
    /// Reads from a given Property through GetAttribValue_1 instead of looking up the rid.
    /// </summary>
    public void ShowAtt(Property ob)
    {    
        var attValue = AttribM.GetAttribValue_1(ob, attributeName);
        text.text = attValue.ToString();
    }
}
