/*
 * An empty MonoBehaviour component that declares no fields, properties or methods of its own.
 */
using Logic;
using UnityEngine;

public class IAP : MonoBehaviour
{
}
