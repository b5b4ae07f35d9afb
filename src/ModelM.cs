using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The character and monster models: layers of a model and its effects, and which of a model's
/// body parts show. ModelM.Tables.cs holds the lookups in the model tables.
/// </summary>
public static partial class ModelM
{
	/// <summary>Puts the object and everything under it on the layer.</summary>
	public static void SetGameObjectLayer(GameObject ob, int layer)
	{
		if (ob == null)
		{
			return;
		}
		ob.layer = layer;
		foreach (Transform child in ob.transform)
		{
			SetGameObjectLayer(child.gameObject, layer);
		}
	}

	/// <summary>
	/// Shows the body parts of the model named in bodies ("body01+head02"), the skinned meshes under
	/// it, and hides its other body parts.
	/// </summary>
	public static void SetShowBodyModes(GameObject model, string bodies)
	{
		if (model == null || string.IsNullOrEmpty(bodies))
		{
			return;
		}
		HashSet<string> names = new HashSet<string>();
		foreach (string name in bodies.Split('+'))
		{
			names.Add(name.Trim());
		}
		foreach (SkinnedMeshRenderer body in model.GetComponentsInChildren<SkinnedMeshRenderer>(true))
		{
			if (body.gameObject != model)
			{
				body.gameObject.SetActive(names.Contains(body.gameObject.name));
			}
		}
	}
}
