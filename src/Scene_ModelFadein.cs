using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Fades a model in over about a second, the reverse of Scene_ModelFadeout: the first half runs on
/// the transparent shader (ChangShader), then the model's own shaders come back for the rest, and
/// the component destroys itself once the fade ends.
/// </summary>
public class Scene_ModelFadein : MonoBehaviour
{
	public bool IsPlaying { get; set; }

	/// <summary>
	/// Adds a fresh component to parent on each call; callers poll IsPlaying on the returned instance.
	/// </summary>
	public static Scene_ModelFadein Play(GameObject parent, GameObject ob)
	{
		Scene_ModelFadein s = parent.AddComponent<Scene_ModelFadein>();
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

	/// <summary>
	/// Puts every material with a _Color, in ob and its children, on the transparent effect shader,
	/// so alpha below the cut-out of the model shaders still shows; keep, when given, gets each
	/// material's shader before the change.
	/// </summary>
	public static void ChangShader(GameObject ob, Dictionary<Material, Shader> keep = null)
	{
		if (ob.renderer != null && ob.renderer.material != null)
		{
			foreach (Material mat in ob.renderer.materials)
			{
				if (mat.HasProperty("_Color"))
				{
					if (keep != null)
					{
						keep[mat] = mat.shader;
					}
					mat.shader = Shader.Find("Effect/Unlit/Transparent");
				}
			}
		}
		foreach (Transform child in ob.transform)
		{
			ChangShader(child.gameObject, keep);
		}
	}

	private IEnumerator _Play(GameObject ob)
	{
		this.IsPlaying = true;
		try
		{
			Dictionary<Material, Shader> shaders = new Dictionary<Material, Shader>();
			ChangShader(ob, shaders);
			float a = 0f;
			CombatUtil.SetFighterAlpha(ob, a);
			while (a < 0.52f)
			{
				a += Time.deltaTime * 1f;
				CombatUtil.SetFighterAlpha(ob, a);
				yield return null;
			}
			foreach (KeyValuePair<Material, Shader> kv in shaders)
			{
				if (kv.Key != null)
				{
					kv.Key.shader = kv.Value;
				}
			}
			while (a < 1f)
			{
				a += Time.deltaTime * 1f;
				if (a > 1f)
				{
					a = 1f;
				}
				CombatUtil.SetFighterAlpha(ob, a);
				yield return null;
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
