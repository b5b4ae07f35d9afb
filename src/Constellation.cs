/*
 * Shows a star pattern and a tinted background texture for a numbered constellation. Awake defers
 * its setup through Scheduler.Call. That setup finds the "Stars" and "Background" children, adds
 * LineageRandomPlayer to the stars, hides every star and records the background color.
 * SetPoint(id, level, max) lights stars "1" to "level" and downloads the texture, with alpha set
 * from level/max. SetPoint(level) lights one star and plays its animation. UpdatePoint runs
 * ShowEffect, which lights a star, fades and grows a cloned background, and then sets the
 * background alpha.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Constellation : MonoBehaviour
{
	/// <summary>
	/// Background color recorded in Awake; its rgb is reused by every later tint, so only alpha
	/// changes.
	/// </summary>
	private Color color;
	
	public GameObject stars;
	public UITexture background;
	public float colorSpeed = 1.0f;
	public float scaleSpeed = 300f;
	
	void Awake()
	{
		Scheduler.Call(delegate() {
			stars = U3DUtil.FindChild(gameObject, "Stars");
			background = U3DUtil.FindChild(gameObject, "Background").GetComponent<UITexture>();
			stars.AddComponent<LineageRandomPlayer>();
			Clear();
			color = background.color;
			background.color = new Color(color.r, color.g, color.b, 0.4f);
		});
	}
	
	// --
	// DESC:  清除所有显示图案
	// ARGS:
	// RET:
	// --
	public void Clear()
	{
		// Called before the deferred Awake setup has assigned stars, this does nothing.
		if(stars == null) return;
		foreach(Transform trans in stars.transform) {
			trans.gameObject.SetActive(false);
		}
	}
	
	// --
	// DESC:  通过星座编号设置显示
	// ARGS:
	// RET:
	// --
	public void SetPoint(int id, int level, int max)
	{
		Clear();
		// Stars are children named by 1-based numbers; level 0 lights none and missing names are
		// skipped.
		for(int i = 1; i <= level; i++) {
			GameObject ob = U3DUtil.FindChild(stars, i.ToString());	
			if(ob != null) {
				ob.SetActive(true);
			}
		}
		
		if(background == null) return;
		
		// Background stays at 0.4 alpha until the downloaded texture arrives.
		background.alpha = 0.4f;
		ResourceCtr.DownLoad(@"Textures/LineageIcon/" + @"lineage_" + id.ToString(),delegate(Object ob){
			if(background != null) {
				
				background.mainTexture = ob as Texture;
				// Example: level 3 of max 10 gives 0.4 + 0.6*0.3 = 0.58; level equal to max gives
				// full alpha 1.0.
				background.alpha = 0.4f + 0.6f*(float)level/(float)max;
			}
		},ResourceCtr.PRIORITY.HIGHT);
	}
	
	public void SetPoint(int level)
	{
		GameObject ob = U3DUtil.FindChild(stars, level.ToString());	
		if(ob != null) {
			ob.SetActive(true);
			if(ob.GetComponent<Animation>() != null) {
				ob.GetComponent<Animation>().Play();
			}
		}
	}
	
	public void UpdatePoint(int level, int max)
	{
		Coroutine.DispatchService(ShowEffect(level, max), gameObject);
	}
	
	IEnumerator ShowEffect(int level, int max)
	{
		yield return null;
		
		GameObject ob = U3DUtil.FindChild(stars, level.ToString());	
		if(ob != null) {
			ob.SetActive(true);
		}
		
		UITexture effect = CloneBackground();
		
		// Each frame alpha drops by deltaTime*colorSpeed and scale grows by deltaTime*scaleSpeed;
		// with colorSpeed 1 the fade from alpha 1 lasts about one second.
		while(effect.color.a > 0) {
			effect.color = new Color(color.r, color.g, color.b, effect.color.a - Time.deltaTime*colorSpeed);
			effect.transform.localScale = new Vector3(
				effect.transform.localScale.x + Time.deltaTime*scaleSpeed,
				effect.transform.localScale.y + Time.deltaTime*scaleSpeed,
				effect.transform.localScale.z + Time.deltaTime*scaleSpeed);
			
			yield return null;
		}
		
		U3DUtil.DelayDestroy(effect.gameObject);
		
		// Same alpha formula as SetPoint, so the background ends where a fresh SetPoint would put
		// it.
		background.color = new Color(color.r, color.g, color.b, 0.4f + 0.6f*(float)level/(float)max);
	}
	
	private UITexture CloneBackground()
	{
		GameObject effect = new GameObject("effect");
		effect.transform.parent = transform;
		effect.transform.localScale = background.transform.localScale;
		
		UITexture texture = effect.AddComponent<UITexture>();
		texture.shader = background.shader;
		texture.mainTexture = background.mainTexture;

		// Clone starts 40% larger than the background at full alpha, sharing its texture and
		// shader.
		effect.transform.localScale *= 1.4f;
		
		texture.color = new Color(color.r, color.g, color.b, 1.0f);
		effect.transform.localPosition = new Vector3(background.transform.localPosition.x, background.transform.localPosition.y,
			-10);
		return texture;
	}
}
