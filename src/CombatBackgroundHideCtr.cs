/*
 * Each frame puts this object on the close_up layer while the CloseUpCamera's camera is enabled,
 * otherwise on background, retrying the lookup while the camera is not found.
 */
using UnityEngine;

public class CombatBackgroundHideCtr : MonoBehaviour {

  GameObject closeupCamera;

  void Awake() {
    closeupCamera = GameObject.Find("CloseUpCamera");
  }

  void Update() {
    Scheduler.Call(new Scheduler.SafeCallFunc(delegate () {
      if (closeupCamera == null) {
        closeupCamera = GameObject.Find("CloseUpCamera");
      }
      if (closeupCamera == null) {
        return;
      }
      if (closeupCamera.camera.enabled) {
        gameObject.layer = LayerMask.NameToLayer("close_up");
      } else {
        gameObject.layer = LayerMask.NameToLayer("background");
      }
    }));
  }
}
