/*
 * Fires eventStart once when a press has been held longer than delayTime seconds, and eventEnd
 * when such a long press is released. With delayTime 1, a release after 1.2 s fires both events
 * and a release after 0.8 s fires neither.
 */
using UnityEngine;

public class LongClick : MonoBehaviour
{
    public delegate void LongClickFunc();
    public event LongClickFunc eventStart;
    public event LongClickFunc eventEnd;
    public float delayTime = 1.0f;
    private bool bPress;
    private float startTime = 0.0f;
    private bool bTrigger = false;

    void OnPress(bool pressed)
    {
        // Clearing bTrigger on every press change allows eventStart to fire again on the next long
        // press.
        bTrigger = false;

        if (pressed)
        {
            startTime = Time.time;
            bPress = true;
        }
        else
        {
            // Checked before bPress is cleared, because IsLongClick returns false once bPress is
            // false.
            if (IsLongClick())
            {
                if (eventEnd != null) eventEnd();
            }

            bPress = false;

            startTime = Time.time;
        }
    }

    void Update()
    {
        Scheduler.Call(() =>
        {
            // bTrigger limits eventStart to one call per press, although this check runs every
            // frame.
            if (bTrigger) return;

            if (IsLongClick())
            {
                bTrigger = true;

                if (eventStart != null) eventStart();
            }
        });
    }

    bool IsLongClick()
    {
        if (!bPress) return false;

        return Time.time - startTime > delayTime;
    }
}
