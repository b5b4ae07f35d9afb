/*
 * Creates monster models through the shared CharModel pipeline, then adjusts rotation, scale and
 * components depending on combat state.
 */
using UnityEngine;

using Logic;
using Logic.LPC;

public class MonsterGO : CharModel {
    static Quaternion defaultEuler = Quaternion.Euler(308, 0, 0);
    /// <summary>
    /// Returns null when no property is found for the rid, because CreateModel rejects a null
    /// property.
    /// </summary>
    public static MonsterGO Create(string rid, Transform parent, GameObject prefab, int classID, int modelID) {
        Property property = Rid.FindObjectByRid(rid);
        GameObject ob = CreateModel(property, prefab, parent, classID, ref modelID);
        if(ob == null) {
            return null;
        }

        if(!ME.user.status.CheckStatus("COMBAT")) {
            ob.transform.rotation = defaultEuler;
            // Divides by the parent's scale so the size in the world equals the computed local
            // scale. For example, a parent scale of 5 and a local scale of 1.2 give 0.24, which
            // the parent then scales back to 1.2.
            ob.transform.localScale = new Vector3(1.0f / parent.localScale.x * ob.transform.localScale.x, 
                                                  1.0f / parent.localScale.y * ob.transform.localScale.y,
                                                  1.0f / parent.localScale.z * ob.transform.localScale.z);
        }

        if(!property.status.CheckStatus("COMBAT")) {
            ob.AddComponent<StateSwitchCtr>();
        }

        // The script is added as a component on the model, so its OnDestroy cleans up the registry
        // entry for this rid.
        var sc = ob.AddComponent<MonsterGO>();
        sc.rid = rid;
        sc.modelID = modelID;

        return sc;
    }
}
