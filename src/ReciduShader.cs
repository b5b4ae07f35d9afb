/*
 * Leaves a trail of stripped copies behind a moving object. StartPlay runs _Generate as a named
 * coroutine, which every stopTime seconds checks how far the object has moved. Past 0.1 units it
 * drops a fading copy at the current pose.
 */
using UnityEngine;
using System.Collections;

public class ReciduShader : MonoBehaviour
{
    /// <summary>
    /// Seconds between checks, 0.05 by default; zero or less means a check every frame.
    /// </summary>
    public float stopTime = 50f / 1000f;
    public string coroutineName=string.Empty;

    public static void SetEnable(string rid, bool enable, float stopTime)
    {
        
    }
    public static void SetEnable(string rid, bool enable)
    {
    }

    void StartPlay()
    {
        // Nothing starts while the object is inactive in the hierarchy.
        if (gameObject.activeInHierarchy)
        {
            // The instance id gives each component its own coroutine name.
            coroutineName = GetInstanceID().ToString();
            Coroutine.DispatchService(_Generate(), gameObject, null, coroutineName);
        }
    }

    IEnumerator _Generate()
    {
        Vector3 pos = transform.position;
        while (true)
        {
            if (stopTime > 0)
                yield return new WaitForMSeconds(stopTime * 1000);
            else yield return null;
            if (Vector3.Distance(transform.position, pos) > 0.1f)
            {
                GameObject clone = Object.Instantiate(gameObject) as GameObject;
                // Every component on the copy's root except its Transform is destroyed, including
                // its ReciduShader, so a copy never spawns copies of its own. Children of the copy
                // keep their components.
                foreach (Component c in clone.GetComponents(typeof(Component)))
                {
                    if (c is Transform)
                        continue;
                    Destroy(c);
                }
                clone.AddComponent<ReciduShaderFadeout>();
                clone.transform.position = transform.position;
                clone.transform.rotation = transform.rotation;
                // The reference point moves only when a copy is made, so slow movement accumulates
                // until it passes 0.1.
                pos = transform.position;
            }
        }
    }
}
