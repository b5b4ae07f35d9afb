using System.Collections;
using UnityEngine;

/// <summary>
/// Note:
///     must attach to a button's children-node,
///  scaling the button itself would make its collider smaller too
/// </summary>
public class ButtonClickEffect : MonoBehaviour
{
    private Vector3 oScale;

    void Awake()
    {
        // Captured once in Awake; every press and release scales relative to this resting size.
        oScale = base.transform.localScale;
    }

    /// <summary>
    /// Resets the scale on re-enable, since a press interrupted by deactivation leaves it shrunk.
    /// </summary>
    void OnEnable()
    {
        //ensure that itSelf will be oScale when it is "SetActive"
        base.transform.localScale = oScale;
    }

    void OnPress(bool press)
    {
        if (!base.enabled)
            return;
        if (press)
        {
            // Stopping first keeps Reduce and Enlarge from fighting over the scale when presses
            // come quickly.
            StopAllCoroutines();
            StartCoroutine(Reduce());
        }
        else
        {
            StopAllCoroutines();
            StartCoroutine(Enlarge());
        }
    }

    IEnumerator Reduce()
    {
        // Shrinks at twice the rest scale per second: 1 to 0.9 takes about 0.05 s.
        while (base.transform.localScale.x > 0.9f * oScale.x)
        {
            yield return 0;
            base.transform.localScale -= oScale * 2f * Time.deltaTime;
        }
        // Snaps exactly to 90% because the last step can overshoot below it.
        base.transform.localScale = oScale * 0.9f;
    }

    IEnumerator Enlarge()
    {
        while (base.transform.localScale.x < oScale.x)
        {
            yield return 0;
            base.transform.localScale += oScale * 2f * Time.deltaTime;
        }
        // Snaps back exactly to rest scale after the last step overshoots.
        base.transform.localScale = oScale;
    }
}
