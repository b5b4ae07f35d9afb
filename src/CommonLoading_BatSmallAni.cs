/*
 * Loops a small bat sprite while enabled, restarting it under a fixed coroutine name and stopping
 * it by that name on disable. Each cycle shrinks the bat to near-zero scale for 200 ms, then shows
 * it at full size across seven positions at 150 ms apiece, so one cycle lasts 200 + 7 × 150 = 1250
 * ms.
 */
using UnityEngine;
using System.Collections;

public class CommonLoading_BatSmallAni : MonoBehaviour {

    void OnEnable()
    {
        Coroutine.DispatchService(Play(),this.gameObject,null,"CommonLoading_BatSmallAni");
    }

    void OnDisable()
    {
        Coroutine.Stop("CommonLoading_BatSmallAni");
    }

    IEnumerator Play()
    {
        var s = this.GetComponent<UISprite>();

        var poses = new Vector3[]{
            new Vector3(67, 22, 0),
            new Vector3(57, 40, 0),
            new Vector3(47, 58, 0),
            new Vector3(37, 76, 0),
            new Vector3(27, 94, 0),
            new Vector3(16, 112, 0),
            new Vector3(6, 129, 0)
        };

        while(true)
        {
            this.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f );

            yield return new WaitForMSeconds(200);

            this.transform.localScale = new Vector3 (22, 20, 1);

            foreach (var pos in poses)
            {
                this.transform.localPosition = pos;

                // Any sprite name other than "bat1" becomes "bat1", so the first frame depends on
                // the name left from before.
                if (s.spriteName == "bat1")
                {
                    s.spriteName = "bat2";
                }
                else
                {
                    s.spriteName = "bat1";
                }

                yield return new WaitForMSeconds(150);
            }
        }
    }
}
