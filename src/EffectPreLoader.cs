/*
 * Preloads effect prefabs by name into a static table. A null value marks a name still waiting.
 * AddEffect queues names that are not already pooled or queued, and Load starts a download for
 * each pending one. A download either stores the prefab or removes the name, so a failure does not
 * block IsLoaded. Clear empties the table unless caching is enabled.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EffectPreLoader:MonoBehaviour
{
	/// <summary>
	/// 未处理的特效列表 之后加载
	/// </summary>
	Dictionary<string,GameObject> effects = new Dictionary<string, GameObject>();
	
	static EffectPreLoader instance;
	
	// Use this for initialization
	void Awake () 
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance.effects = new Dictionary<string, GameObject>();
	}
	
	/// <summary>
	/// 添加需要预加载的特效
	/// </summary>
	/// <param name="name">特效名</param>
	public static void AddEffect(string name)
	{
		//优先使用池中已有的
		if(EffectPool.Has(name))
		{
			return;
		}
		
		if(instance.effects.ContainsKey(name))
		{
			return;
		}
		// A null value means the effect is queued but not yet loaded.
		instance.effects[name] = null;
	}
	
	public static GameObject GetEffect(string name)
	{
		if(instance.effects.ContainsKey(name))
		{
			return instance.effects[name];
		}
		return null;
	}
	
	public static void Load()
	{
		instance.StartLoad();
	}
	
	/// <summary>
	/// 是否已经加载完成
	/// </summary>
	/// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
	public static bool IsLoaded
	{
		get
		{
			foreach(string k in instance.effects.Keys)
			{
				// Empty names are skipped here, just as StartLoad skips them, so they never hold
				// up loading.
				if(k.Length>0 && instance.effects[k] == null) return false;
			}			
			return true;
		}
	}
	
	/// <summary>
	/// 清除特效表
	/// </summary>
	public static void Clear()
	{
		if(instance != null && !PhoneTool.EnableCache)
		{
			instance.effects = new Dictionary<string, GameObject>();
		}
	}
	
	
	void StartLoad()
	{
		// Iterating over a copy of the keys keeps the enumeration unaffected when load callbacks
		// set or remove entries.
		List<string> lst = new List<string>(effects.Keys);
		
		foreach(string k in lst)
		{
			if(k.Length==0 ||effects[k] != null)
			continue;

			
			Coroutine.DispatchService(_Load(k));
		}
	}
	
	IEnumerator _Load(string name)
	{
		ResourceCtr.DownLoad("EffectPrefabs/"+name,
		delegate(UnityEngine.Object o)
		{
			// If the loader was destroyed before the download finished, the result is dropped.
			if(this != null)
			{
				effects[name] = o as GameObject;
			}
		},
		delegate(UnityEngine.Object ob)
		{
			if(this != null)
			{
				// Removing the failed name lets IsLoaded become true without it.
				effects.Remove(name);
			}
		}
		,ResourceCtr.PRIORITY.HIGHT);

		yield return null;
	}
}
