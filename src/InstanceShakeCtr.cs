/*
 * Bobs the object up and down around its starting position for totalTime seconds, with a fast
 * cosine wave whose amplitude fades to zero. StartPlay ignores calls while a shake is running.
 */
using System.Collections;
using UnityEngine;

public class InstanceShakeCtr : MonoBehaviour
{
    private bool isPlaying = false;

    public float swing = 0.1f;
    public float totalTime = 1.0f;
    public int freq = 30;
    public float power = 5f;

    private void Awake()
    {
        // These values replace whatever the inspector set.
        swing = 0.05f;
        totalTime = 0.5f;
        freq = 20;
        power = 10f;
    }

    public void StartPlay()
    {
        if (isPlaying) return;

        isPlaying = true;

        Coroutine.DispatchService(_Play(), gameObject, () =>
        {
            isPlaying = false;
        });
    }

    public bool IsPlaying
    {
        get
        {
            return isPlaying;
        }
    }

    IEnumerator _Play()
    {
        Vector3 orginalPos = transform.position;
        float now = Time.time;
        while (Time.time - now < totalTime)
        {
            float elapse = Time.time - now;
            // sin(π/2 + x) equals cos(x), so the offset starts at its peak; freq 20 over the run
            // gives 20 × 2.5π radians, or 25 full cycles.
            float x = elapse / totalTime * freq * 2.5f * Mathf.PI;
            // s falls from 1 to 0 as cos of a quarter turn. With power 10, halfway through s ≈
            // 0.707 and s^10 ≈ 0.031, so the offset is about 0.0016 with swing 0.05.
            float s = Mathf.Sin(Mathf.PI / 2 + elapse / totalTime * 0.5f * Mathf.PI);
            float offset = Mathf.Pow(s, power) * swing * Mathf.Sin(Mathf.PI / 2 + x);
            transform.position = orginalPos + new Vector3(0, offset, 0);
            yield return null;
        }
        // The loop may end between frames, so the exact start position is restored.
        transform.position = orginalPos;

        isPlaying = false;
    }
}
