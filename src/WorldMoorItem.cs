using UnityEngine;

/// <summary>
/// A moor (wilderness) site on the world map; instanceName names its instance, which
/// MoorItemCombatHint looks up in HintM.hintsOnMoor.
/// </summary>
public class WorldMoorItem : MonoBehaviour
{
    public string instanceName;
}
