/*
 * Loops a bat flying animation for as long as the object is enabled. It is started on enable and
 * stopped on disable through the named coroutine key "CommonLoading_BatBigAni". Each cycle hides
 * the sprite by shrinking it and pauses, then walks it through seven fixed positions and tilts
 * while flipping between two sprite frames.
 */
using System.Collections;
using UnityEngine;

public class CommonLoading_BatBigAni : MonoBehaviour
{
    private void OnEnable()
    {
        Coroutine.DispatchService(Play(), this.gameObject, null, "CommonLoading_BatBigAni");
    }

    private void OnDisable()
    {
        Coroutine.Stop("CommonLoading_BatBigAni");
    }

    private IEnumerator Play()
    {
        UISprite s = this.GetComponent<UISprite>();
        // poses and angle are indexed together, so both must stay the same length (seven each).
        Vector3[] poses = new Vector3[]
        {
            new Vector3(54f, 30f, 0f), 
            new Vector3(34f, 45f, 0f), 
            new Vector3(14f, 60f, 0f), 
            new Vector3(-8f, 75f, 0f),  
            new Vector3(-24f, 85f, 0f), 
            new Vector3(-47f, 95f, 0f), 
			new Vector3(-72f, 87f, 0f),            
		};

        float[] angle = new float[]
        {
            0f, 5f, 10f, 16f, 23f, 30f, 40f,
        };

        while (true)
        {
            // Scaling to 0.01 hides the sprite during the pause between flights.
            this.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            yield return new WaitForMSeconds(200f);

            this.transform.localScale = new Vector3(44f, 41f, 1);
            for (int i = 0; i < poses.Length; i++) 
            {
                this.transform.localPosition = poses[i];
                this.transform.localEulerAngles = new Vector3(0f, 0f, angle[i]);
                // Alternates the frames bat1 and bat2 on each step, which gives the wing flap.
                if (s.spriteName == "bat1")
                {
                    s.spriteName = "bat2";
                }
                else
                {
                    s.spriteName = "bat1";
                }
                yield return new WaitForMSeconds(150f); 
            }
            
        }
    }
}
