/*
 * Persistent singleton that drives three newbie overlays: a mask object, a blocking collider and a
 * black fade texture. The collider stays enabled for at most maxTime seconds. ShowModel(true)
 * resets that shared static timer to 10, and Update counts it down while the collider is enabled,
 * disabling the collider at zero. ShowModel(false) zeroes the timer, so Update stops counting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

/// <summary>
/// 新手指引-模型+时装遮罩
/// </summary>
public class NewbieModelPanel: MonoBehaviour {
	public static NewbieModelPanel singleton;
    static float maxTime = 10.0f;
	Collider col;
    public UITexture black;
    public GameObject mask;
	
	void Awake(){
		singleton = this;
		col = GetComponent<Collider>();//有屏蔽
		DontDestroyOnLoad(this.gameObject);
	}

    void Update()
    {
        if (maxTime > 0 && col.enabled)
        {
            maxTime -= Time.deltaTime;
            if (maxTime <= 0)
            {
                col.enabled = false;
            }
        }
    }
	
	public static void ShowMask(){
		singleton.mask.SetActive ( true );
	}
	
	public static void HideMask(){
		singleton.mask.SetActive ( false );
	}

    public static void ShowModel(bool show)
    {
        if (singleton != null && singleton.col != null)
        {
            if (show) maxTime = 10.0f;
            else maxTime = 0;
            singleton.col.enabled = show;
        }
    }
	
	public static void ShowBlack(){
		if( singleton==null || singleton.black==null )
			return ;
        singleton.StartShowBlack();
	}

	public static void HideBlack(){
		if( singleton==null || singleton.black==null )
			return ;
		singleton.black.gameObject.SetActive( false );
	}

    void StartShowBlack()
    {
        Coroutine.DispatchService(_ShowBlack(), this.gameObject);
    }
	IEnumerator _ShowBlack(){
		black.gameObject.SetActive( true );
		UITexture tex = singleton.black;
		tex.alpha = 0;
		// Alpha rises by 0.8 per second, so the fade from 0 to past 1 takes about 1.25 seconds.
		while( tex.alpha <= 1.0f ){
			tex.alpha += Time.deltaTime *0.8f;
			yield return null;
		}
	}
}
