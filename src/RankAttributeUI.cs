using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// Attribute view of a ranked player (prefabs/Rank/RankAttribute), opened by RankUI with the
/// server's reply: its "target_info" mapping holds the player's rid, attributes, equipment ("equips"),
/// totems and team ("formation": the player and each pet with its own attributes and equipment).
/// The team member picked in playerSelector shows its attribute entries and its equipment in
/// equipContainer; the equipment and attribute entries show their text in infoPanel.
/// </summary>
public class RankAttributeUI : MonoBehaviour
{
    public static RankAttributeUI singleton;

    public ScrollInfoPanel infoPanel;
    public Texture returnTex;
    public RankPlayerSelector playerSelector;
    public RankBaggageEquipContainer equipContainer;
    public string playerRoleRid = string.Empty;

    private LPCValue targetInfo;
    private Property selectedOb;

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
    }

    void OnDestroy()
    {
        if (singleton == this)
        {
            singleton = null;
        }
    }

    public void Init(LPCValue data)
    {
        targetInfo = data.AsMapping["target_info"];
        playerRoleRid = targetInfo.AsMapping["rid"].AsString;
        playerSelector.playerSelected += PlayerSelected;
        playerSelector.InitPlayer(playerRoleRid, targetInfo.AsMapping["formation"]);
    }

    /// <summary>
    /// The ranked player is target_info itself, a pet its formation entry.
    /// </summary>
    void PlayerSelected(string rid)
    {
        bool isPlayer = rid == playerRoleRid;
        LPCValue info = targetInfo;
        foreach (LPCValue member in targetInfo.AsMapping["formation"].AsArray.Values)
        {
            if (!isPlayer && member.IsMapping && member.AsMapping["rid"] != null && member.AsMapping["rid"].AsString == rid)
            {
                info = member;
            }
        }
        selectedOb = isPlayer ? (Property)new User(PropertyM.ConvertDbase(info.AsMapping)) : new Monster(PropertyM.ConvertDbase(info.AsMapping));
        equipContainer.Init(selectedOb, isPlayer);
        foreach (AttributeItem item in GetComponentsInChildren<AttributeItem>())
        {
            item.ShowAtt(selectedOb);
        }
    }

    /// <summary>
    /// The ranked player's totems (target_info "totem"), null when it sent none.
    /// </summary>
    public LPCValue GetPlayerTotemData()
    {
        return targetInfo == null ? null : targetInfo.AsMapping["totem"];
    }

    public void ShowAttributeInfo(string attributeName)
    {
        LPCValue value = selectedOb == null ? null : selectedOb.Query(attributeName);
        infoPanel.UpdateText(value == null ? string.Empty : string.Format("{0}: {1}", attributeName, value.IsInt ? value.AsInt.ToString() : value.AsString));
    }
}
