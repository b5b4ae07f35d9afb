/*
 * Creates NPC models in two ways. The first takes a registered Property and goes through
 * CharModel.CreateModel. The second takes a Dbase row and builds the model here, registering it
 * itself when it has a rid. Both overloads put the model under a new holder object named after the
 * NPC, placed where the model was, and reset the model to local zero. Function buttons and name
 * labels are downloaded asynchronously and attached to that holder. Each callback first checks
 * that the holder still exists.
 */
using UnityEngine;


using Logic.LPC;
using Logic;
using static Logic.Operation;

public class NpcGO : CharModel {
	/// <summary>
	/// Returns null when the rid has no property. classID and modelID default to -1, so CreateModel
	/// looks them up.
	/// </summary>
	public static NpcGO Create(string rid, Transform parent, GameObject prefab, int classID = -1, int modelID = -1) {
		Property property = Rid.FindObjectByRid(rid);
		GameObject ob = CreateModel(property, prefab, parent, classID, ref modelID);
        if(ob == null) {
            return null;
        }
		
		//构造模型
		var  nameOb = new GameObject(property.GetName());
		// The holder takes the model's layer and position, so moving the holder moves the model
		// and any attached labels together.
		nameOb.transform.parent = parent;
		nameOb.layer = ob.layer;
		nameOb.transform.position = ob.transform.position;
        nameOb.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//该Prefab作为子类后，将放大5倍，这边进行次方
		nameOb.transform.localEulerAngles = Vector3.zero;
		
		ob.transform.parent = nameOb.transform;
		ob.transform.localPosition = Vector3.zero;
		ob.transform.localEulerAngles = Vector3.zero;

        //Npc功能按钮的添加
        var functionName = NpcM.GetNpcFunctionName(property.Query<int>("rno"));
        // Only NPCs whose room number maps to a function name get a button.
        if (functionName != string.Empty) 
        {
            ResourceCtr.DownLoad("prefabs/NpcName/", "NpcBtn", (name) =>
            {
                if (nameOb == null)
                {
                    return;
                }
                GameObject nameObClone = GameObjectLoader.InstantiateLayer(name as GameObject, nameOb.transform);
                nameObClone.GetComponent<NpcBtn>().SetBtnName(functionName);
                
                SetNameTextPos(nameOb, nameObClone, 0.5f);
                //左侧npc按钮修改
                nameObClone.transform.localEulerAngles = new Vector3(30f, 180f, 0f);

                //把名字挂到/模型/NPC按钮下的固定位置
                nameObClone.name = functionName;
                // If a button for this function already exists under "/模型/NPC按钮", it is destroyed
                // so only one remains, and the new one is moved there. If that scene object is
                // missing, the button stays under the holder.
                GameObject findFunctionOb = GameObject.Find("/模型/NPC按钮");
                if (findFunctionOb != null )
                {
                    if(U3DUtil.FindChild(findFunctionOb, functionName) != null)
                    {
                        //保证唯一性，先移除掉城里的，再添加到前置层面
                        GameObject.Destroy(U3DUtil.FindChild(findFunctionOb, functionName));
                    }
                    nameObClone.transform.parent = findFunctionOb.transform;
                }
            }, ResourceCtr.PRIORITY.NORMAL);
        }
		
		NpcGO sc = ob.AddComponent<NpcGO>();
		sc.rid = rid;
		sc.modelID = modelID;
        
		//移除掉原本sphere的碰撞，npc有独立的碰撞体
		Collider col = ob.GetComponent<Collider>();
		if(col != null) {
			Destroy(col);
		}

        if (!property.status.CheckStatus("COMBAT")) {
            ob.AddComponent<StateSwitchCtr>();
        }
		return sc;
	}
	
	/// <summary>
	/// Unlike the Property overload, this one skips the carried items, god-mode handling, collider
	/// and scaling steps. It always adds the shadow, StateSwitchCtr and InstanceNpcEnterAni.
	/// </summary>
	public static NpcGO Create(Dbase dbase, Transform parent, GameObject prefab, int modelID) {
		int  classID = dbase.Query<int>("class_id", 0);
		GameObject ob = GameObjectLoader.InstantiateLayer(prefab, parent);
		if(modelID == -1) {
			modelID = ModelM.GetModelID(classID);
		}
		if("temp_model" != prefab.name) {
			ModelM.SetupDefaultEquip(ob, ModelM.GetModelInfo(classID, modelID));
		}
		
		//构造模型
		GameObject nameOb = new GameObject(dbase.Query<string>("name", string.Empty));
		nameOb.transform.parent = parent;
		nameOb.layer = ob.layer;
		nameOb.transform.position = ob.transform.position;
        nameOb.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);//该Prefab作为子类后，将放大5倍，这边进行次方
		nameOb.transform.localEulerAngles = Vector3.zero;
		
		ob.transform.parent = nameOb.transform;
        ob.transform.localPosition = Vector3.zero;
		ob.transform.localEulerAngles = Vector3.zero;
		
		//添加阴影
		ResourceCtr.DownLoad("EffectPrefabs/ep_shadow", (shadow) => {
			if(ob == null) {return;}
				GameObject shadowOb = GameObjectLoader.InstantiateLayer(shadow as GameObject, ob.transform);
				Color color = shadowOb.renderer.material.color;
				shadowOb.renderer.material.color = color;
		}, null, ResourceCtr.PRIORITY.LOW);
		
		string rid = dbase.Query<string>("rid", string.Empty);
		NpcGO sc = ob.AddComponent<NpcGO>();
		sc.rid = rid;
		sc.modelID = modelID;
		// Only a non-empty rid is registered. An NPC without one can still be built, but it is
		// never registered.
		if(!string.IsNullOrEmpty(rid)) {
			ridModels[rid] = ob;
		}
		// The position is applied to the holder, not the model, because the model already sits at
		// local zero under it.
		if(RoomM.IsInCity()) {
			nameOb.transform.position = CharModel.CalcCityPosition(dbase.Query<string>("pos", string.Empty), parent);
		} else {
			nameOb.transform.position = CharModel.CalcInstancePosition(dbase.Query<string>("pos", string.Empty), dbase.Query<int>("rno", 0), parent);
		}
		//名字中间的变化效果
		string monsterGrade = null;
        // The row's own monster_type takes precedence. Otherwise the class's basic data is used.
        if(dbase.Query("monster_type") != null) {
            monsterGrade = dbase.Query("monster_type").AsString;
        }else if(PropertyM.BasicQuery(classID, "monster_type") != null) {
            monsterGrade = PropertyM.BasicQuery(classID, "monster_type").AsString;
        }
		// Only these grades receive a floating name label.
		if(monsterGrade == L.NpcGO_1 || monsterGrade == "关卡首领" || monsterGrade == "分支首领" || monsterGrade == "武将") {			
			ResourceCtr.DownLoad("prefabs/NpcName/", "NpcName", (name) => {
	            if(nameOb == null) {
	                return;
	            }
	            GameObject nameObClone = GameObjectLoader.InstantiateLayer(name as GameObject, nameOb.transform);
	            nameObClone.GetComponent<NpcName>().SetName(dbase.Query("name").AsString);
	               
				SetNameTextPos(nameOb, nameObClone, 0.2f);
                nameObClone.transform.localEulerAngles = new Vector3(30f, 180f, 0f);
                // After positioning, the label is pushed one unit toward -z in world space.
                nameObClone.transform.position = new Vector3(nameObClone.transform.position.x, nameObClone.transform.position.y, nameObClone.transform.position.z - 1f);
	        }, ResourceCtr.PRIORITY.NORMAL);
		}

        ob.AddComponent<StateSwitchCtr>();

        ob.AddComponent<InstanceNpcEnterAni>();//入口出来的效果需要添加

        // An empty domain_address adds the direction component. A non-empty one leaves it out.
        if (dbase.Query<string>("domain_address", string.Empty) == string.Empty)
        {
            ob.AddComponent<InstanceNpcDirection>();//门传送不需要朝向运动
        }

        
        return sc;
    }

    void OnClick() {
	}
	
	/// <summary>
	/// Converts the head bone's world position into the holder's local space, then raises the label
	/// by offset and pulls it back by offset in z. For example, a head at local (0, 2, 0.5) with
	/// offset 0.5 puts the label at y 2.5, z 0. Without the bone, the label is left where it is.
	/// </summary>
	static void SetNameTextPos(GameObject ob, GameObject name, float offset) {
		GameObject effect_pos = U3DUtil.FindChildDeep(ob, "Bone_effect_head");
		if(effect_pos == null) {
			return;
		}
        Vector3 pos = ob.transform.InverseTransformPoint(effect_pos.transform.position);
        name.transform.localPosition = new Vector3(name.transform.localPosition.x, pos.y + offset, pos.z - offset);
	}

	/// <summary>
	/// Turns a direction into a y rotation of (direction + 6) × 45 degrees. For example, 0 gives
	/// 270 and 2 gives 360.
	/// </summary>
	public static Vector3 ConvertNpcRotation(int direction) {
        return Vector3.up * ((direction + 6) * 45);
	}
}
