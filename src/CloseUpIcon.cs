/*
 * Plays a one-shot close-up banner through the single registered instance. The static Play gate
 * passes a style number to StartPlay, which picks the icon sprite, shows the object and dispatches
 * _Play. _Play chains background and icon tweens, and each step waits on the isEnd of the
 * component before it. _ChangeBackground is started partway through the sequence. isPlaying is
 * shared with the static IsEnd so callers can poll for the end of the banner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CloseUpIcon : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. Without a registered instance, Play does nothing and IsEnd reports true.
    /// </summary>
    static private CloseUpIcon instance;
    public GameObject icon;
    public GameObject background;
    private bool isPlaying = false;

    public float backgroundTime = 0.5f;

    void Awake()
    {
        instance = this;
        gameObject.SetActive(false);
    }

    static public void Play(int style)
    {
        if (instance == null) { return; }
        // Skipped under combat speed-up above 1x or when combat logic forbids effects, so
        // isPlaying stays false and IsEnd stays true.
        if (CombatSpeedup.curr > 1||Logic.CombatM.ForbidEffect()) { return; }
        instance.StartPlay(style);
    }

    static public bool IsEnd
    {
        get
        { return instance==null || !instance.isPlaying; }
    }

    private void StartPlay(int style)
    {
        isPlaying = true;
        string spriteName = "icon_" + style;
        UISlicedSprite s = icon.GetComponent<UISlicedSprite>();
        // A style with no matching sprite falls back to the default; for example, style 7 looks up
        // "icon_7" and uses "icon_default" if the atlas lacks it.
        if (s.atlas.GetSprite(spriteName) == null)
        {
            spriteName = "icon_default";
        }
        s.spriteName = spriteName;
        // The icon stays hidden until the background has finished enlarging in _Play.
        icon.SetActive(false);
        gameObject.SetActive(true);
        Coroutine.DispatchService(_Play(), gameObject);
    }
    private IEnumerator _Play()
    {
        try
        {
        // The background starts as a thin strip, 6% of its height, at half alpha, before its first
        // MoveLine runs.
        background.transform.localScale = new Vector3(1, 0.06f, 1);
        foreach (UISlicedSprite s in U3DUtil.GetComponentsInChildren<UISlicedSprite>(background))
        {
            s.alpha = 0.5f;
        }
        MoveLine ml = background.GetComponent<MoveLine>();
        ml.Play();

        while (!ml.isEnd) { yield return null; }
        NGUI_Fade fade = null;
        foreach (NGUI_Fade f in background.GetComponents<NGUI_Fade>()) 
        {
            if (f.flag != "show") { continue; }
            fade = f;
            fade.Play();
            break; 
        }
        Enlarge enlarge = background.GetComponent<Enlarge>();
        enlarge.Play();
        
        while (!enlarge.isEnd) { yield return null; }
        icon.SetActive(true);
        Coroutine.DispatchService(_ChangeBackground(), gameObject);
        MoveLine move = null;
        foreach (MoveLine m in icon.GetComponents<MoveLine>()) 
        {
            if (m.flag != "in") { continue; }
            move = m; break;
        }
        move.Play();

        while (!move.isEnd) { yield return null; }

        foreach (MoveLine m in icon.GetComponents<MoveLine>())
        {
            if (m.flag != "slow") { continue; }
            m.Play();
            while (!m.isEnd) { yield return null; }
            break;
        }

        foreach (MoveLine m in icon.GetComponents<MoveLine>()) 
        {
            if (m.flag != "out") { continue; }
            move = m; break;
        }
        move.Play();
        while (!move.isEnd) { yield return null; }

        foreach (NGUI_Fade f in background.GetComponents<NGUI_Fade>()) 
        {
            if (f.flag != "hide") { continue; }
            fade = f;
            fade.Play();
            break;
        }
        Reduce reduce = background.GetComponent<Reduce>();
        reduce.Play();
        while (!reduce.isEnd) { yield return null; }
        }
        finally
        {
        // Runs when the sequence completes or the iterator is disposed, so IsEnd turns true and
        // the banner hides either way.
        isPlaying = false;
        gameObject.SetActive(false);
        }
    }
    private IEnumerator _ChangeBackground()
    {      
        while (true)
        {
            // Flips the background about the X axis every backgroundTime seconds, which is 500 ms
            // per flip with the default 0.5.
            background.transform.localEulerAngles = new Vector3(0, 0, 0);
            yield return new WaitForMSeconds(backgroundTime * 1000);
            background.transform.localEulerAngles = new Vector3(180, 0, 0);
            yield return new WaitForMSeconds(backgroundTime * 1000);
        }
    }
}
