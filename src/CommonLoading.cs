/*
 * Shows and hides a loading screen that survives scene loads and is reached through the static
 * accessor, which returns the instance stored in Awake. PlayPrepareAni activates the object and
 * plays the fade components flagged "in". PlayEndAni plays the "out" fades, but only while the
 * object is active. bPlaying is set when either fade starts and cleared when its coroutine
 * finishes, and IsPlaying also needs the object to be active.
 */
using System.Collections;
using UnityEngine;


public class CommonLoading : MonoBehaviour , ILoading
{
	private bool bPlaying;
	public GameObject background;
	public LoadingTip tip;
	private static CommonLoading instance;

	public static CommonLoading New()
	{
		return instance;
	}

	public void PlayPrepareAni()
	{
		bPlaying = true;
		this.gameObject.SetActive(true);
		Coroutine.DispatchService(_PlayPrepareAni(), this.gameObject, () => {
			bPlaying = false;
		});
	}

	public void PlayEndAni()
	{
		if (this.gameObject.activeInHierarchy) {
			bPlaying = true;
			Coroutine.DispatchService(_PlayEndAni(), this.gameObject, () => {
				bPlaying = false;
			});
		}
	}

	public bool IsPlaying()
	{
		return bPlaying && this.gameObject.activeInHierarchy;
	}

	public void TryDestroy()
	{
		this.gameObject.SetActive(false);
	}

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this.gameObject);
		this.gameObject.SetActive(false);
        DontDestroyOnLoad(this.transform.root.gameObject);
    }

	IEnumerator _PlayPrepareAni()
	{
        tip.SetupLoadingTip();

		NGUI_Fade fade = null;
		// If several components carry the "in" flag, each is played but only the last one found is
		// waited on.
		foreach (NGUI_Fade c in this.GetComponents<NGUI_Fade>()) {
			if (c.flag == "in") {
				c.Play();
				fade = c;
			}
		}

		while(!fade.isEnd)
		{
			yield return null;
		}

		bPlaying = false;
	}

	IEnumerator _PlayEndAni()
	{
		NGUI_Fade fade = null;
		foreach (NGUI_Fade c in this.GetComponents<NGUI_Fade>()) {
			if (c.flag == "out") {
				c.Play();
				fade = c;
			}
		}

		while(!fade.isEnd)
		{
			yield return null;
		}

		bPlaying = false;
	}
}
