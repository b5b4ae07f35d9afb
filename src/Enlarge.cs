/*
 * Plays a squash-and-grow scale pulse. The factor runs from scale1 down past scale2 at speed1 per
 * second, then up to scale3 at speed2 per second, and each frame it multiplies oScale on the axis
 * named by dir. Play starts the coroutine and marks it playing, and Stop restores oScale and halts
 * it. isEnd turns true once playing stops or the object is inactive.
 */
using UnityEngine;
using System.Collections;
 
public class Enlarge : MonoBehaviour
{
    /// <summary>
    /// 缩放的方向 X/Y/Z
    /// </summary>
    public string dir = string.Empty;
    /// <summary>
    /// 缩小速度
    /// </summary>
    public float speed1 = 2f;
    /// <summary>
    /// 最小缩放值
    /// </summary>
    public float scale2 = 0.9f;
    /// <summary>
    /// 放大速度
    /// </summary>
    public float speed2 = 4f;
    /// <summary>
    /// 最大缩放值
    /// </summary>
    public float scale3 = 2f;
    /// <summary>
    /// 原始缩放值
    /// </summary>
    public float scale1 = 1f;
    /// <summary>
    /// 原始缩放
    /// </summary>
    private Vector3 oScale;
    /// <summary>
    /// 是否正在播放动画
    /// </summary>
    private bool isPlaying = false;
 
    void Awake()
    {
        oScale = base.transform.localScale;
    }
 
    /// <summary>
    /// 播放动画
    /// </summary>
    public void Play()
    {
        this.isPlaying = true;
        StartCoroutine(_Play());
    }
 
    /// <summary>
    /// 停止动画
    /// </summary>
    public void Stop()
    {
        base.transform.localScale = oScale;
        StopAllCoroutines();
        this.isPlaying = false;
    }
 
    /// <summary>
    /// 设置原始缩放
    /// </summary>
    public void SetScale(Vector3 Scale)
    {
        // Changes the base scale that later frames of a running pulse, and Stop, will use.
        oScale = Scale;
    }
 
    /// <summary>
    /// 动画是否结束
    /// </summary>
    public bool isEnd
    {
        get { return !this.isPlaying || !this.gameObject.activeInHierarchy; }
    }
 
    /// <summary>
    /// 内部播放动画
    /// </summary>
    IEnumerator _Play()
    {
        try
        {
            float currScale = scale1;

            // The shrink phase is not clamped, so it can end below scale2: with speed1 2 and 0.02
            // s frames the factor goes 0.96, 0.92, 0.88.
            while (currScale > scale2)
            {
                currScale -= Time.deltaTime * speed1;
                // Any dir other than x, y or z, in either case, scales all three axes uniformly.
                if (dir == "x" || dir == "X")
                {
                    base.transform.localScale = new Vector3(oScale.x * currScale, oScale.y, oScale.z);
                }
                else if (dir == "y" || dir == "Y")
                {
                    base.transform.localScale = new Vector3(oScale.x, oScale.y * currScale, oScale.z);
                }
                else if (dir == "z" || dir == "Z")
                {
                    base.transform.localScale = new Vector3(oScale.x, oScale.y, oScale.z * currScale);
                }
                else
                {
                    base.transform.localScale = oScale * currScale;
                }
                yield return 0;
            }
            // The grow phase is clamped to scale3, so the last frame lands exactly on it: with
            // speed2 4 and 0.02 s frames, 0.88 rises by 0.08 per frame and reaches 2 after 14
            // frames.
            while (currScale < scale3)
            {
                currScale += Time.deltaTime * speed2;
                if (currScale > scale3)
                    currScale = scale3;
                if (dir == "x" || dir == "X")
                {
                    base.transform.localScale = new Vector3(oScale.x * currScale, oScale.y, oScale.z);
                }
                else if (dir == "y" || dir == "Y")
                {
                    base.transform.localScale = new Vector3(oScale.x, oScale.y * currScale, oScale.z);
                }
                else if (dir == "z" || dir == "Z")
                {
                    base.transform.localScale = new Vector3(oScale.x, oScale.y, oScale.z * currScale);
                }
                else
                {
                    base.transform.localScale = oScale * currScale;
                }
                yield return 0;
            }
        }
        finally
        {
            // Clears isPlaying when the pulse runs to its end, so isEnd turns true.
            isPlaying = false;
        }
    }
}
