/*
 * Runs the first close-up stage. Static Play hands the source and target fighter ids to StartPlay,
 * which sets isPlaying and dispatches _Play. _Play enables the close-up camera, makes the overlay
 * background transparent and moves every fighter onto the "close_up" layer. It then starts three
 * parallel coroutines: the camera move, the background fade-in, and the fade-out of everyone
 * except the first source. _MoveCamera clears isPlaying, which IsEnd reports, once the camera has
 * arrived and bystanders are restored. Shaders swapped during the fade are cached by hierarchy
 * path and put back afterwards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CloseUpStep1 : MonoBehaviour
{
    public static CloseUpStep1 instance;
    bool isPlaying = false;
    
    public float fadeSpeed = 1.5f;
    public float fighterFadeSpeed = 1.4f;
    public float cameraScaleSpeed = 1f;

    private GameObject combatBackground;
    private GameObject background;

    public float targetSize = 2f;
    public Vector3 offset = new Vector3(1.6f, 1f, -1.5f);
    public float aniLen = 1f;

    private void Awake()
    {
        // Deferred through the scheduler. Play and IsEnd use instance directly, so they need this
        // call to have run first.
        Scheduler.Call(delegate()
        {
            instance = this;
            combatBackground = U3DUtil.FindChild(gameObject, "combatBackground");
            background = U3DUtil.FindChild(gameObject, "background");
            // The combat background renderer is hidden; the separate background child is the one
            // _Background fades in.
            combatBackground.renderer.enabled = false;
        });
    }
    static public bool IsEnd
    {
        get { return !instance.isPlaying; }
    }
    static public void Play(string[] sources, string[] targets)
    {
        App.log.Trace("CloseUp","播放特写第一阶段");
        instance.StartPlay(sources, targets);
    }
    private void StartPlay(string[] sources,string[] targets)
    {
        isPlaying = true;
        Coroutine.DispatchService(_Play(sources, targets), gameObject,delegate()
        {
            isPlaying = false;
        });
    }
    private IEnumerator _Play(string[] sources, string[] targets)
    {
        Camera camera = GameObject.Find("CloseUpCamera").camera;
        camera.enabled = true;
        Color c = background.renderer.material.color;
        // Alpha 0 is the starting point for _Background, which raises it back to 1.
        background.renderer.material.color = new Color(c.r, c.g, c.b, 0);

        foreach (GameObject o in CombatUtil.GetFighterObList(new List<string>(Logic.CombatM.GetAllCombatFighters().Keys).ToArray()))
        {
            if (o == null) { continue; }
            ModelM.SetGameObjectLayer(o, LayerMask.NameToLayer("close_up"));
        }
        // Only sources[0] drives the camera and is exempt from fading, so sources must hold at
        // least one id.
        Coroutine.DispatchService(_MoveCamera(sources[0], targets), gameObject);
        Coroutine.DispatchService(_Background(), gameObject);
        Coroutine.DispatchService(_FighterFadeOut(sources, targets), gameObject);
        yield return null;
        
    }

    private IEnumerator _Background()
    {
        float alpha = 0;
        Color c = background.renderer.material.color;
        while (alpha < 1f)
        {
            // Alpha rises by fadeSpeed per second. With 1.5 it reaches 1 after about 0.67 s,
            // roughly 40 frames at 60 fps.
            alpha += Time.deltaTime * fadeSpeed;
            background.renderer.material.color = new Color(c.r, c.g, c.b, alpha);
            yield return null;
        }
    }
    private IEnumerator _FighterFadeOut(string[] sources,string[] targets)
    {
        float alpha = 1;
        List<string> fighters = new List<string>(Logic.CombatM.GetAllCombatFighters().Keys);
        Dictionary<string, Shader> cache = new Dictionary<string, Shader>(); ;
        // Original shaders are collected before any fading so that ChangShader's swaps can be
        // undone. Keys are paths such as "<rid>/Body/Mesh", so renderers in different fighters
        // never collide.
        foreach (string rid in fighters)
        {
            if (rid == sources[0]) { continue; }
            GameObject o = BattleField.FindFighterGameObject(rid);
            if (o == null) { continue; }
            Dictionary<string, Shader> map = GetShader(o, rid);
            foreach (string k in map.Keys) { cache[k] = map[k]; }
        }
        while (alpha > 0)
        {
            alpha -= Time.deltaTime * fadeSpeed;
            foreach (string rid in fighters)
            {
                if (rid == sources[0]) { continue; }
                GameObject o = BattleField.FindFighterGameObject(rid);
                if (o == null) { continue; }
                CombatUtil.SetFighterAlpha(o, alpha);
                // Once alpha drops below 0.52, every renderer with a _Color property is switched
                // to the transparent unlit shader, and this repeats on every later frame.
                if (alpha < 0.52) { ChangShader(o); }
            }
            yield return null;
        }
        // After alpha passes 0, cached shaders are restored by path. Renderers missing from the
        // cache keep the transparent shader.
        foreach (string rid in fighters)
        {
            if (rid == sources[0]) { continue; }
            GameObject o = BattleField.FindFighterGameObject(rid);
            if (o == null) { continue; }
            ResetShader(o, rid, cache);
        }
    }
    private IEnumerator _MoveCamera(string rid,string[] targets)
    {
        GameObject ob = BattleField.FindFighterGameObject(rid);
        // The camera aims at the "closeup" child of the source fighter's parent. It ends at that
        // point plus offset, (1.6, 1, -1.5) by default, reaching orthographic size targetSize over
        // aniLen seconds.
        GameObject at = U3DUtil.FindChild(ob.transform.parent.gameObject, "closeup");
        CloseUpCameraCtl.instance.Change(CloseUpCameraCtl.instance.center, at.transform.position, at.transform.position + offset, targetSize, aniLen);
        while (CloseUpCameraCtl.instance.IsPlaying)
        {
            yield return null;
        }
        // Once the camera settles, fighters that are neither the source nor a target return to
        // full alpha and the "Battlefield" layer. That leaves only the source and targets on the
        // close-up layer.
        List<string> fighters = new List<string>(Logic.CombatM.GetAllCombatFighters().Keys);
        foreach (string r in fighters)
        {
            if (rid == r || new List<string>(targets).IndexOf(r) != -1) { continue; }
            ob = BattleField.FindFighterGameObject(r);
            if (ob == null) { continue; }
            CombatUtil.SetFighterAlpha(ob, 1);
            ModelM.SetGameObjectLayer(ob, LayerMask.NameToLayer("Battlefield"));
        }

        isPlaying = false;
    }
    private void ChangShader(GameObject o)
    {
        if (o.renderer != null && o.renderer.material != null && o.renderer.material.HasProperty("_Color"))
        {
            o.renderer.material.shader = Shader.Find("Effect/Unlit/Transparent");
        }
        foreach (Transform child in o.transform)
        {
            ChangShader(child.gameObject);
        }
    }
    private void ResetShader(GameObject o,string path,Dictionary<string,Shader> map)
    {
        if (o.renderer != null && o.renderer.material != null && o.renderer.material.HasProperty("_Color") && map.ContainsKey(path))
        {
            o.renderer.material.shader = map[path];
        }
        foreach (Transform child in o.transform)
        {
            ResetShader(child.gameObject, path+"/"+child.name, map);
        }
    }
    /// <summary>
    /// Recursively maps hierarchy path to current shader for every renderer with a _Color property,
    /// merging each child's map into the parent's.
    /// </summary>
    private Dictionary<string, Shader> GetShader(GameObject o, string path)
    {
        Dictionary<string, Shader> ret = new Dictionary<string, Shader>();
        if (o.renderer != null && o.renderer.material != null && o.renderer.material.HasProperty("_Color"))
        {
            ret[path] = o.renderer.material.shader;
        }
        foreach (Transform child in o.transform)
        {
            Dictionary<string, Shader> map = GetShader(child.gameObject, path + "/" + child.name);
            foreach (string k in map.Keys) { ret[k] = map[k]; }
        }
        return ret;
    }
}
