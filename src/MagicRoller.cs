/*
 * Makes a sprite pulse and spin. Each time the component is enabled, it looks up its UISprite
 * inside a Scheduler.Call delegate. If the sprite exists, Play starts two endless coroutines tied
 * to the GameObject. One moves the sprite's alpha up and down by internalValue per frame, between
 * min and max. The other rotates the object around its z axis by rollSpeed degrees per second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic.LPC;
using UnityEngine;

public class MagicRoller : MonoBehaviour
{
    private UISprite sprite;

    public float min = 0.5f;
    public float max = 1f;
    public float internalValue = 0.01f;
    public float rollSpeed = 0.01f;

    void OnEnable()
    {
        Scheduler.Call(delegate
                           {
                               sprite =  gameObject.GetComponent<UISprite>();
                               if (sprite)
                               {
                                   // Without a UISprite, neither coroutine is started.
                                   Play();
                               }
                           }
            );

    }


    public void Play()
    {
        Coroutine.DispatchService(_Play(), gameObject);
        Coroutine.DispatchService(_MagicRoll(), gameObject);
    }

    IEnumerator _Play()
    {
        // Positive steps raise alpha and negative steps lower it. The direction flips when alpha
        // equals max exactly or falls to min or below.
        float tmpInternal = internalValue;
        while (true)
        {
            if (sprite.alpha.Equals(max))
                tmpInternal = -internalValue;
            if (sprite.alpha <= min)
                tmpInternal = internalValue;

            // The result is clamped to 0–1, so with max 1 a rising alpha stops at exactly 1.0,
            // which matches the equality check. For example, stepping from 0.5 by 0.01 reaches 1.0
            // after 50 frames and then falls back.
            sprite.alpha = Mathf.Clamp(sprite.alpha + tmpInternal, 0f, 1.0f);
            yield return null;
        }
    }

    IEnumerator _MagicRoll()
    {
        while (true)
        {
            // Multiplying by deltaTime makes rollSpeed a rate in degrees per second, independent
            // of frame rate.
            gameObject.transform.Rotate(new Vector3(0, 0, 1f), Time.deltaTime * rollSpeed);
            yield return null;
        }
    }
}
