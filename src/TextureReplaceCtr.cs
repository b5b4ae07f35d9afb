/*
 * Swaps the main texture of every renderer material in this object's hierarchy for one texture,
 * and puts the originals back on Reset. ReplaceTexture records each material's previous texture in
 * cache before overwriting it. ResetTexture walks the same hierarchy and restores from that cache,
 * then Reset destroys the component.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureReplaceCtr : MonoBehaviour
{
    public Texture texture;
    private bool bReset = false;
    /// <summary>
    /// Keyed by material instance, so restoring only affects the same material objects that were
    /// replaced.
    /// </summary>
    private Dictionary<Material, Texture> cache = new Dictionary<Material, Texture>();
    void Start()
    {
        Scheduler.Call(delegate()
        {
            cache.Clear();
            ReplaceTexture(gameObject, texture);
        });
    }
    public void Reset()
    {
        if (bReset) { return; }
        ResetTexture(gameObject);
        DestroyImmediate(this);
    }
    private void ReplaceTexture(GameObject ob, Texture prefab)
    {
        // The shadow object and everything under it keep their textures, both on replace and on
        // reset.
        if (ob.name == "ep_shadow(Clone)") { return; }

        Renderer renderer = ob.GetComponent<Renderer>();
        if (renderer != null)
        {
            foreach (Material material in renderer.materials)
            {
                cache[material] = material.mainTexture;
                material.mainTexture = prefab;
            }
        }
        foreach (Transform child in ob.transform)
        {
            ReplaceTexture(child.gameObject, prefab);
        }
    }
    private void ResetTexture(GameObject ob)
    {
        if (ob.name == "ep_shadow(Clone)") { return; }

        Renderer renderer = ob.GetComponent<Renderer>();
        if (renderer != null)
        {
            foreach (Material material in renderer.materials)
            {
                if (cache.ContainsKey(material))
                {
                    // Materials that appear after the replacement have no cache entry and are left
                    // unchanged.
                    material.mainTexture = cache[material];
                }
            }
        }
        foreach (Transform child in ob.transform)
        {
            ResetTexture(child.gameObject);
        }
    }
}
