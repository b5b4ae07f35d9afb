using UnityEngine;
using Logic;

/// <summary>
/// Badge of the world map's activity tab: refreshed whenever another tab is opened, and lit while
/// the weekend activity scene runs.
/// </summary>
public class ActivitySceneHint : MonoBehaviour
{
    public GameObject hint;

    public void SetActivityBtnHint()
    {
        if (hint == null)
        {
            hint = U3DUtil.FindChild(this.gameObject, "Hint");
        }
        if (hint != null)
        {
            hint.SetActive(ActivitySceneM.ActivitySceneEnable);
        }
    }
}
