/*
 * Holds eight default Vector3 offsets, editable in the Inspector; center returns the first entry,
 * zero by default.
 */
using UnityEngine;

public class BloodPosConfig : MonoBehaviour {

  public Vector3[] offsets = new Vector3[] {
    new Vector3(0, 0, 0),
    new Vector3(8, 20, 0),
    new Vector3(-8, -20, 0),
    new Vector3(15, 40, 0),
    new Vector3(-15, -40, 0),
    new Vector3(-22, -60, 0),
    new Vector3(-30, -80, 0),
    new Vector3(-38, -100, 0)
  };

  public Vector3 center {
    get {
      return offsets[0];
    }
  }
}
