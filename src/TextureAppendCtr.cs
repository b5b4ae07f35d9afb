/*
 * Overlays a status texture on a model by adding one extra material to the skinned renderers of
 * its direct children. Reset removes that material again and then destroys the component, finding
 * it by the material's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureAppendCtr : MonoBehaviour
{
    public Texture texture;
    private bool bReset = false;
    void Start()
    {
        // Deferred through the scheduler. Only direct children are checked, not deeper
        // descendants, and the shadow object is skipped.
        Scheduler.Call(delegate()
        {
            Material material = new Material(Shader.Find("Effect/Unlit/TransparentCullOff"));
            material.name = "AppendTextureForStatus";
            material.mainTexture = texture;
            foreach (Transform child in transform)
            {
                SkinnedMeshRenderer renderer = child.GetComponent<SkinnedMeshRenderer>();
                if (renderer == null || child.name == "ep_shadow(Clone)") { continue; }
                List<Material> materials = new List<Material>(renderer.materials);
                materials.Add(material);
                renderer.materials = materials.ToArray();
            }
        });
    }
    public void Reset()
    {
        // Guards against a second Reset removing a further material.
        if (bReset) { return; }
        bReset = true;
        foreach (Transform child in transform)
        {
            SkinnedMeshRenderer renderer = child.GetComponent<SkinnedMeshRenderer>();
            if (renderer == null || child.name == "ep_shadow(Clone)") { continue; }
            List<Material> materials = new List<Material>(renderer.materials);
            // Only the last material is checked, and StartsWith tolerates the suffix Unity adds to
            // instanced material names.
            if (materials.Count > 0 && materials[materials.Count - 1].name.StartsWith("AppendTextureForStatus"))
            {
                materials.RemoveAt(materials.Count - 1);
                renderer.materials = materials.ToArray();
            }
        }
        DestroyImmediate(this);
    }
}
