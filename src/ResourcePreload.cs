/*
 * Survives scene loads and, one second after it starts, queues a low-priority download for each
 * non-empty path in the serialized resources array, with an empty completion callback.
 */
using System.Collections;
using UnityEngine;

public class ResourcePreload : MonoBehaviour
{
	public string[] resources;

	private void Awake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
	}

	private IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);
		foreach (string path in resources)
		{
			if (!string.IsNullOrEmpty(path))
			{
				ResourceCtr.DownLoad(path, delegate
				{
				}, ResourceCtr.PRIORITY.LOW, 300);
			}
		}
	}
}
