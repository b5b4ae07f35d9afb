/*
 * Popup under the main camera that shows a single grace reward, either experience or money, with
 * its icon and amount. Open loads the prefab and hands it the reward array. Start then wires the
 * close button and draws the reward, and closing plays the close button's Reduce component before
 * destroying the popup.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class MiracleGraceClue : MonoBehaviour {
	private LPCValue para;
	
	public static void Open(LPCValue para) {
		// Only one popup may exist. The check is repeated inside the download callback, so a popup
		// created before the callback runs is not duplicated.
		if (Camera.main.GetComponentInChildren<MiracleGraceClue>() != null) {
			return;
		}
		
		ResourceCtr.DownLoad("prefabs/miracle/MiracleGraceClue", delegate(UnityEngine.Object ob) {
			if (Camera.main.GetComponentInChildren<MiracleGraceClue>() != null) {
				return;
			}
			
			GameObject go = GameObjectLoader.Instantiate((ob as GameObject), Camera.main.transform);
			
			go.GetComponent<MiracleGraceClue>().para = para;
		}, ResourceCtr.PRIORITY.NORMAL);
	}		
	
	
	void Start() {
		Scheduler.Call(delegate() {
			GameObject closeBtn = U3DUtil.FindChild(gameObject, "close");
			closeBtn.GetComponent<CButton>().ClickHandler += delegate(GameObject sender) {  // 模拟 click 事件
				// 关闭
				Coroutine.DispatchService(_Close(), gameObject);			
			};
			
			Redraw();
		});
	}
	
	
	private void Redraw() {
		// Without a non-empty reward array the popup logs the error and removes itself.
		if (para == null || !para.IsArray || para.AsArray.Count == 0) {
			App.log.Print("错误：没有神恩奖励信息");			
			
			Destroy(gameObject);
			
			return;
		}
		
		LPCValue item = para.AsArray[0];
		
		// The key loop leaves key as the last key of the first reward's mapping. For a one-entry
		// mapping such as exp: 200, that gives key "exp" and amount 200.
		string   key    = string.Empty;
		int      amount = 0;
		
		// 遍历KEY值
		foreach (string p in item.AsMapping.Keys) {
			key = p;
		}
		
		// 找到当前件值
		LPCValue value = item.AsMapping[key];
		if (value != null) {
			amount = value.AsInt;
		}
		
		GameObject iconObj   = U3DUtil.FindChild(gameObject, "icon");
		GameObject countObj  = U3DUtil.FindChild(gameObject, "count");
		
		// Any key other than exp is shown with the money icon and text.
		if (key.Equals("exp")) {
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("exp"), delegate(UnityEngine.Object texture) {
				if (iconObj != null) {
					iconObj.renderer.material.mainTexture = texture as Texture;
				}
			}, ResourceCtr.PRIORITY.NORMAL);
			countObj.GetComponent<StyledText>().refreshText("#3" + L.MiracleGraceClue_1 + " x " + amount);
		} else {
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("money"), delegate(UnityEngine.Object texture) {
				if (iconObj != null) {
					iconObj.renderer.material.mainTexture = texture as Texture;
				}
			}, ResourceCtr.PRIORITY.NORMAL);
			countObj.GetComponent<StyledText>().refreshText("#3" + L.MiracleGraceClue_2 + " x " + amount);
		}
	}
	
	
	private IEnumerator _Close() {
		Reduce clueRe = U3DUtil.FindChild(gameObject, "close").GetComponent<Reduce>();		
		clueRe.Play();
		// Waits one frame at a time until the Reduce component on the close button reports isEnd.
		while (!clueRe.isEnd) {
			yield return null;
		}
		
		DestroyImmediate(gameObject);
	}
}
