using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// Cost of the next moor (wilderness) search, shown on the search button: CALC_MOOR_EXPLORE_COST
/// of the next search count gives the gem cost and its tag. The (para, list) form lets both be
/// used as field triggers.
/// </summary>
public class WorldMoorSearchCost : MonoBehaviour
{
    public UILabel costLabel;
    public UILabel tagLabel;

    LPCValue NextCost()
    {
        int times = ME.user.dbase.Query("moor_times", 0) + 1;
        return ScriptM.Formula<LPCValue>("CALC_MOOR_EXPLORE_COST", times);
    }

    /// <summary>
    /// Whether the user has the gems for the next search.
    /// </summary>
    public bool CheckCost(object para, object[] list)
    {
        LPCValue cost = NextCost();
        if (cost == null)
        {
            return true;
        }
        return ME.user.QueryGem() >= cost.AsMapping["cost"].AsInt;
    }

    public void UpdateCost(object para, object[] list)
    {
        LPCValue cost = NextCost();
        if (costLabel != null)
        {
            costLabel.text = cost == null ? string.Empty : cost.AsMapping["cost"].AsInt.ToString();
        }
        if (tagLabel != null)
        {
            tagLabel.text = cost == null ? string.Empty : cost.AsMapping["tag"].AsString;
        }
    }
}
