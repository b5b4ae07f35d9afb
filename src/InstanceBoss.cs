/*
 * Shows the boss result from the score entry at bossPath. The object hides itself when that entry
 * is missing; otherwise it loads the icon of the first listed class id asynchronously. A win swaps
 * the texture's shader, and any other result hides every cross effect.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

/// <summary>
/// viewType=10
/// 4.	如果boss战赢了，boss的头像正常显示，十字架出现若干减小到正常大小的动画
/// 5.	如果没赢，boss没有十字架，显示灰色效果
/// </summary>
public class InstanceBoss : MonoBehaviour {

	public List<CrossAnimEffect> cross;
	public UITexture texture;
	public string bossPath = "score_table/combat/boss";
	
	void Start () {
		Scheduler.Call (delegate() {
			
			Dbase score = InstanceM.GetScore ();
			LPCValue boss = score.Query (bossPath);
			if(boss == null) {
				this.gameObject.SetActive(false);
				return;
			}
			
			int classId = 0;
			// Without a non-empty "ids" array, classId stays 0 and the icon for that id is still
			// requested.
			if(boss.AsMapping["ids"] != null && boss.AsMapping["ids"].IsArray && boss.AsMapping["ids"].AsArray.Count > 0) {
				classId = boss.AsMapping["ids"].AsArray[0].AsInt;
			}
			ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(classId), delegate(UnityEngine.Object ob) {
				if(texture != null) {
					texture.mainTexture = ob as UnityEngine.Texture;
				}
			});	
			
			if(boss.AsMapping["win"]!=null && boss.AsMapping["win"].AsInt == 1) {
				texture.shader = Shader.Find("Unlit/Transparent Colored");
			} else {
				foreach(CrossAnimEffect c in cross) {
					c.gameObject.SetActive(false);
				}
			}
		});		

	}
}
