/*
 * Declares an empty MonoBehaviour component with no fields or behaviour.
 */
using UnityEngine;
using Logic;

public class RecrutiedHeroSlot : MonoBehaviour
{
}
