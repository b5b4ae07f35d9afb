/*
 * Counts a label up from 0 to a target number. After delay seconds, it writes each value once,
 * pausing internalTime seconds before each. secNum starts at -1, which gives plain numbers. The
 * two-argument Jump stores a denominator, and any value above 0 switches the text to "i/secNum".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NumJumper : MonoBehaviour
{
    public UILabel label;
    public float internalTime = 0.01f;
    public float delay = 0f;

    private int secNum = -1;
    /// <summary>
    /// Leaves secNum unchanged, so a denominator set by an earlier two-argument call still applies.
    /// </summary>
    public void  Jump(int num)
    {
        if (!label)
        {
            return;
        }
        Coroutine.DispatchService(_Jump(num), gameObject);
    }

    public void Jump(int firstNum, int secNum)
    {
        // secNum is stored before the label check, so it persists even when no label is set and
        // nothing runs.
        this.secNum = secNum;

        if (!label)
        {
            return;
        }
        Coroutine.DispatchService(_Jump(firstNum), gameObject);
    }

    IEnumerator _Jump(int num)
    {
        yield return new WaitForMSeconds(delay*1000);
        // The count includes both ends, so a target of 5 writes six values, 0 through 5.
        for (int i = 0; i <= num; ++i)
        {
            yield return new WaitForMSeconds(internalTime*1000);

            // A denominator of 0 or less, such as total-2 ≤ 0 from MapDevelop, falls back to plain
            // numbers.
            if (secNum > 0)
            {
                label.text = string.Format("{0}/{1}", i, secNum);
            }
            else
            {
                label.text = i.ToString();
            }
        }
    }
}
