/*
 * Scales this transform to the screen aspect ratio, recomputing only when width over height
 * changes; at 1.5 the scale stays unit.
 */
using UnityEngine;

public class BgStretch : MonoBehaviour {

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
    public float yOffset = 640;
    float ratio = 1.5f;
    void UpdateScale() {
        if(ratio >= 1.5f) {
            transform.localScale = new Vector3(ratio / 1.5f, 1f, 1f);
        } else {
            // At 4:3 with yOffset 640: 960 / 1.333 = 720, minus 0, over 640 gives a y scale of
            // 1.125.
            transform.localScale = new Vector3(1f, (960.0f / ratio - (640 - yOffset)) / yOffset, 1f);
        }
    }
}
