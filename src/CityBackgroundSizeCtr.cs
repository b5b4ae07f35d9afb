/*
 * Each frame, in edit mode as well, sizes the city background from a fixed 1024x768 base so that
 * screens wider than 4:3 are filled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CityBackgroundSizeCtr : MonoBehaviour
{
    void Update() {
		Scheduler.Call(delegate(){
		Vector3 FixedSize = new Vector3(1024, 768, 1f);
		float width = Screen.width;
		float height = Screen.height;
		if (width/height <= 1.3333334f)
		{
            transform.localScale = FixedSize;
			return;
		}
		
		// The scale is the width ratio against a 4:3 frame of the same height; at 1920x1080 that
		// is 1920/1440, about 1.333, applied to all axes.
		transform.localScale = FixedSize * (width / (height / 768 * 1024));

		});
    }
}
