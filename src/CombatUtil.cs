/*
 * Static helpers that act on a fighter's scene object, which each method looks up anew by rid
 * through BattleField.FindFighterGameObject. They read the model id, swap the model for a new
 * prefab instance, add or reset texture controller components, gather the objects for several
 * rids, and set alpha on a whole hierarchy. Most of them return quietly when no object is found.
 * GetFighterModel feeds ChangeModel, which skips the swap when the fighter already shows the
 * requested model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



public class CombatUtil
{
    /// <summary>
    /// Prefers the id stored on the live CharModel. It falls back to ModelM.GetModelID when the
    /// object or the component is missing, or when the stored id is 0.
    /// </summary>
    public static int GetFighterModel(Logic.Property fighter)
    {
        if(fighter == null)
        {
            return 0;
        }
        GameObject model = BattleField.FindFighterGameObject(fighter.GetRid());
        if (model == null)
            return ModelM.GetModelID(fighter.GetRid());
        CharModel cModel = model.GetComponent<CharModel>();
        if (cModel == null)
            return ModelM.GetModelID(fighter.GetRid());
        if (cModel.modelID == 0)
        {
            return ModelM.GetModelID(fighter.GetRid());
        }
        return cModel.modelID;
    }

    /// <summary>
    /// Calls Reset on whichever of the append and replace controllers is attached. A fighter with
    /// neither controller is left unchanged.
    /// </summary>
    public static void ResetTexture(Logic.Property fighter)
    {
        GameObject model = BattleField.FindFighterGameObject(fighter.GetRid());
        if (model == null)
            return;
        if(model.GetComponent<TextureAppendCtr>() != null)
        {
            model.GetComponent<TextureAppendCtr>().Reset();
        }
        if(model.GetComponent<TextureReplaceCtr>() != null)
        {
            model.GetComponent<TextureReplaceCtr>().Reset();
        }
    }

    /// <summary>
    /// The new object is created under the old one's parent and given its layer before the old one
    /// is destroyed, so it takes the same place in the hierarchy.
    /// </summary>
    public static void ChangeModel(Logic.Property fighter, GameObject prefab, int classID, int modelID)
    {
        int id = GetFighterModel(fighter);
        if (id == modelID || prefab == null)
            return;
        GameObject oriModel = BattleField.FindFighterGameObject(fighter.GetRid());
        if (oriModel == null)
            return;
        Transform parent = oriModel.transform.parent;
        int layer = oriModel.layer;
        if (parent == null)
            return;

        // Ids up to 10 build a UserGO and larger ids a MonsterGO: for example, modelID 3 makes a
        // UserGO and 25 makes a MonsterGO.
        if (modelID <= 10)
        {
            UserGO user = UserGO.Create(fighter.GetRid(), parent, prefab, classID, modelID);
            ModelM.SetGameObjectLayer(user.gameObject, layer);
            UnityEngine.Object.DestroyImmediate(oriModel);
        }
        else
        {
            MonsterGO monster = MonsterGO.Create(fighter.GetRid(), parent, prefab, classID, modelID);
            ModelM.SetGameObjectLayer(monster.gameObject, layer);
            UnityEngine.Object.DestroyImmediate(oriModel);
        }
    }

    /// <summary>
    /// Adds an append or a replace controller holding the texture, chosen by replace. If that kind
    /// of controller is already attached, nothing changes, so its texture is not updated by this
    /// call.
    /// </summary>
    public static void ChangeTexture(Logic.Property fighter, Texture prefab, bool replace)
    {
        GameObject model = BattleField.FindFighterGameObject(fighter.GetRid());
        if (model == null)
            return;
        if (!replace)
        {
            if (model.GetComponent<TextureAppendCtr>() == null)
            {
                TextureAppendCtr tac = model.AddComponent<TextureAppendCtr>();
                tac.texture = prefab;
            }
        }
        else
        {
            if (model.GetComponent<TextureReplaceCtr>() == null)
            {
                TextureReplaceCtr trc = model.AddComponent<TextureReplaceCtr>();
                trc.texture = prefab;
            }
        }
    }

    /// <summary>
    /// Rids with no scene object are skipped, so the array can be shorter than rids and its
    /// positions need not match theirs.
    /// </summary>
    public static GameObject[] GetFighterObList(string[] rids)
    {
        List<GameObject> list = new List<GameObject>();
        foreach (var rid in rids)
        {
            GameObject model = BattleField.FindFighterGameObject(rid);
            if (model != null)
            {
                list.Add(model);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// On materials with a _Color property, keeps red, green and blue and replaces only alpha. It
    /// then recurses into every child so the whole hierarchy takes the same alpha.
    /// </summary>
    public static void SetFighterAlpha(GameObject model, float alpha)
    {
        if (model.renderer != null && model.renderer.material != null)
        {
            foreach (Material mat in model.renderer.materials)
            {
                if (mat.HasProperty("_Color"))
                {
                    Color col = mat.color;
                    mat.color = new Color(col.r, col.g, col.b, alpha);
                }
            }
        }

        foreach (Transform child in model.transform)
        {
            SetFighterAlpha(child.gameObject, alpha);
        }
    }
}
