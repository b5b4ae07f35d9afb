/*
 * Waits until InstanceFollowCtr exists, then appends this object's camera to that controller's
 * camera array.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InstanceModelCamera : MonoBehaviour { 
    private IEnumerator Start() {
        while (InstanceFollowCtr.instance == null) { yield return null; }
        List<Camera> list = new List<Camera>(InstanceFollowCtr.instance.cameras);
        list.Add(camera);
        InstanceFollowCtr.instance.cameras = list.ToArray();
    }
}
