/*
 * A combat loading overlay that survives scene loads. New instantiates it from a prefab.
 * PlayPrepareAni puts the battle background on every plane and shows the effect. PlayEndAni plays
 * the effect's end clip, and IsPlaying reports whether that clip is still running. Update rescales
 * it to the screen each frame.
 */
using System.Collections;
using UnityEngine;

public class CombatLoading : MonoBehaviour, ILoading
{
	public GameObject[] planeObs;
	public GameObject effectOb;
	
	bool bPlaying = false;

	public static CombatLoading New()
	{
		GameObject template = ResourceLoader<GameObject,DefaultParser>.RawObject("prefabs/loading/combatLoading");
		GameObject ob = GameObjectLoader.Instantiate(template, null) ;
		return ob.GetComponent<CombatLoading>();
	}
 
	public void PlayPrepareAni()
	{
		// Outside ARENA status, a fresh screenshot replaces the shared BattleField.background
		// before it is used.
		if (!Logic.ME.user.status.CheckStatus("ARENA"))
		{
			BattleField.background = U3DUtil.ScreenShot(true);
		}
		
		Texture background = BattleField.background; ;
		foreach (GameObject plane in planeObs)
		{
			plane.renderer.material.mainTexture = background;
		}
		
		Vector3 scale = this.transform.localScale;
		// Stretches x by the aspect ratio times 3/4, so a 16:9 screen gives about 1.333 times the
		// old x.
		this.transform.localScale = new Vector3(scale.x * ((float) Screen.width / Screen.height) * (3.0f / 4.0f), scale.y, scale.z);
		
		U3DUtil.SetActive(effectOb, true);
	}
	
	public void PlayEndAni()
	{
		// Set before dispatch, so IsPlaying already returns true on the call that starts the clip.
		bPlaying = true;
		Coroutine.DispatchService(_PlayEndAni(), gameObject, null, string.Empty);
	}
	
	public bool IsPlaying()
	{
		return bPlaying;
	}

	IEnumerator _PlayEndAni()
	{
		string AnimationName = "ef_ui_003_004";
		// A missing clip ends at once with bPlaying cleared, so callers waiting on IsPlaying don't
		// hang.
		if (effectOb.animation.GetClip(AnimationName) == null)
		{
			bPlaying = false;
			yield break;
		}
		
		effectOb.animation.CrossFade(AnimationName);
		
		while (effectOb.animation.IsPlaying(AnimationName))
		{
			yield return null;
		}
		
		bPlaying = false;
	}

	void Awake() {
		Scheduler.Call(delegate(){
			// Both the root and this object are kept across scene loads.
			DontDestroyOnLoad(gameObject.transform.root.gameObject);
			DontDestroyOnLoad(gameObject);
			U3DUtil.SetActive(effectOb, false);
		});
	}
	
	// Update is called once per frame
	void Update () {
		Scheduler.Call(delegate(){
			float width = Screen.width;
			float height = Screen.height;
			if (width / height >= 1.3333334f) {
				transform.localScale = new Vector3((width / ((height / 768.0f) * 1024)), 1, 1);
			} else {
				// Narrower than 4:3: x and z shrink by width*768/height/1024, and y is divided
				// back to 1; an 800x800 screen gives (0.75, 1, 0.75).
				float scale = (width * 768 / height) / 1024;
				Vector3 newScale = Vector3.one * scale;
				newScale.y = newScale.y / scale;
				transform.localScale = newScale;	
			}

		});
	}
	
	public void TryDestroy() {
		GameObject.Destroy(this.gameObject);
	}
}
