using UnityEngine;
using Logic.LPC;

/// <summary>
/// Attribute view of a ranked player (prefabs/Rank/RankAttribute), opened by RankUI with the
/// server's reply: its "target_info" mapping holds the player's rid, attributes and totems. The
/// equipment and attribute entries show their text in infoPanel.
/// </summary>
public class RankAttributeUI : MonoBehaviour
{
    public static RankAttributeUI singleton;

    public ScrollInfoPanel infoPanel;
    public Texture returnTex;
    public string playerRoleRid = string.Empty;

    private LPCValue targetInfo;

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
        LPCValue value = targetInfo == null ? null : targetInfo.AsMapping[attributeName];
        infoPanel.UpdateText(value == null ? string.Empty : string.Format("{0}: {1}", attributeName, value.IsInt ? value.AsInt.ToString() : value.AsString));
    }
}
