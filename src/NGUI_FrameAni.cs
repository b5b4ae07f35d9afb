/*
 * Steps a sliced sprite through the names in sprites, holding each for stopTime, while isEnd
 * reports when the run is over or the object is inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGUI_FrameAni : MonoBehaviour
{
    public string[] sprites;
    private bool isPlaying = false;
    public float stopTime = 0.5f;

    public void Play()
    {
        StopAllCoroutines();
        isPlaying = true;
        Coroutine.DispatchService(_Play(), gameObject, null, string.Empty);
    }

    public bool isEnd { get { return !isPlaying || !gameObject.activeInHierarchy; } }

    IEnumerator _Play()
    {
        UISlicedSprite ss = GetComponent<UISlicedSprite>();

        foreach (string sprite in sprites)
        {
            ss.spriteName = sprite;
            // stopTime is multiplied by 1000, so the default 0.5 passes 500.
            yield return new WaitForMSeconds(stopTime * 1000f);
        }
        // This is reached only after the last name's wait, or straight away when sprites is empty.
        isPlaying = false;
    }
}
