/*
 * Adding this component fades an object's NGUI widgets to the alpha value, and removing it
 * restores their saved colors. StartTransparent skips objects that already have the component.
 * StopTransparent destroys it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TransparentCtr : MonoBehaviour {
	public float alpha = 0.5f;

	/// <summary>
	/// Original colors keyed by widget, filled during the deferred Awake work. Only widgets
	/// recorded here are restored.
	/// </summary>
	private Dictionary<UnityEngine.Object, Color> olds = new Dictionary<UnityEngine.Object, Color>();
	public static void StartTransparent(GameObject ob){
		if (ob.GetComponent<TransparentCtr>() != null) {
			return;
		}// 避免重复加组件
		ob.AddComponent<TransparentCtr>();
	}

	public static void StopTransparent(GameObject ob){
		TransparentCtr ctr = ob.GetComponent<TransparentCtr>();
		if (ctr != null) {
			GameObject.Destroy(ctr);
		}
	}
	
	/// <summary>
	/// Each widget keeps its RGB values; only alpha is replaced.
	/// </summary>
	private void Awake(){
		Scheduler.Call (delegate() {
			// 取该物体下面所有的Widget
			foreach (UIWidget widget in  U3DUtil.GetComponentsInChildren<UIWidget>(gameObject) ){
				olds[widget] = widget.color;
				widget.color = new Color( widget.color.r, widget.color.g, widget.color.b, alpha);
			}
			UIWidget theOne = GetComponent<UIWidget>();
			if(theOne != null){
				olds[theOne] = theOne.color;
				theOne.color = new Color( theOne.color.r, theOne.color.g, theOne.color.b, alpha);
            }
		});
	}

	/// <summary>
	/// Widgets added after the fade are not in olds and keep their current color.
	/// </summary>
	private void OnDestroy(){
		Scheduler.Call (delegate() {
			// 取该物体下面所有的Widget
			foreach (UIWidget widget in  U3DUtil.GetComponentsInChildren<UIWidget>(gameObject) ){
				if(olds.ContainsKey(widget)){
					widget.color = olds[widget];
				}
			}
			UIWidget theOne = GetComponent<UIWidget>();
			if(theOne != null && olds.ContainsKey(theOne)){
				theOne.color = olds[theOne];
			}
		});
	}
}
