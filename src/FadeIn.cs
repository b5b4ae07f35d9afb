/*
 * Hides the renderer on Awake. Play then shows it with alpha rising from 0 by 2 per second while
 * keeping the original RGB, in a coroutine handed to Coroutine.DispatchService.
 */
using UnityEngine;
using System.Collections;
 
public class FadeIn : MonoBehaviour
{
    /// <summary>
    /// 是否结束
    /// </summary>
    private bool isEnd = false;
 
 
    void Awake()
    {
        base.renderer.enabled = false;
    }
 
    /// <summary>
    /// 播放淡入动画
    /// </summary>
    public void Play()
    {
        isEnd = false;
        Coroutine.DispatchService(_Play(), gameObject);
    }
 
    public bool end
    {
        get { return !base.gameObject.activeInHierarchy || isEnd; }
    }
 
    IEnumerator _Play()
    {
        Material mat = base.renderer.material;
        Color c, oldColor = mat.color;
        c = new Color(oldColor.r, oldColor.g, oldColor.b, 0f);
        mat.color = c;
        base.renderer.enabled = true;
        yield return 0;
        // Alpha is not clamped and may step past 1; the fade lasts about half a second.
        while (mat.color.a < 1f)
        {
            c = new Color(oldColor.r, oldColor.g, oldColor.b, mat.color.a + Time.deltaTime * 2f);
            mat.color = c;
            yield return 0;
        }
        isEnd = true;
    }
}
