using UnityEngine;
using Logic;
using LPC;

/// <summary>
/// Empty component whose name differs from the file name.
/// </summary>
public class RecrutiedHeroSlot : MonoBehaviour
{
}
