/*
 * Moves an object onto the "model" layer with its own and its children's colliders disabled while
 * this component is attached, and undoes both when the component is destroyed. ShowModel adds the
 * component only if it is absent. HideModel destroys it, which runs OnDestroy to restore the layer
 * saved in Start.
 */
using UnityEngine;
using Logic;

/// <summary>
/// 新手指引-模型遮罩
/// </summary>
public class NewbieModel: MonoBehaviour {
    int layer;

	// Use this for initialization
	void Start () {
        layer = this.gameObject.layer;

        if (this.gameObject.GetComponent<UIPanel>() == null)
        {
            this.gameObject.AddComponent<UIPanel>();
        }
        this.gameObject.layer = LayerMask.NameToLayer("model");
        Collider[] cs = this.gameObject.GetComponentsInChildren<Collider>();
        foreach( Collider c in cs ){
            c.enabled = false;
        }
        ModelM.SetGameObjectLayer(this.gameObject, LayerMask.NameToLayer("model"));
        // Deactivating and then reactivating makes Unity run OnDisable and OnEnable on the
        // object's components again after the layer and panel change.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
	}

    void OnDestroy(){
        if (this.gameObject == null)
            return;
        this.gameObject.layer = layer;
        Collider[] cs = this.gameObject.GetComponentsInChildren<Collider>();
        // Every child collider is re-enabled, including any that were already disabled before
        // Start.
        foreach (Collider c in cs)
        {
            c.enabled = true;
        }
        ModelM.SetGameObjectLayer(this.gameObject, layer);
    }

    public static void ShowModel(GameObject go)
    {
        if (go != null && go.GetComponent<NewbieModel>() == null)
        {
            go.AddComponent<NewbieModel>();
        }
    }

    public static void HideModel(GameObject go)
    {
        if (go == null)
            return;
        NewbieModel nm = go.GetComponent<NewbieModel>();
        if (nm != null)
        {
            DestroyObject(nm);
        }
    }
}
