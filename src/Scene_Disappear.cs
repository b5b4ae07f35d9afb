using UnityEngine;
using System.Collections;

/// <summary>
/// Takes a model out of the scene: it fades out (Scene_ModelFadeout) and the object is then destroyed.
/// </summary>
public class Scene_Disappear : MonoBehaviour
{
	public bool IsPlaying { get; set; }

	public static Scene_Disappear Play(GameObject parent, GameObject ob)
	{
		Scene_Disappear s = parent.AddComponent<Scene_Disappear>();
		s.IsPlaying = true;
		Coroutine.DispatchService(s._Play(ob), s.gameObject, delegate()
		{
			if (s != null)
			{
				s.IsPlaying = false;
			}
		}, string.Empty);
		return s;
	}

	private IEnumerator _Play(GameObject ob)
	{
		this.IsPlaying = true;
		try
		{
			Scene_ModelFadeout fade = Scene_ModelFadeout.Play(gameObject, ob);
			while (fade != null && fade.IsPlaying)
			{
				yield return null;
			}
			if (ob != null)
			{
				UnityEngine.Object.Destroy(ob);
			}
		}
		finally
		{
			this.IsPlaying = false;
		}

		yield return null;
		UnityEngine.Object.Destroy(this);
	}
}
