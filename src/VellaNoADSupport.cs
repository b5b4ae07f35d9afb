/*
 * An empty MonoBehaviour component that declares no fields, properties or methods of its own.
 */
using UnityEngine;

public class VellaNoADSupport : MonoBehaviour
{
}
