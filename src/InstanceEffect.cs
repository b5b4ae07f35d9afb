/*
 * Declares an empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;

using Logic;


public class InstanceEffect : MonoBehaviour {
}
