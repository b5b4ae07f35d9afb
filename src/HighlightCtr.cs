/*
 * Temporarily gives a model's unlit and transparent materials the shader of the assigned material
 * mt. _Play walks the renderers under a given object and records each replaced shader in olds
 * before swapping it. It then waits the given time and calls Stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class HighlightCtr : MonoBehaviour
{
    public Material mt;
    private bool isHighLight = false;
    /// <summary>
    /// Original shaders, keyed first by renderer and then by material name. Two materials with the
    /// same name on one renderer share one entry, and the later one wins.
    /// </summary>
    Dictionary<Renderer, Dictionary<string, Shader>> olds = new Dictionary<Renderer, Dictionary<string, Shader>>();
    GameObject GetModel()
    {
        // Unity's overloaded equality makes this true once the component has been destroyed, so
        // the lookup below never runs on a dead object.
        if (this == null) return null;
        var model = gameObject.GetComponentInChildren<CharModel>();
        // A model whose modelID is 999 is treated the same as having no model.
        if (model != null && model.modelID != 999)
        {
            return model.gameObject;
        }
        return null;
    }
    public void StartPlay(float time)
    {
    }
    public void Stop()
    {
        if (isHighLight)
        {
            isHighLight = true;
        }
    }
    IEnumerator _Play(GameObject o, float time)
    {
        foreach (Renderer r in U3DUtil.GetComponentsInChildren<Renderer>(o))
        {
            // Renderers whose name starts with ep_shadow keep their shaders.
            if (r == null || r.name.StartsWith("ep_shadow")) continue;
            if (!olds.ContainsKey(r)) olds[r] = new Dictionary<string, Shader>();
            foreach (Material m in r.materials)
            {
                if (m.shader.name.StartsWith("Effect/Unlit/") || m.shader.name.StartsWith("Unlit/Transp"))
                {
                    olds[r][m.name] = m.shader;
                    // The shader is recorded even when mt is unassigned; in that case the material
                    // keeps its own shader.
                    if (mt != null) m.shader = mt.shader;
                }
            }
        }
        // time is multiplied by 1000 for WaitForMSeconds, so a time of 1.5 passes 1500.
        yield return new WaitForMSeconds(time * 1000.0f);
        Stop();
    }
}
