/*
 * Plays a shrink-in animation on this object. After a scheduled call, it inflates the current
 * scale by multiScale and tweens back to the original scale. The UISprite becomes fully opaque
 * when the tween starts.
 */
using UnityEngine;
/// <summary>
/// 十字架缩放动画效果，表现敌人被打倒
/// </summary>
public class CrossAnimEffect  : MonoBehaviour  {
	Vector3 orginScale;
	Vector3 destScale;
	
	public UITexture headIcon;
	public float multiScale = 2f;
	public iTween.EaseType type = iTween.EaseType.easeOutBack;
	public float delay = 0.4f;
	
	void Start () {
		Scheduler.Call (delegate() {
			destScale = gameObject.transform.localScale;
			// With multiScale 2 and a scale of (1,1,1), the tween runs from (2,2,2) down to
			// (1,1,1) over 0.15 seconds, after delay.
			orginScale = new Vector3(destScale.x * multiScale , destScale.y * multiScale , destScale.z * multiScale);
			gameObject.transform.localScale = orginScale;
			iTween.ValueTo (gameObject,iTween.Hash("delay",delay,"from", orginScale, "to",destScale, "easetype",type,"onstart",
				"onStart", "oncomplete", "onComplete", "onupdate", "ScaleSprite", "time", 0.15f));
		});
	}
	
	void onStart(){
		gameObject.GetComponent<UISprite> ().alpha = 1;
	}
	
	void onComplete(){
	}
	
	private void ScaleSprite(Vector3 size) {
		gameObject.transform.localScale = size;
	}
}
