using UnityEngine;
using Logic;

/// <summary>
/// The rest of ModelM: the model of a class (object_model: class_id -> model_id) and of an object
/// (its "model", else its class's), and the row of a model in the model table (base prefab, body
/// parts and their textures, animations, scale).
/// </summary>
public static partial class ModelM
{
	/// <summary>The model of the class, 0 when the class has none.</summary>
	public static int GetModelID(int classID)
	{
		IRow row = GameConfig_object_model.instance.FindByKey("class_id", classID);
		return row != null ? row.Query<int>("model_id") : 0;
	}

	/// <summary>
	/// The model the object shows: the one the server gave it, else its class's, else (a player the
	/// combat preview makes of a class style alone) its style's in new_char.
	/// </summary>
	public static int GetModelID(string rid)
	{
		Property ob = Rid.FindObjectByRid(rid);
		if (ob == null)
		{
			return 0;
		}
		int model = ob.Query<int>("model");
		model = model > 0 ? model : GetModelID(ob.GetClassID());
		if (model <= 0 && ob is User)
		{
			IRow style = GameConfig_new_char.instance.FindByKey("style", ob.Query<int>("style"));
			model = style != null ? style.Query<int>("model") : 0;
		}
		return model;
	}

	/// <summary>The model's row, or null.</summary>
	public static IRow GetModelInfo(int modelID)
	{
		return GameConfig_model.instance.FindByKey("model_id", modelID);
	}

	/// <summary>The row of the model, or of the class's model when none is given.</summary>
	public static IRow GetModelInfo(int classID, int modelID)
	{
		return GetModelInfo(modelID > 0 ? modelID : GetModelID(classID));
	}

	/// <summary>The prefab of the class's model (its "base"), empty when there is none.</summary>
	public static string GetModelByClassID(int classID)
	{
		IRow row = GetModelInfo(GetModelID(classID));
		return row != null ? row.Query<string>("base") : string.Empty;
	}

	/// <summary>The idle ("stand") animation of the model.</summary>
	public static string GetIdleNameByID(int modelID)
	{
		IRow row = GetModelInfo(modelID);
		return row != null ? row.Query<string>("stand") : string.Empty;
	}

	/// <summary>The size of the model against its prefab, 1 when the table gives none.</summary>
	public static float GetScale(int classID, int modelID)
	{
		IRow row = GetModelInfo(classID, modelID);
		if (row == null || !row.Contains("scale"))
		{
			return 1f;
		}
		float scale = row.Query<float>("scale");
		return scale > 0f ? scale : 1f;
	}

	/// <summary>
	/// Dresses a new model in its own clothes: the body parts of its row and their textures. The gold
	/// of the god mode is laid over them afterwards by the caller.
	/// </summary>
	public static void SetupDefaultEquip(GameObject ob, IRow modelInfo)
	{
		SetupDefaultEquip(ob, modelInfo, false);
	}

	public static void SetupDefaultEquip(GameObject ob, IRow modelInfo, bool godMode)
	{
		if (ob == null || modelInfo == null)
		{
			return;
		}
		string body = modelInfo.Query<string>("body");
		if (string.IsNullOrEmpty(body))
		{
			return;
		}
		EquipModelM.EquipClothes(body, modelInfo.Query<string>("body_texture"), ob);
	}
}

public static partial class ModelM
{
	/// <summary>
	/// The animation row of a model for a sequence name. No table of the project holds model
	/// animations, so there is none: callers take their own not-found branch.
	/// </summary>
	public static IRow GetModelAnimation(int modelID, string sequence)
	{
		return null;
	}

	/// <summary>The animation names of a class's model; empty, as no table holds them.</summary>
	public static SQLiteRow GetModelAniInfoByClassID(int classID)
	{
		return new SQLiteRow();
	}

	/// <summary>
	/// The effect a fighter's model plays for the server's effect id. No table of the project
	/// holds models' own effects, so the server's id stands.
	/// </summary>
	public static int GetEffectID(Logic.Property fighter, int effectID)
	{
		return effectID;
	}
}
