using UnityEngine;
using System.Collections;
using Logic;

/// <summary>
/// Brings a scripted model into the task instance: the model of class id is loaded and built as an
/// NPC named by the rid "Newbie_" + id, in room rno, under 模型/怪物模型, put at the first arrest
/// point of rno plus offset and faded in. Model is the built object (the holder of the NpcGO) once it
/// is there.
/// </summary>
public class Scene_Appear : MonoBehaviour
{
	public GameObject Model { get; set; }

	/// <summary>
	/// Null when the scene has no 模型/怪物模型 node to put the model under.
	/// </summary>
	public static Scene_Appear Play(GameObject parent, int id, int rno, Vector3 offset)
	{
		if (GameObject.Find("模型/怪物模型") == null)
		{
			return null;
		}
		Scene_Appear s = parent.AddComponent<Scene_Appear>();
		Dbase dbase = new Dbase();
		dbase.Set("class_id", id);
		dbase.Set("rid", "Newbie_" + id);
		dbase.Set("rno", rno);
		PhoneTool.LoadModel(ModelM.GetModelByClassID(id), delegate(Object prefab)
		{
			GameObject holder = GameObject.Find("模型/怪物模型");
			if (s == null || holder == null)
			{
				return;
			}
			GameObject ob = NpcGO.Create(dbase, holder.transform, prefab as GameObject, -1).gameObject;
			ModelM.SetGameObjectLayer(ob, LayerMask.NameToLayer("Player"));
			GameObject model = ob.transform.parent.gameObject;
			model.transform.position = TaskInstanceArrestPoint.GetPoints(rno)[0] + offset;
			Scene_ModelFadein.Play(s.gameObject, ob);
			s.Model = model;
		});
		return s;
	}
}
