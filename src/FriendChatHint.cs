/*
 * Makes every UIWidget under the object blink: StartHint shows the object and, after blinkTime
 * seconds, switches their alpha between 1 and 0.3 every blinkTime seconds; StopHint cancels the
 * blinking, restores full alpha and hides the object.
 */
using UnityEngine;

/// <summary>
/// The new-chat mark on a friend's entry (FriendItem): StartHint shows it blinking, StopHint
/// hides it.
/// </summary>
public class FriendChatHint : MonoBehaviour
{
    public float blinkTime = 0.5f;

    private UIWidget[] widgets;
    private bool bright = true;

    public void StartHint()
    {
        gameObject.SetActive(true);
        widgets = GetComponentsInChildren<UIWidget>(true);
        // Cancelling first keeps a repeated StartHint from running two blink loops at once.
        CancelInvoke("Blink");
        InvokeRepeating("Blink", blinkTime, blinkTime);
    }

    public void StopHint()
    {
        CancelInvoke("Blink");
        SetAlpha(1f);
        gameObject.SetActive(false);
    }

    void Blink()
    {
        bright = !bright;
        SetAlpha(bright ? 1f : 0.3f);
    }

    void SetAlpha(float alpha)
    {
        if (widgets == null)
        {
            return;
        }
        foreach (UIWidget w in widgets)
        {
            w.alpha = alpha;
        }
    }
}
