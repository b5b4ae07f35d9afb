/*
 * At setup, deferred through Scheduler.Call, places a prefab copy under slots 1 to 10 of the RB
 * group with Init(1,i) and of the LT group with Init(2,i), then updates all MapFighterInfo.
 */
using UnityEngine;

public class MapFighter:MonoBehaviour
{
	public GameObject prefab;
	
	void Awake()
	{
		Scheduler.Call(delegate {
			for (int i=1;i<=10;i++){
				GameObject ob = GameObjectLoader.InstantiateLayer(prefab,U3DUtil.FindChild(gameObject,"RB/攻击方/"+i).transform);
				ob.SetActive(true);
				ob.GetComponent<MapFighterInfo>().Init(1,i);
			}
		
			for (int i=1;i<=10;i++){
				GameObject ob = GameObjectLoader.InstantiateLayer(prefab,U3DUtil.FindChild(gameObject,"LT/防守方/"+i).transform);
				ob.SetActive(true);
				ob.GetComponent<MapFighterInfo>().Init(2,i);
			}
			MapFighterInfo.UpdateAll();
		});
	}
}
