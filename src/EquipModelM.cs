/*
 * Dresses a character GameObject with equipment: body models and textures for clothes, and prefabs
 * hung under named nodes for weapons. An equipment row with an empty "part" column goes to
 * EquipClothes, which switches the visible body parts and textures their materials. A row with a
 * non-empty part goes to EquipWeapon, which clears that node and loads a prefab into it
 * asynchronously. Unequip restores a model row's defaults through the same two methods, and
 * HideWeapon/ShowWeapon toggle the five attachment nodes. Every node lookup uses the recursive
 * FindChild, which takes the first node with a matching name in its search order.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Linq;

using Logic;

public class EquipModelM {
    /// <summary>
    /// 装备一个模型
    /// </summary>
    /// <param name="classID">装备的ID</param>
    ///  <param name="model">人物的</param>
    public static void Equip(int classID , GameObject model)
    {
        if( model == null ) return;
        SQLiteRow equipInfo = GetEquipInfo(classID);

        if( equipInfo == null ) return;
	    Equip(equipInfo, model);
    }
    //query equip's data
    public static List<string> GetClothesTexture(int classID)
    {
        List<string> retList = new List<string>();
        // Reads the body texture list of the model mapped to this class ID and flattens both
        // separator levels into one list; for example "a, b + c" yields [a, b, c]. A missing model
        // row gives an empty list, not null.
        IRow modelInfo = ModelM.GetModelInfo(ModelM.GetModelID(classID));
        if (modelInfo == null) return retList;
        string bodyTexture = modelInfo.Query<string>("body_texture");
        string[] bodyTextureList = GameUtil.Explode(bodyTexture, "+");
        for (int i=0;i<bodyTextureList.Count();i++)
        {
            string[] textlist = GameUtil.Explode(bodyTextureList[i].Trim(), ",");
            for (int n=0;n<textlist.Count();n++)
            {
                retList.Add(textlist[n].Trim());
            }
        }
        return retList;
    }

    public static void Equip(SQLiteRow equipInfo, GameObject model)
    {
        if (equipInfo == null || model == null) return;
        string modelName		= equipInfo.Query<string>("model_name");
		string partInfo			= equipInfo.Query<string>("part");
		string textureName		= equipInfo.Query<string>("texture_name");

        // The part column decides the kind of equipment: empty means clothes that replace the
        // body, and anything else names the node a weapon hangs from.
        if (string.IsNullOrEmpty(partInfo))
        {
            EquipClothes(modelName, textureName, model);
        }
        else
        {
            EquipWeapon(modelName, textureName, partInfo, model);
        }
    }

    public static void EquipClothes(string modelName, string textureName, GameObject model)
    {
        if (model == null) return;
        
        //替换显示的模型---------------------
        ModelM.SetShowBodyModes(model.gameObject, modelName);

        if (string.IsNullOrEmpty(textureName)) return;

        // Names and textures pair by position: the i-th "+" group of textureName belongs to the
        // i-th body part, and within a group the j-th "," path goes to material slot j. For
        // modelName "body+hair" and textureName "a,b+c", body gets a in slot 0 and b in slot 1,
        // and hair gets c in slot 0; texture groups past the last name are skipped.
        string[] showNames = GameUtil.Explode(modelName, "+");

        string[] textureNames = GameUtil.Explode(textureName, "+");

        for (int i = 0; i < textureNames.Length; i++)
        {
            if (showNames.Length <= i) continue;

            Transform child = FindChild(showNames[i].Trim(), model);

            if (child == null) continue;

            string[] texturePaths = GameUtil.Explode(textureNames[i].Trim(), ",");

            for (int j = 0; j < texturePaths.Length; j++)
            {
                SetBodyTexture(texturePaths[j].Trim(), j, child);
            }
        }
    }

    static void SetBodyTexture(string texturePath, int index, Transform model) {

        SkinnedMeshRenderer smr = model.GetComponent<SkinnedMeshRenderer>();
        // A part without a SkinnedMeshRenderer, or with no material at this index, is left
        // untouched.
        if (smr == null || smr.materials.Length <= index) return;

        // Until the texture arrives the slot is tinted translucent black; the callback restores
        // white so the texture shows with its own colours.
        smr.materials[index].color = new Color(0, 0, 0, 0.8f);

        PhoneTool.LoadModelTexture(texturePath, delegate(UnityEngine.Object clothes) {

            // The load finishes later, so the part or renderer may have been destroyed meanwhile,
            // and Unity's null check catches that. A result that is not a texture is logged but
            // still assigned, which leaves mainTexture null.
            if (model == null || smr == null) return;
            if (clothes as Texture == null)
            {
                Debug.LogError(string.Format("下载的模型图片{0}有问题：{1}", texturePath, clothes));
            }
            smr.materials[index].color = new Color(1, 1, 1, 1);
            smr.materials[index].mainTexture = clothes as Texture;
        });
    }

    /// <summary>
    /// The shorter overloads fill in defaults and end in the seven-argument version: no body parts,
    /// no effect name and isGod false.
    /// </summary>
    public static void EquipWeapon(string modelName, string textureName, string partName, GameObject model)
    {
        EquipWeapon(modelName, string.Empty, textureName, partName, model,false);
    }

    public static void EquipWeapon(string modelName, string bodyName, string textureName, string partName, GameObject model)
    {
        EquipWeapon(modelName, bodyName, textureName, partName, model, false);
    }

    public static void EquipWeapon(string modelName, string bodyName, string textureName, string partName, GameObject model,bool isGod)
    {
        EquipWeapon(modelName, bodyName, textureName, partName, model, string.Empty,isGod);
    }

	public static void EquipWeapon(string modelName, string bodyName, string textureName, string partName, GameObject model, string effectName, bool isGod)
	{
		if(model == null) 
		{
			return;
		}
		
		// The part node is searched for anywhere under the model, and an unknown part name leaves
		// the model unchanged.
		Transform child						= FindChild(partName, model);
		
		if(child == null) 
		{
			return;
		}
		
		//销毁所有原来的，不会马上调用PreLoad方法
		if(child.childCount > 0)
		{
			// Children are removed from the last index down, because each DestroyImmediate shrinks
			// childCount and shifts the later indices.
			for(int i = child.childCount - 1; i >= 0; i --)
			{
				UnityEngine.Object.DestroyImmediate(child.GetChild(i).gameObject);
			}
		}
		
		// The prefab loads at low priority and is placed in the callback. The old children are
		// already gone, so the node stays empty until it arrives, and nothing is instantiated if
		// the character was destroyed while loading.
		PhoneTool.LoadModel(modelName, delegate(UnityEngine.Object prefab) {

            if (model == null) return;
            GameObject go	= GameObjectLoader.Instantiate(prefab as GameObject, child) as GameObject;
            if (go == null) return;

            // The weapon takes the node's rotation through zero local angles, and it takes the
            // character's layer.
            go.transform.localEulerAngles			= Vector3.zero;
			
			
			ModelM.SetGameObjectLayer(go, model.layer);

            if (!string.IsNullOrEmpty(bodyName))
            {
                ModelM.SetShowBodyModes(go, bodyName);
            }

			if (!string.IsNullOrEmpty(textureName))
			{
              
                // With body names, the textures follow the same "+" and "," pairing as
                // EquipClothes, applied to parts inside the weapon prefab. Without them, the whole
                // textureName is one path for material 0 of the prefab's own renderer.
                if (!string.IsNullOrEmpty(bodyName))
                {
                    string[] showNames = GameUtil.Explode(bodyName, "+");

                    string[] textureNames = GameUtil.Explode(textureName, "+");

                    for (int i = 0; i < textureNames.Length; i++)
                    {
                        if (showNames.Length <= i) continue;

                        Transform node = FindChild(showNames[i].Trim(), go);

                        if (node == null) continue;

                        string[] texturePaths = GameUtil.Explode(textureNames[i].Trim(), ",");

                        for (int j = 0; j < texturePaths.Length; j++)
                        {
                            SetBodyTexture(texturePaths[j].Trim(), j, node);
                        }
                    }
                }
                else
                {
                    PhoneTool.LoadModelTexture(textureName, delegate(UnityEngine.Object texture) {

                        if (go == null) return;

                       go.renderer.materials[0].mainTexture  = texture as Texture;
                    });
                }
			}
			
			//判断是否是神兵
			if(isGod && go.renderer.materials.Length > 1)
			{
				// The tint applies only when the weapon renderer has more than one material, and
				// only to the slot whose instanced name matches; Unity appends " (Instance)" to
				// materials read through renderer.materials.
				for(int i = 0; i < go.renderer.materials.Length; i ++)
				{
					if(go.renderer.materials[i].name == "wp_npc_glod (Instance)")
					{
                        //曲线摆动特效不运作，只能手动调整透明度
                        go.renderer.materials[i].SetColor("_TintColor", new Color(0.67f, 0.64f, 0.14f, 0.5f));
					}
				}
			}
		}, null, ResourceCtr.PRIORITY.LOW, true);
	}
	
	//脱下一个装备
	public static void Unequip(int classID, GameObject model, SQLiteRow modelInfo)
	{
		if(model == null) 
		{
			return;
		}
		
		// The equipment row supplies only the part; what goes back on comes from modelInfo, the
		// character's own model row.
		SQLiteRow mapping					= GetEquipInfo(classID);
		
		if(mapping == null) return;

		string linking						= mapping.Query<string>("part");

        if (string.IsNullOrEmpty(linking)) {
            // Clothes are undone by re-equipping the model's default body and body textures.
            string body = modelInfo.Query<string>("body");
            string textureName = modelInfo.Query<string>("body_texture");

            EquipClothes(body, textureName, model);
            return;
        }
        string showName = string.Empty;
        // Each attachment node reads its default from a column with the same name in lower case. A
        // part outside these five, or an empty default, returns without touching the node.
        if (linking == "R_Hand")
        {
            showName = modelInfo.Query<string>("r_hand");
        }

        if (linking == "L_Hand")
        {
            showName = modelInfo.Query<string>("l_hand");
        }

        if (linking == "R_Shoulder")
        {
            showName = modelInfo.Query<string>("r_shoulder");
        }

        if (linking == "L_Shoulder")
        {
            showName = modelInfo.Query<string>("l_shoulder");
        }

        if (linking == "Head")
        {
            showName = modelInfo.Query<string>("head");
        }

        if (showName == string.Empty) return;
        // The default goes back with no texture name, so EquipWeapon skips texturing and the
        // prefab keeps its own materials.
        EquipWeapon(showName, string.Empty, linking, model);
    }

    public static void HideWeapon(GameObject model){
         // Deactivating the five attachment nodes hides whatever is parented to them, and nodes
         // that are not found are skipped. ShowWeapon reverses this.
         Transform child	= FindChild("R_Hand", model);
    
        if(child != null)
        {
            child.gameObject.SetActive(false);
        }
        
        child	= FindChild("L_Hand", model);
        
        if(child != null)
        {
            child.gameObject.SetActive(false);
        }
        
        child	= FindChild("R_Shoulder", model);
        
        if(child != null)
        {
            child.gameObject.SetActive(false);
        }
        
        child	= FindChild("L_Shoulder", model);
        
        if(child != null)
        {
            child.gameObject.SetActive(false);
        }
        
        child	= FindChild("Head", model);
        
        if(child != null)
        {
            child.gameObject.SetActive(false);
        }
    }

    public static void ShowWeapon(GameObject model)
    {
        Transform child = FindChild("R_Hand", model);

        if (child != null)
        {
            child.gameObject.SetActive(true);
        }

        child = FindChild("L_Hand", model);

        if (child != null)
        {
            child.gameObject.SetActive(true);
        }

        child = FindChild("R_Shoulder", model);

        if (child != null)
        {
            child.gameObject.SetActive(true);
        }

        child = FindChild("L_Shoulder", model);

        if (child != null)
        {
            child.gameObject.SetActive(true);
        }

        child = FindChild("Head", model);

        if (child != null)
        {
            child.gameObject.SetActive(true);
        }


    }

    public static SQLiteRow GetEquipInfo(int classID)
    {
        return null;
    }

    static Transform FindChild(string name, GameObject model)
    {
        // Depth-first search: the direct children are checked before any deeper level, then each
        // child's subtree in order. The first match wins, null means no node has that name, and
        // the model itself is never matched.
        if (model.transform.FindChild(name) != null)
        {
            return model.transform.FindChild(name);
        }

        foreach (Transform child in model.transform)
        {
            Transform result = EquipModelM.FindChild(name, child.gameObject);
            if (result != null)
            {
                return result;
            }
        }
        return null;
    }
}
