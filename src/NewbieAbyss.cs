/*
 * Places a guide arrow over the next unvisited room in a fixed room sequence while the tutorial is
 * at step 1710 or 1750. Awake either removes the component or shows the arrow and registers a
 * hook, so the arrow is recomputed whenever MSG_TASKINSTANCE_MONSTERS completes. OnDestroy removes
 * that hook under the same instance-id key. Each recompute destroys the previous arrow and starts
 * a coroutine that waits for the map and the target object before it downloads the guide prefab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using LPC = Logic.LPC;


public class NewbieAbyss : MonoBehaviour
{
	GameObject guide;
	/// <summary>
	/// Order matters: ShowArrow targets the first room for which CheckEnter is false, so 610007 is
	/// guided before 610006. If every room has been entered, room stays 0 and no arrow appears.
	/// </summary>
	List<int> rooms = new List<int>(new int[] {610003, 610004, 610005, 610007, 610006});

	void Awake()
	{
		if ( (NewBie.Step != 1710 && NewBie.Step != 1750) || AbyssM.MaxStep > 1)
		{
			DestroyObject(this);
			return;
		}
		
		ShowArrow();
		MsgM.RegisterDoneHook("MSG_TASKINSTANCE_MONSTERS", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPC.LPCValue para)
		{
			ShowArrow();
		});
	}
	
	void OnDestroy()
	{
		MsgM.RemoveDoneHook("MSG_TASKINSTANCE_MONSTERS", gameObject.GetInstanceID().ToString());
	}
	
	void ShowArrow()
	{
		if (guide != null)
			DestroyObject(guide);
		
		int room = 0;
		for (int i = 0; i < rooms.Count; i++)
		{
			if (TaskInstanceM.CheckEnter(rooms[i]) == false)
			{
				room = rooms[i];
				break;
			}
		}
		
		switch (room)
		{
		case 610003:
			Coroutine.DispatchService(ShowArrow(@"/模型/怪物模型/" + L.NewbieAbyss_1, new Vector3(-1.0f, 0.65f, 0), new Vector3(0.015f, 0.015f, 0.015f), new Vector3(30,180,0), GuideUI.DIRS.RightDown), gameObject);
			break;
		case 610004:
			Coroutine.DispatchService(ShowArrow(@"/Map/格子/格子元素/610004/传送光效挂载点/ep_ef_ui_025(Clone)", new Vector3(1.8f, 0, 0), new Vector3(0.005f, 0.005f, 0.018f), Vector3.zero, GuideUI.DIRS.LeftDown), gameObject);
			break;
		case 610005:
			Coroutine.DispatchService(ShowArrow(@"/模型/怪物模型/" + L.NewbieAbyss_2, new Vector3(-0.6f, -3f, 0), new Vector3(0.015f, 0.015f, 0.015f), new Vector3(30,180,0), GuideUI.DIRS.RightUp), gameObject);
			break;
		case 610007:
			Coroutine.DispatchService(ShowArrow(@"/Map/格子/格子元素/610007/传送光效挂载点/ep_ef_ui_025(Clone)", new Vector3(0.2f, -0.8f, 0), new Vector3(0.005f, 0.005f, 0.018f), Vector3.zero, GuideUI.DIRS.RightUp), gameObject);
			break;
		case 610006:
			Coroutine.DispatchService(ShowArrow(@"/模型/怪物模型/" + L.NewbieAbyss_3, new Vector3(-6f, 0, 0), new Vector3(0.015f, 0.015f, 0.015f), new Vector3(30,180,0), GuideUI.DIRS.LeftDown), gameObject);
			break;
		default:
			break;
		}

	}
	
	IEnumerator ShowArrow(string path, Vector3 pos, Vector3 scale, Vector3 rota, GuideUI.DIRS dir)
	{
		// Polls every frame, first until the map is initialised and then until the target path
		// exists.
		while (!TaskInstanceMap.bInit)
			yield return null;
		GameObject go = GameObject.Find(path);
		while (go == null)
		{
			go = GameObject.Find(path);
			yield return null;
		}
		
		ResourceCtr.DownLoad("prefabs/MainMenu/ui_Guide1", delegate(UnityEngine.Object prefab)
		{
			// The download completes later, so by then the component or the target may already be
			// gone.
			if (this == null || go == null) return;
			guide = GameObjectLoader.Instantiate(prefab as GameObject, go.transform);
			guide.transform.localPosition = pos;
			guide.transform.localScale = scale;
			guide.transform.localEulerAngles = rota;
			guide.GetComponent<GuideUI>().Dir = dir;
		}, ResourceCtr.PRIORITY.HIGHT, 300);
	}
}
