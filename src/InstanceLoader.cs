/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

using Logic;

public class InstanceLoader : MonoBehaviour
{

}
