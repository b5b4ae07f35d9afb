/*
 * Raises the material's alpha from startAlpha to endAlpha at speed per second, keeping the current
 * RGB, in a coroutine given to Coroutine.DispatchService. isEnd is true when no fade runs or the
 * object is inactive.
 */
using UnityEngine;
using System.Collections;

public class FadeIn2 : MonoBehaviour
{
    /// <summary>
    /// 起始值
    /// </summary>
    public float startAlpha = 0f;
    /// <summary>
    /// 结束值
    /// </summary>
    public float endAlpha = 1f;
    /// <summary>
    /// 淡入速度
    /// </summary>
    public float speed = 2f;
    /// <summary>
    /// 是否正在播放
    /// </summary>
    private bool isPlaying = false;

    /// <summary>
    /// 播放淡入动画
    /// </summary>
    public void Play()
    {
        isPlaying = true;
        Coroutine.DispatchService(_Play(), gameObject);
    }

    /// <summary>
    /// 播放动画是否结束
    /// </summary>
    public bool isEnd
    {
        get { return !isPlaying || !base.gameObject.activeInHierarchy; }
    }

    /// <summary>
    /// 播放函数
    /// </summary>
    IEnumerator _Play()
    {
        float alpha = startAlpha;
        while (alpha < endAlpha)
        {
            Color c = base.renderer.material.color;
            alpha += Time.deltaTime * speed;
            // Clamped so the last frame lands on endAlpha; with speed 2, going from 0 to 1 takes
            // about half a second.
            if (alpha > endAlpha)
            {
                alpha = endAlpha;
            }
            base.renderer.material.color = new Color(c.r, c.g, c.b, alpha);
            yield return 0;
        }
        isPlaying = false;
    }


}
