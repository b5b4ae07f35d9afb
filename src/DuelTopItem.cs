/*
 * One ranking row. Awake finds five child labels by name, replacing any inspector-assigned ones.
 * SetData clears the labels for null, or fills them from a mapping and colours the name when the
 * row's rid matches the player's own.
 */
using UnityEngine;
using Logic;

public class DuelTopItem : MonoBehaviour
{
    public UILabel rankLabel;
    public UILabel LevelLabel;
    public UILabel nameLabel;
    public UILabel result;
    public UILabel stepLabel;

    void Awake()
    {
        rankLabel = U3DUtil.FindChild(gameObject, "Rank").GetComponent<UILabel>();
        LevelLabel = U3DUtil.FindChild(gameObject, "Level").GetComponent<UILabel>();
        nameLabel = U3DUtil.FindChild(gameObject, "Name").GetComponent<UILabel>();
        result = U3DUtil.FindChild(gameObject, "Result").GetComponent<UILabel>();
        stepLabel = U3DUtil.FindChild(gameObject, "Step").GetComponent<UILabel>();
    }

    public void SetData(Logic.LPC.LPCValue v, int rank)
    {
        if (v == null)
        {
            rankLabel.text = string.Empty;
            nameLabel.text = string.Empty;
            LevelLabel.text = string.Empty;
            result.text = string.Empty;
            stepLabel.text = string.Empty;
            return;
        }
        string color = string.Empty;
        if (v.AsMapping.ContainsKey("rid") && v.AsMapping["rid"].AsString == ME.GetRid())
        {
            color = "[ffc75a]";
        }
        rankLabel.text = rank.ToString();
        nameLabel.text = color + v.AsMapping["name"].AsString;
        LevelLabel.text = string.Format(L.DuelTop_3, v.AsMapping["level"].AsInt);
        // Format arguments are a colour tag, the win count, another colour tag, and the lose
        // count.
        result.text = string.Format(L.DuelTop_4, "[b6ff83]", v.AsMapping["win"].AsInt,"[ffc75a]", v.AsMapping["lose"].AsInt);
        // The stored step is shown plus one.
        stepLabel.text = string.Format(L.DuelTop_5, v.AsMapping["step"].AsInt + 1);
    }
}
