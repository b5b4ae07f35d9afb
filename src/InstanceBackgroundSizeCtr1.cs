/*
 * On its first Update, scales this background to cover the screen at 1.1 times 1024x768 units,
 * then disables itself.
 */
using UnityEngine;
using Logic;

[ExecuteInEditMode]
public class InstanceBackgroundSizeCtr1 : MonoBehaviour
{
	void Update()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            float width = Screen.width;
            float height = Screen.height;
            if (width / height <= 4f / 3f)
            {
                transform.localScale = new Vector3(1024 * 1.1f, 768 * 1.1f, transform.localScale.z);
                return;
            }
            // mul widens the base size for screens wider than 4:3. Example: 1920x1080 gives mul
            // 1.333 and a scale of about 1502 x 1126; screens at 4:3 or narrower keep 1126.4 x
            // 844.8.
            float mul = width * 768 / height / 1024;
            transform.localScale = new Vector3(1024 * mul * 1.1f, 768 * mul * 1.1f, transform.localScale.z);
        }
        ));

        enabled = false;
	}

}
