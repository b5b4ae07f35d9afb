/*
 * Registers each object carrying this component in a static table under its name and deactivates
 * it at once, so other code can fetch the hidden object later with Find. Objects with the same
 * name overwrite each other, so the last one registered wins. On destroy, the name is removed
 * after a Scheduler delay, even if the entry by then refers to a different object.
 */
using System.Collections.Generic;
using UnityEngine;

public class HideWhenLoaded : MonoBehaviour
{
    private static Dictionary<string, GameObject> hiddenObjects = new Dictionary<string, GameObject>();

    private void Awake()
    {
        Set(name, gameObject);
        gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            if (hiddenObjects.ContainsKey(name))
            {
                hiddenObjects.Remove(name);
            }
        });
    }

    public static GameObject Find(string name)
    {
        if (hiddenObjects.ContainsKey(name))
        {
            return hiddenObjects[name];
        }
        return null;
    }

    public static void Set(string name, GameObject ob)
    {
        hiddenObjects[name] = ob;
    }
}
