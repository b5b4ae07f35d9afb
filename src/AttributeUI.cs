using UnityEngine;
using Logic;

/// <summary>
/// The attribute screen of the character picked in PlayerSelector: its AttributeItem and
/// AttributeSkillItem entries show their text in infoPanel; the upgrade button is shown while a
/// skill entry is selected.
/// </summary>
public class AttributeUI : MonoBehaviour
{
    public static AttributeUI singleton;

    public ScrollInfoPanel infoPanel;
    public Texture returnTex;
    public GameObject upgradeBtn;
    public string selectedRid = string.Empty;

    void Awake()
    {
        singleton = this;
        if (infoPanel == null)
        {
            GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            infoPanel = GameObjectLoader.InstantiateLayer(infoPanelPrefab, transform.FindChild("Panel") != null ? transform.FindChild("Panel") : transform).GetComponent<ScrollInfoPanel>();
        }
        infoPanel.AddButton(returnTex, delegate(int index)
        {
            FullScreenUICtr.Close();
        });
        if (PlayerSelector.singleton != null)
        {
            selectedRid = PlayerSelector.singleton.selectedRid;
            PlayerSelector.singleton.playerSelected += PlayerSelected;
        }
        ShowUpgradeBtn();
    }

    void OnDestroy()
    {
        if (PlayerSelector.singleton != null)
        {
            PlayerSelector.singleton.playerSelected -= PlayerSelected;
        }
        if (singleton == this)
        {
            singleton = null;
        }
    }

    void PlayerSelected(string rid)
    {
        selectedRid = rid;
        infoPanel.UpdateText(string.Empty);
    }

    public void ShowUpgradeBtn()
    {
        if (upgradeBtn != null)
        {
            upgradeBtn.SetActive(AttributeSkillItem.selectedItem != null);
        }
    }

    /// <summary>
    /// The attribute's value for the selected character, with its bonus.
    /// </summary>
    public void ShowAttributeInfo(string attributeName)
    {
        Property ob = Rid.FindObjectByRid(selectedRid);
        if (ob == null)
        {
            infoPanel.UpdateText(string.Empty);
            return;
        }
        infoPanel.UpdateText(string.Format("{0}: {1}", attributeName, AttribM.GetAttribValue(ob, attributeName)));
    }
}
