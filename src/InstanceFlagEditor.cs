/*
 * Empty component that also runs in edit mode and adds no behaviour of its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class InstanceFlagEditor : MonoBehaviour 
{

}
