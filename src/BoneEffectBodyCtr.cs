/*
 * Destroys its object once 5000 ms have passed after Awake and all child objects are gone,
 * checking the child count each frame.
 */
using UnityEngine;
using System.Collections;
using Logic;

public class BoneEffectBodyCtr : MonoBehaviour {

  void Awake() {
    Coroutine.DispatchService(_Play(), gameObject);
  }

  IEnumerator _Play() {
    yield return new WaitForMSeconds(5000.0f);
    while (transform.childCount > 0) {
      yield return null;
    }
    DestroyImmediate(this.gameObject);
  }
}
