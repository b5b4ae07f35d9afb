/*
 * Empty MonoBehaviour with no members, so adding it to an object has no effect.
 */
using UnityEngine;

public class Profiler2 : MonoBehaviour
{
}
