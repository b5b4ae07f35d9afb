/*
 * Badge on an activity's menu entry, which either shows a count or is hidden, plus an optional
 * highlight effect.
 */
using UnityEngine;

public class ActivityMenuHint : MonoBehaviour
{
    // Numbers for ShowHint: 0 hides the badge.
    public static class HintType
    {
        public const int NONE = 0;
        public const int ADVANCE_CONDITON = 1;
    }

    public GameObject hint;
    public UILabel hintNum;

    public void ShowHint(int num)
    {
        if (num == 0)
        {
            this.hint.SetActive(false);
        }
        else
        {
            this.hint.SetActive(true);
            this.hintNum.text = num.ToString();
        }
    }

    public void ShowEffect(bool isActive)
    {
        // The effect is attached under the hint's parent with a flattened scale; passing false
        // detaches it.
        if (isActive)
            EffectHintTool.Get(this.hint).AttachEffectAsScale("EffectPrefabs/ef_ui_008_2", this.hint.transform.parent, new Vector3(1.1f, 0.8f, 0.0f));
        else
            EffectHintTool.Get(this.hint).DetachEffect();
    }
}
