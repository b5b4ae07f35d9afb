using UnityEngine;

using Logic;
using ResourceLib;

/// <summary>
/// Holds no members; only its presence as a component counts.
/// </summary>
public class InstanceLoader : MonoBehaviour
{

}
