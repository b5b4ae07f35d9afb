/*
 * Sizes one half of a two-part background on its first Update, then disables itself. The sign of
 * the x scale tells the halves apart. An unflipped half sits at local x 0 and shifts its parent
 * left by half its scaled width. A flipped half is placed 512 units, times mul, along x.
 */
using UnityEngine;
using Logic;

[ExecuteInEditMode]
public class InstanceBackgroundSizeCtr2 : MonoBehaviour 
{

	void Update() 
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(()=>{
            float width = Screen.width;
            float height = Screen.height;
            if (width / height <= 4f / 3f)
            {
                if (transform.localScale.x > 0)
                {
                    transform.localPosition = new Vector3(0f, 0f, transform.localPosition.z);
                    // 1024 / 2 is integer division, giving exactly 512.
                    transform.localScale = new Vector3(1024 / 2, 768, transform.localScale.z);
                    transform.parent.localPosition = new Vector3(-transform.localScale.x / 2f, 0, 0);
                }
                else
                {
                    transform.localPosition = new Vector3(512, 0, transform.localPosition.z);
                    transform.localScale = new Vector3(-1024 / 2, 768, transform.localScale.z);
                }
                return;
            }
            // Example: at 1920x1080, mul is 1.333. The half becomes about 682.7 x 1024; the
            // unflipped half moves its parent to -341.3 times the parent's x scale, and the
            // flipped half sits at x 682.7.
            float mul = width * 768 / height / 1024;
            if (transform.localScale.x > 0)
            {
                transform.localScale = new Vector3(512 * mul, 768 * mul, transform.localScale.z);
                transform.localPosition = new Vector3(0f, 0f, transform.localPosition.z);
                transform.parent.localPosition = new Vector3(-transform.localScale.x * transform.parent.localScale.x / 2f, 0, 0);
            }
            else
            {
                transform.localScale = new Vector3(-512 * mul, 768 * mul, transform.localScale.z);
                transform.localPosition = new Vector3(512 * mul, 0, transform.localPosition.z);
            }
        }
        ));

        enabled = false;
	}
}
