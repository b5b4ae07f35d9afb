/*
 * Sets the width of the child "progress" to a fraction of the child "progressBg" width minus 10.
 * It can also show the value in a label.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public UILabel clue;
    private void Awake()
    {

    }
    public void SetProgress(float progress, float max)
    {
        GameObject ob = U3DUtil.FindChild(gameObject, "progress");
        // A max of zero or less is shown as a full bar, and progress above max is capped. For
        // example, a background width of 210 with progress 30 and max 60 gives a width of 200 ×
        // 0.5 = 100.
        if (max <= 0) { max = 100; progress = 100; }
        if (progress > max)
            progress = max;

        float originalWidth = U3DUtil.FindChild(gameObject, "progressBg").transform.localScale.x - 10;
        ob.transform.localScale = new Vector3(originalWidth * progress / max, ob.transform.localScale.y, ob.transform.localScale.z);


        if (clue != null)
        {
            // The label compares the raw progress with 100, whatever max is, and is blanked only
            // at exactly 100.
            if (progress == 100)
            {
                clue.text = string.Empty;
            }
            else
            {
                clue.text = string.Format("{0}", progress);
            }

            clue.MarkAsChanged();
        }
    }
}
