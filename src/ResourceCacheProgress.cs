/*
 * Exposes its latest instance statically and shows a current/total resource-caching count in its
 * label.
 */
using UnityEngine;

public class ResourceCacheProgress : MonoBehaviour {

	public static ResourceCacheProgress instance;
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	public void Set(int curr, int total)
	{
		GetComponent<UILabel>().text = string.Format("自动缓存资源中：{0}/{1}", curr, total);
	}
}
