/*
 * Declares an empty MonoBehaviour component with no members of its own.
 */
using UnityEngine;
using Logic;

public class ScreenSizeCtr : MonoBehaviour
{
}
