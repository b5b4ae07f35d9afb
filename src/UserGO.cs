/*
 * Creates the scene object for a character identified by rid through CharModel.CreateModel and
 * puts the model on the Player layer. Outside combat it wraps the model in a parent named after
 * the user, with an asynchronously loaded name label and movement components. For the local user
 * outside combat it chooses a movement controller by instance type and points the follow camera at
 * the model.
 */
using UnityEngine;
using Logic;

public class UserGO : CharModel
{
	public UserGO()
	{

	}

	public static UserGO Create(string rid, Transform parent, GameObject prefab, int classID, int modelID)
	{
		Property user = Rid.FindObjectByRid(rid);
		// modelID is passed by ref, so the value stored on the component is the one CreateModel
		// leaves.
		GameObject model = CharModel.CreateModel(user, prefab, parent, classID, ref modelID);
		if (model == null)
		{
			return null;
		}

        //组队时有【姓名】条需求，所以必须通过状态判断，而不能用副本来决定是否有姓名
		if (!ME.user.status.CheckStatus("COMBAT"))
        {
			GameObject go = new GameObject(user.GetName());
			go.transform.parent = parent;
            go.layer = model.layer; // 层级要设置，否则千人场景无法缩放

			go.transform.position = model.transform.position;	// 必须也在对象池中
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			go.transform.localEulerAngles = Vector3.zero;
			// The wrapper was placed at the model's position first, so reparenting with zero local
			// offset keeps the model where it was.
			model.transform.parent = go.transform;
			model.transform.localPosition = Vector3.zero;
			model.transform.localEulerAngles = Vector3.zero;

			ResourceCtr.DownLoad("prefabs/NpcName/UserName", (nameRes) => 
			{
				if (go == null) // 暂时隐藏时，在下载返回后会判断是否为空
				{
					return;
				}

				GameObject nameGo = GameObjectLoader.InstantiateLayer(nameRes as GameObject, go.transform);
                nameGo.GetComponent<UserName>().SetName(user);
                // The label is placed 0.5 above the head bone.
                SetNameTextPos(go, nameGo, 0.5f);
			});
			go.AddComponent<ModelMoveCtr>();
			model.AddComponent<StateSwitchCtr>();
		}

		ModelM.SetGameObjectLayer(model, LayerMask.NameToLayer("Player"));

		// The UserGO component goes on the model itself, not on the wrapper.
		UserGO ug = model.AddComponent<UserGO>();
		ug.rid = rid;
		ug.modelID = modelID;

		// Only the local user gets a movement controller. Both instance kinds also retarget
		// InstanceFollowCtr to this model.
		if(user == ME.user && !ME.user.status.CheckStatus("COMBAT"))
		{
			if(InstanceM.IsInInstance())
			{
				if( InstanceFollowCtr.instance != null)
				{
					InstanceFollowCtr.instance.target = model.transform;
				}
				model.AddComponent<InstanceUserMoveController>();
			}
			else if(TaskInstanceM.IsInTaskInstance())
			{
				if(InstanceFollowCtr.instance != null)
				{
					InstanceFollowCtr.instance.target = model.transform;
				}
				model.AddComponent<TaskInstanceUserMoveController>();
			}
			else 
			{
				model.AddComponent<UserMoveController>();
			}
		}
		return ug;
	}

    /// <summary>
    /// The head bone is converted into the wrapper's local space; the label keeps its x, goes
    /// offset above the bone and offset toward the viewer on z. Without a head bone the label stays
    /// where it was created.
    /// </summary>
    private static void SetNameTextPos(GameObject ob, GameObject name, float offset)
    {
        GameObject headBone = U3DUtil.FindChildDeep(ob, "Bone_effect_head");
        if (headBone == null)
        {
            return;
        }
        Vector3 pos = ob.transform.InverseTransformPoint(headBone.transform.position);
        name.transform.localPosition = new Vector3(name.transform.localPosition.x, pos.y + offset, pos.z - offset);
    }
}
