/*
 * Marker that holds the prefab path which InstanceEffectEditor.Save writes into each effect
 * string.
 */
using UnityEngine;

[ExecuteInEditMode]
public class InstanceEffectPath : MonoBehaviour 
{
    [SerializeField]
    public string path = string.Empty;
}
