/*
 * Lowers the material's alpha from startAlpha to endAlpha at speed per second, keeping the current
 * RGB, in a coroutine given to Coroutine.DispatchService. isEnd is true when no fade runs or the
 * object is inactive.
 */
using UnityEngine;
using System.Collections;

public class FadeOut2 : MonoBehaviour
{
    /// <summary>
    /// 起始值
    /// </summary>
    public float startAlpha = 1f;
    /// <summary>
    /// 消失值
    /// </summary>
    public float endAlpha = 0f;
    /// <summary>
    /// 消失速度
    /// </summary>
    public float speed = 2f;
    /// <summary>
    /// 是否正在播放
    /// </summary>
    private bool isPlaying = false;

    /// <summary>
    /// 播放淡出动画
    /// </summary>
    public void Play()
    {
        // Defaults to a fade whose pace follows Time.timeScale.
        Play(false);
    }
    public void Play(bool fixSpeed)
    {
        isPlaying = true;
        Coroutine.DispatchService(_Play(fixSpeed), gameObject);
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
    IEnumerator _Play(bool fixSpeed)
    {
        float alpha = startAlpha;
        while (alpha > endAlpha)
        {
            Color c = base.renderer.material.color;
            if (!fixSpeed)
            {
                alpha -= Time.deltaTime * speed;
            }
            else
            {
                // Dividing by Time.timeScale undoes its scaling of deltaTime, so the fade keeps a
                // real-time pace: at timeScale 0.5 and speed 2, alpha still drops about 2 per real
                // second.
                alpha -= Time.deltaTime * speed / Time.timeScale;
            }
            if (alpha < endAlpha)
            {
                alpha = endAlpha;
            }
            base.renderer.material.color = new Color(c.r, c.g, c.b, alpha);
            yield return 0;
        }
        isPlaying = false;
    }
}
