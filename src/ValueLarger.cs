/*
 * Counts a UILabel from one number to another over timeValue seconds. The number is shown in NGUI
 * color markup and ends on the exact target, while isEnd reports when the count is done.
 */
using System.Collections;
using UnityEngine;

public class ValueLarger : MonoBehaviour
{
    bool isPlaying = false;
    float stepValue = 1;
    public float timeValue = 1.5f;
    public string flag = string.Empty;
 
    public void Play(int Start, int End)
    {
        isPlaying = true;
        // Units per second: counting from 0 to 300 over 1.5 s gives 200.
        stepValue = (End - Start) / timeValue;
        StartCoroutine(_Play(Start, stepValue));
    }
 
    public void Stop()
    {
        StopAllCoroutines();
        isPlaying = false;
    }

    public bool isEnd
    {
        get { return !isPlaying; }
    }
 
    IEnumerator _Play(int Start, float step)
    {
        try
        {
            float now = Time.time;
            float point = Start;
            while ((Time.time - now) < timeValue)
            {
                // Each frame the running value grows with deltaTime and is shown cut to an int.
                point += step * Time.deltaTime;
                GetComponent<UILabel>().text = string.Format("[5ed8ff]{0}[-]", (int)point);
                yield return null;
            }
            // The final value is Start + step*timeValue, which equals End, rounded so that float
            // drift doesn't show.
            GetComponent<UILabel>().text = string.Format("[5ed8ff]{0}[-]", Mathf.RoundToInt(Start + step * timeValue));
        }
        finally
        {
            isPlaying = false;
        }
    }
}
