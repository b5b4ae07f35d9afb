using UnityEngine;

using Qarth;
using Logic;


/// <summary>
/// No members; attaching this component adds no behaviour.
/// </summary>
public class InstanceEffect : MonoBehaviour {
}
