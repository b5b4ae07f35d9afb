/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;
using Logic.LPC;

public class ActionPool : MonoBehaviour
{
}
