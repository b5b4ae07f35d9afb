/*
 * Makes the background UITexture on this object pulse now and then. A copy of it, a sibling named
 * "<name>(fadeClone)" at z -10, starts opaque while the background drops to alpha 0.6. The copy
 * then fades and grows until it is invisible, and is reset to the background's scale. Update
 * starts a new pulse once timeSpace Logic.GameUtil.Tick units have passed since ti, the time the
 * last pulse ended or cloning failed. isPlaying blocks overlapping runs. The name
 * "<name>(fadeClone)" is also the coroutine key, which lets OnDestroy stop the coroutine and
 * destroy the copy.
 */
using UnityEngine;
using System.Collections;

/**
 * 贴图缩放淡出.
 * 挂接指定Background Texture背后(需要Background贴图有空白区域),并用于显示;
 * 调用StartFade()方法开始淡出动画;
 * 当isPlaying为true时,表明正在播放动画;
 * **/
public class TextureScaleFade : MonoBehaviour
{
	private UITexture background;
	public float colorSpeed = 3.0f;
	public float scaleSpeed = 50f;
	public float endColorSpeed = 1.0f;
	public float endScaleSpeed = 50f;
	public float spot = 0.5f;
	public float timeSpace=2000;
	public float mulNum=1.2f;
	public bool isPlaying = false;
	private int ti;
	private UITexture effect;
    #region 私有方法
	
	/// <summary>
	/// True when either texture is missing or the copy's x scale has reached mulNum times the
	/// background's; with 100 and 1.2, growth stops at 120.
	/// </summary>
	private bool isBeyond {
		get {
			if (background != null && effect !=null) {				
				return effect.transform.localScale.x >= background.transform.localScale.x * mulNum;
			}
			return true;
		}
	}
	
	void Awake() {
		if (gameObject.GetComponent<TextureScaleFade>() == null) {
			gameObject.AddComponent<TextureScaleFade>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		Scheduler.Call(delegate(){
			// ti starts at 0, so the first pulse waits until Tick reaches timeSpace.
			if (Logic.GameUtil.Tick - ti <timeSpace) {
				return;
			}
			StartFade();

		});
	}
	
	void OnDestroy() {
		Scheduler.Call(delegate(){
			DeleteClone();

		});
	}
	
	private void DeleteClone() {
		if (gameObject == null || gameObject.transform.parent == null) {
			return;
		}
		
		// The copy is found by name as a child of this object's parent, which is where
		// CloneBackground put it.
		GameObject fadeClone = U3DUtil.FindChild(gameObject.transform.parent.gameObject, string.Format("{0}(fadeClone)", background.name));
		if (fadeClone != null) {
			Coroutine.Stop(string.Format("{0}(fadeClone)", background.name));
			U3DUtil.DelayDestroy(fadeClone);
		}
	}
    #endregion

	public void StartFade() {
		// Reads the background again on each call, since isBeyond and initScale depend on it.
		background = gameObject.GetComponent<UITexture>();
		if (background != null && !isPlaying) {		
			Coroutine.DispatchService(_StartFade(),gameObject,null,string.Format("{0}(fadeClone)", background.name));
		}
	}
	
	/// <summary>
	/// 初始缩放系数.
	/// </summary>
	/// <value>The init scale.</value>
	private Vector3 initScale {
		get {
			if (background != null) {
				return background.transform.localScale;
			}
			return new Vector3(0f, 0f, 0f);
		}
	}
	
	private IEnumerator _StartFade() {
		if (gameObject == null) {
			yield break;	
		}
		
		isPlaying = true;
		if (effect == null) {
			effect = CloneBackground();
		}
		
		if (effect == null) {
			ti = Logic.GameUtil.Tick;
			yield break;
		}
		
		// If the background texture has changed, the copy takes it and waits 1000 via
		// WaitForMSeconds before the pulse.
		if(gameObject.GetComponent<UITexture>().mainTexture != effect.mainTexture) {
			
			effect.mainTexture = gameObject.GetComponent<UITexture>().mainTexture;
			yield return new WaitForMSeconds(1000f);	
		}
	
		if (effect.mainTexture == null) {
			effect.gameObject.SetActive(false);
		} else {
			effect.gameObject.SetActive(true);
		}
		Color tempColor = background.color;
		effect.color = new Color(tempColor.r, tempColor.g, tempColor.b, 1.0f);
		background.color = new Color(tempColor.r, tempColor.g, tempColor.b, 0.6f);
		
		// Quick phase: alpha drops by colorSpeed per second from 1 to spot; 3.0 and 0.5 take about
		// 0.17 s.
		while (effect.color.a > spot) {
			effect.color = new Color(tempColor.r, tempColor.g, tempColor.b, effect.color.a - Time.deltaTime * colorSpeed);
			if (!isBeyond) {
				effect.transform.localScale = new Vector3(effect.transform.localScale.x + Time.deltaTime * scaleSpeed, effect.transform.localScale.y + Time.deltaTime *  scaleSpeed, effect.transform.localScale.z + Time.deltaTime * scaleSpeed);
			}
			yield return null;
		}
		
		// Slow phase: with endColorSpeed 1.0, going from 0.5 to 0 takes about 0.5 s, and the copy
		// keeps growing until isBeyond.
		while (effect.color.a > 0.0f) {
			effect.color = new Color(tempColor.r, tempColor.g, tempColor.b, effect.color.a - Time.deltaTime * endColorSpeed);
			if (!isBeyond) {
	  				effect.transform.localScale = new Vector3(effect.transform.localScale.x + Time.deltaTime * endScaleSpeed, effect.transform.localScale.y + Time.deltaTime * endScaleSpeed, effect.transform.localScale.z + Time.deltaTime * endScaleSpeed);	
			}			
			yield return null;
		}
		
		effect.alpha = 0;
		// Going back to the background's scale lets the next pulse start from the same size.
		effect.transform.localScale = new Vector3(initScale.x, initScale.y, initScale.z);
		isPlaying = false;
		ti = Logic.GameUtil.Tick;
	}
	
	/// <summary>
	/// 克隆背景
	///	注:克隆出的对象免装载所有组件
	/// </summary>
	/// <returns>The background.</returns>
	private UITexture CloneBackground() {
		if (gameObject == null || background == null) {
			return null;	
		}
		
		Color tempbackgroundColor = background.color;
		
		// The object's name matches the key used by StartFade and DeleteClone.
		GameObject effect = new GameObject(string.Format("{0}(fadeClone)", background.name));
		effect.transform.parent = this.transform.parent;
		UITexture cloneTexture = effect.AddComponent<UITexture>();
		cloneTexture.shader = Shader.Find("Unlit/Transparent Colored");
		cloneTexture.mainTexture = background.mainTexture;
		cloneTexture.MakePixelPerfect();
		cloneTexture.color = new Color(tempbackgroundColor.r, tempbackgroundColor.g, tempbackgroundColor.b, 1.0f);
		// Copies the background's x and y and sets z to -10.
		effect.transform.localPosition = new Vector3(background.transform.localPosition.x, background.transform.localPosition.y, -10);
		
		return cloneTexture;
	}
}
