/*
 * Widens this transform on screens wider than 1.5, so ratio 2.0 gives an x scale of 1.333, and
 * resets to unit scale otherwise; it rechecks the ratio each frame but rescales only on change.
 */
using UnityEngine;

public class DialogBgStretch : MonoBehaviour {

    void Start() {
		Scheduler.Call(()=>{
	        lastRatio = ratio = (float)Screen.width / (float)Screen.height;
	        UpdateScale();
		});
    }

    void Update() {
		Scheduler.Call(()=>{
        ratio = (float)Screen.width / (float)Screen.height;
        if(ratio != lastRatio) {
            UpdateScale();
            lastRatio = ratio;
        }
		});
    }

    float lastRatio;
    float ratio = 1.5f;
    void UpdateScale() {
        if(ratio >= 1.5f) {
            transform.localScale = new Vector3(ratio / 1.5f, 1f, 1f);
        } else {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}
