/*
 * Opens full-screen interfaces over a shared anchor object. FullScreenUICtr.Open refuses while the
 * player is not in game or has COMBAT status, stops auto-combat and touch walking, and downloads
 * the prefab at high priority. It then hands the prefab to _Open, which waits for scene loading
 * and the anchor, shows a black mask, clears earlier children and calls the supplied function with
 * the prefab. FullScreenHardPoint owns that anchor and the static mask, which its Close keeps
 * while destroying the other children. FullScreenUICtr.Close undoes Open's input changes and frees
 * memory when the cached memory size is under 900.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public class FullScreenHardPoint : MonoBehaviour
{
	public static FullScreenHardPoint instance;
	/// <summary>
	/// Static, so the mask is only built when none exists yet; later Awake calls only update
	/// instance.
	/// </summary>
	static GameObject mask = null;
	void Awake()
	{
		instance = this;
		if(mask != null)
			return;

		mask = new GameObject();
		mask.name = "Mask";
		mask.transform.parent = transform;
		mask.layer = LayerMask.NameToLayer("newUI");
		mask.transform.localPosition = new Vector3(0, 0, 500);
		mask.transform.localScale = new Vector3(2000, 2000, 1);
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, new UnityEngine.Color(0, 0, 0, 1f));
		texture.Apply();
		mask.AddComponent<UITexture>().mainTexture = texture;
		mask.SetActive(false);
	}

	static public GameObject Attack(GameObject prefab)
	{
		if(instance == null)
			return null;
		return GameObjectLoader.Instantiate(prefab, instance.transform);
	}

	static public void Close()
	{
		if(instance == null)
			return;
		foreach(Transform child in instance.transform)
		{
			if(child.gameObject != mask)
				U3DUtil.DelayDestroy(child.gameObject);
		}
	}

	static public void ShowBlack(bool show)
	{
		if(mask != null)
		{
			mask.SetActive(show);
		}
	}
}

public class FullScreenUICtr : MonoBehaviour
{
	public delegate void OpenFunc(GameObject prefab);
	static public void Open(string path, OpenFunc func)
	{
		if(!ME.isInGame || ME.user.status.CheckStatus("COMBAT"))
			return;
	
		if(SceneM.currScene == "Instance")
		{
			InstanceAutoCombat.auto = false;
			if(InstanceUserMoveController.instance != null)
			{
				InstanceUserMoveController.instance.CancelWalk();
			}
		}
		InstanceTouchMove.StopListen();

		ResourceCtr.DownLoad(path, (UnityEngine.Object ob) => {
			if(FullScreenHardPoint.instance == null)
				return;
			Coroutine.DispatchService(_Open(ob as GameObject, func));
		}, (UnityEngine.Object ob) => {
			// On download failure _Open never runs, so this callback restores the auto-combat
			// check and touch listening that Open turned off.
			Debug.LogWarning(string.Format("界面{0}下载失败",path));
			if(SceneM.currScene == "Instance")
				InstanceAutoCombat.CheckAutoCombat();
			InstanceTouchMove.StartListen();
		}, ResourceCtr.PRIORITY.HIGHT);	
	}
	
	static public void Close()
	{
		FullScreenHardPoint.Close();

		if(SceneM.currScene == "Pathing" 
			|| SceneM.currScene == "Newbie" 
			|| SceneM.currScene == "Instance"
			|| SceneM.currScene == "TaskInstance")
		{
			if(FunctionSelect.singleton != null)
				FunctionSelect.singleton.gameObject.SetActive(true);
		}
		if(SceneM.currScene == "Instance")
		{
			InstanceAutoCombat.CheckAutoCombat();
		}

		InstanceTouchMove.StartListen();

		if (PhoneCache.memSize < 900) 
		{
			ResourceM.Clear();
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}
	
	static private IEnumerator _Open(GameObject prefab, OpenFunc func)
	{
		while(SceneM.IsLoading || FullScreenHardPoint.instance == null)
			yield return null;

		if(ME.user.status.CheckStatus("COMBAT"))
			yield break;
		if(SceneM.currScene != "WorldMap")
		{
			while(PlayerSelector.singleton == null)
			{
				yield return null;
			}
		}
		FullScreenHardPoint.ShowBlack(true);
		
		// 必须等待，否则关闭时退出
		yield return new WaitForMSeconds(10);
		FullScreenHardPoint.Close();
		func(prefab);
		yield return new WaitForMSeconds(10);
		
		FullScreenHardPoint.ShowBlack(false);
	}
}
