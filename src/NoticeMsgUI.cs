/*
 * Plays queued notice texts as a banner. A background and chat icon slide down into the panel's
 * clip area, then the notices scroll left one after another until the queue is empty and the
 * banner destroys itself. The queue, scroll position and instance are static, so notices survive
 * scene changes: unloading a scene hides the banner, and loading one calls Recover, which
 * re-enables the banner or loads the prefab again. Enabling the object starts the slide, and the
 * end of the slide starts the scroll.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NoticeMsgUI : MonoBehaviour
{
    public UILabel cnt;

    public bool IsPlaying { get; set; }
    public float speed = 32;
    public UISprite bgTexture;
    public UISprite bgChatIcon;
    public UISprite bgRightMask;
    private float bgSpeed = 150;

    /// <summary>
    /// Shared queue; its head is the notice being shown and is removed only after it has fully
    /// scrolled out.
    /// </summary>
    static List<string> mNoticeList = new List<string>();

    string curNoticeDec;
    Vector3 startPos;
    Vector3 bgStartPos;
    Vector3 chatIconStartPos;
    Vector3 rightMaskPos;
    /// <summary>
    /// Saved every frame so a notice interrupted by hiding resumes where it stopped; zero means
    /// start from the label's original spot.
    /// </summary>
    static Vector3 curPos = Vector3.zero;
    public static NoticeMsgUI instance;
    /// <summary>
    /// Set during the prefab download so repeated calls before it arrives start only one download.
    /// </summary>
    static bool mLoading = false;

    static NoticeMsgUI()
    {
        SceneM.eventLoaded += OnLoaded;
        SceneM.eventUnload += OnUnLoaded;
    }

    void Awake()
    {
        Scheduler.Call(() =>
                       {
                           instance = this;

                           IsPlaying = false;

                           cnt.text = string.Empty;

                           startPos = cnt.transform.localPosition;
                           bgStartPos = bgTexture.transform.localPosition;
                           chatIconStartPos = bgChatIcon.transform.localPosition;
                           rightMaskPos = bgRightMask.transform.localPosition;
                       });
    }

    static void OnUnLoaded(string scene)
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(false);
        }
    }

    static void OnLoaded(string scene)
    {
        Recover();
    }

    /// <summary>
    /// 设置 通知消息
    /// </summary>
    /// <param name="noticeMsg"></param>
    public void setNoticeData(string noticeMsg)
    {
        // Only queues the text; nothing plays until the banner is enabled or ShowPanel runs.
        mNoticeList.Add(noticeMsg);
    }

    /// <summary>
    /// 添加公告 并显示
    /// </summary>
    /// <param name="noticeMsg"> 公告消息内容 </param>
    public static void ShowPanel(string noticeMsg)
    {
        mNoticeList.Add(noticeMsg);
        ShowPanel();
    }

    /// <summary>
    /// 直接显示
    /// </summary>
    public static void ShowPanel() {
        // Loads a banner only when none exists, none is loading and NewBie.Step is at least 380;
        // otherwise the text waits in the queue.
        if (instance == null && !mLoading && NewBie.Step >= 380) {
            mLoading = true;
            ResourceCtr.DownLoad("prefabs/MainMenu/NoticeMsgUI", delegate(UnityEngine.Object prefab)
            {
                mLoading = false;
                GameObject uiRoot = GameObject.Find("/新界面");
                if (uiRoot != null)
                {
                    // The new object's Awake sets instance (Scheduler.Call runs at once).
                    GameObjectLoader.InstantiateLayer(prefab as GameObject, uiRoot.transform);
                }
                // Without the parent no banner was made.
                if (instance == null)
                {
                    return;
                }
                instance.gameObject.SetActive(true);
                if (SceneM.CurrScene == "Combat")
                {
                    instance.gameObject.transform.localPosition = new Vector3(0.5f, 50.5f,0);
                }
                else
                {
                    instance.gameObject.transform.localPosition = new Vector3(45.5f, -40.5f, 1000);
                }

            });
        }
    }

    void OnEnable()
    {        
        if (mNoticeList.Count < 1)        
        {
            return;
        }
        SetCntList();
    }

    /// <summary>
    /// 设置公告内容
    /// </summary>
    void SetCntList()
    {
        if (mNoticeList.Count < 1)
        {
            return;
        }

        // The slide starts only from the untouched start position, so re-enabling the banner after
        // it has slid does not restart the slide.
        if (bgTexture.transform.localPosition == bgStartPos)
        {
            MoveBgTextur();
            MoveBgChatIcon();
        }

    }

    /// <summary>
    /// 背景图片 移动
    /// </summary>
    void MoveBgTextur()
    {
        Coroutine.DispatchService(_MoveBgTextur(), gameObject);
    }

    IEnumerator _MoveBgTextur()
    {
        float high = gameObject.GetComponent<UIPanel>().clipRange.y;
        // Descends bgSpeed (150) units per second and is clamped at the clip range's y so it never
        // overshoots.
        while (bgTexture != null && bgTexture.transform.localPosition.y > high)
        {
            var pos = new Vector3(bgTexture.transform.localPosition.x, bgTexture.transform.localPosition.y - Time.deltaTime * bgSpeed, bgTexture.transform.localPosition.z);

            if (pos.y < high)
            {
                pos.y = high;
            }

            bgTexture.transform.localPosition = pos;

            yield return null;
        }
        if (!IsPlaying)
        {
            IsPlaying = true;
            ShowInfo();
        }
    }

    /// <summary>
    /// 背景图片 聊天图标移动
    /// </summary>
    void MoveBgChatIcon()
    {
        Coroutine.DispatchService(_MoveBgChatIcon(), gameObject);
    }

    IEnumerator _MoveBgChatIcon()
    {
        float high = gameObject.GetComponent<UIPanel>().clipRange.y;
        while (bgChatIcon != null && bgChatIcon.transform.localPosition.y > high)
        {
            // The icon copies the background's y each frame, so the two stay aligned while
            // sliding.
            var pos = new Vector3(bgChatIcon.transform.localPosition.x, bgTexture.transform.localPosition.y, bgChatIcon.transform.localPosition.z);

            if (pos.y < high)
            {
                pos.y = high;
            }

            bgChatIcon.transform.localPosition = pos;

            yield return null;
        }
        // Both slide coroutines reach this point; only the first one to finish starts the scroll.
        if (!IsPlaying)
        {
            IsPlaying = true;
            ShowInfo();
        }
    }

    /// <summary>
    /// 展示公告消息
    /// </summary>
    void ShowInfo()
    {
        Coroutine.DispatchService(_ShowInfo(), this.gameObject, delegate() { IsPlaying = false; });
    }

    IEnumerator _ShowInfo()
    {
        bgRightMask.gameObject.SetActive(true);
        IsPlaying = true;

        cnt.text = string.Empty;
        cnt.text = mNoticeList[0];

        if (string.IsNullOrEmpty(cnt.text))
        {
            yield return null;
        }

        if (curPos != Vector3.zero)
        {
            cnt.transform.localPosition = curPos;
        }

        // The scroll ends once x passes -width - 200; a 300-wide text stops at x -500, so it has
        // fully left before the next notice begins.
        float width = cnt.font.CalculatePrintedSize(cnt.text, true, UIFont.SymbolStyle.Colored).x * cnt.font.dynamicFontSize;

        while (cnt != null && cnt.transform.localPosition.x > -width - 200)
        {
            // Dividing by timeScale cancels the scaling in deltaTime, so the scroll speed does not
            // change when game time is slowed or sped up.
            curPos = new Vector3(Mathf.CeilToInt(cnt.transform.localPosition.x - Time.deltaTime * speed / Time.timeScale), cnt.transform.localPosition.y, cnt.transform.localPosition.z);
            cnt.transform.localPosition = curPos;

            yield return null;
        }

        if (mNoticeList.Count > 0)
        {
            mNoticeList.RemoveAt(0);
        }

        curPos = Vector3.zero;
        IsPlaying = false;

        if (mNoticeList.Count == 0)
        {
            // After this, instance compares equal to null under Unity's rules, so the next
            // ShowPanel loads a fresh banner.
            Destroy(this.gameObject);
            yield return null;
        }
        else 
        {
            cnt.transform.localPosition = startPos;
            ShowInfo();
        }
    }

    public static void Recover()
    {
        // With an empty queue nothing is shown. An existing banner is re-enabled so OnEnable
        // resumes it; otherwise a new one is loaded.
        if (mNoticeList.Count == 0) 
        {
            return;
        }

        if (instance != null)
        {
            instance.gameObject.SetActive(true);
        }
        else
        {
            ShowPanel();
        }
    }
}
