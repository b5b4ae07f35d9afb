/*
 * Sets a progress bar's label and horizontal fill from a current and a total value.
 */
using UnityEngine;

public class MiracleGodProgress : MonoBehaviour
{
    public UILabel label;
    public UISprite progress;

    public void SetProgress(int curr, int total)
    {
        label.text = string.Format("{0}/{1}", curr, total);
        if (total <= 0)
        {
            // A zero or negative total shows a full bar and hides the label.
            progress.transform.localScale = new Vector3(270, progress.transform.localScale.y, progress.transform.localScale.z);
            label.gameObject.SetActive(false);
        }
        else
        {
            label.gameObject.SetActive(true);
            // Full width is 270; curr 3 of total 12 gives 270*3/12 = 67.5. Nothing is clamped, so
            // curr above total stretches the bar past 270.
            progress.transform.localScale = new Vector3(270f * curr / total, progress.transform.localScale.y, progress.transform.localScale.z);
        }
    }
}
