/*
 * Lists defeated enemy groups as stacked EnemyTeam rows. The first pass walks the combat mapping
 * for named groups whose win is 1, skipping reserved keys. The second pass reads the "normal"
 * entry and makes one row per named class id. A shared counter pos sets each row's vertical offset
 * and alternates blue and red backgrounds, and red rows are nudged right by offset.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using System.Collections.Generic;

/// <summary>
/// viewType=8
/// 普通小怪的显示  一个类型2个头像
/// </summary>
public class InstanceEnemyTeamSkills : MonoBehaviour {
	LPCMapping enemyMapping;
	public string path = "score_table/combat/";
	public EnemyTeam prefab;
	public float yDistance = 100;
	public float offset = 15;
	public float delayOffset = 0.1f;
	
	void Start () {
		Scheduler.Call (delegate() {
			
			Dbase dbase = InstanceM.GetScore ();
			if(dbase.Query (path) == null){
				return;
			}
			
			enemyMapping = dbase.Query (path).AsMapping;
			if (enemyMapping == null) {
				return;
			}
			
			int pos = 0;
			
			// These keys hold other results rather than named enemy groups, so the first pass
			// skips them.
			List<string> list = new List<string >(){ "normal", "hidden" , "boss" , "attrib_bonus"};
			
			foreach (string key in enemyMapping.Keys) {
				
				if(list.Contains (key))
					continue;
				LPCMapping dic = enemyMapping[key].AsMapping;
				if(dic!=null && dic["win"]!=null && dic["win"].AsInt == 1) {
					GameObject g = GameObjectLoader.InstantiateLayer(prefab.gameObject, gameObject.transform);
					g.SetActive(true);
					Vector3 basePos = g.transform.localPosition;
					// Rows move down by yDistance per earlier row; with yDistance 100, the third
					// row (pos 2) sits 200 units below the prefab position.
					g.transform.localPosition = new Vector3(basePos.x, basePos.y - pos * yDistance, basePos.z);
					LPCArray ids = dic["ids"].AsArray ;
					
					// 只有此处会变化
					g.transform.localPosition = new Vector3(basePos.x, basePos.y - pos * yDistance, basePos.z);
					// Even rows are blue; odd rows are red and shifted right by offset.
					if(pos%2 == 0) {
						g.transform.localPosition = new Vector3(g.transform.localPosition.x, basePos.y - pos * yDistance, g.transform.localPosition.z);
						g.GetComponent<EnemyTeam>().SetBlueColor();
					} else {
						g.transform.localPosition = new Vector3(g.transform.localPosition.x + offset, basePos.y - pos * yDistance, g.transform.localPosition.z);
						g.GetComponent<EnemyTeam>().SetRedColor();
					}
					
					g.GetComponent<EnemyTeam>().FillTheTeam(ids);
					// Named groups and normal monsters get different color tags in their names, so
					// the two passes can be told apart.
					g.GetComponent<EnemyTeam>().SetTeamName("[46bfb8]"+key);
					
					pos++;
				}
			}
			
			
			
			
			
			// 普通怪按等级集合 显示 2个头像
			
			foreach (string key in enemyMapping.Keys) {
				if (key.Equals ("normal")) {
					LPCMapping dic = enemyMapping[key].AsMapping;
					if (dic != null) {
						// Each key here is a class id and its value is the monster count. A class
						// without a "name" property gets no row and does not advance pos.
						foreach (int classid in dic.Keys) {
							int classId = classid;
							LPCValue v = PropertyM.BasicQuery (classId, "name");
							if(v==null)
							{
								continue;
							}
							string name = v.AsString;
							int count = dic[classid].AsInt;
							GameObject g_normal = GameObjectLoader.InstantiateLayer(prefab.gameObject, gameObject.transform);
							g_normal.SetActive(true);
							Vector3 basePos = g_normal.transform.localPosition;
							
							g_normal.transform.localPosition = new Vector3(basePos.x, basePos.y - pos * yDistance, basePos.z);
							if(pos%2 == 0) {
								g_normal.GetComponent<EnemyTeam>().SetBlueColor();
								g_normal.transform.localPosition = new Vector3(g_normal.transform.localPosition.x, basePos.y - pos * yDistance, g_normal.transform.localPosition.z);
							} else {
								g_normal.GetComponent<EnemyTeam>().SetRedColor();
								
								g_normal.transform.localPosition = new Vector3(g_normal.transform.localPosition.x+offset, basePos.y - pos * yDistance, g_normal.transform.localPosition.z);
							}
							
							g_normal.GetComponent<EnemyTeam>().FillTheTeam (classId, count);
							g_normal.GetComponent<EnemyTeam>().SetTeamName("[ffc75a]" + name);
							
							pos++;
							
						}
					}
				}
			}
		});
			
	}
}
