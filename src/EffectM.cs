/*
 * Indexes effect rows by id and answers queries about an effect's per-action rows, attachment
 * points and animation sequences. Init must run before any lookup. It groups every effect row
 * under its id in config order, so one id can hold several rows that differ by action. GetEffect
 * treats the first of those rows as the id's main row. FindEffectHung resolves where an effect
 * attaches: a node on the source or target fighter, or a fixed scene object. SetEffectForSequence
 * adds each row to the sequence actions whose names match its action column.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

/// <summary>
/// 战斗动作镜头特效
/// </summary>
public static class EffectM
{
    private static Dictionary<string, int> testConfig;
    private static Dictionary<string, int> configCache;

    public static bool showEffect = true;

    private static Dictionary<int, IRow[]> effects = new Dictionary<int, IRow[]>();
    public static void Init()
    {
        showEffect = false;
        Scheduler.Add("EffectM模块初始化开始");
        foreach (IRow r in GameConfig_effect.instance.Values)
        {
            if (!effects.ContainsKey(r.Query<int>("id")))
            {
                effects[r.Query<int>("id")] = new IRow[]{ r };
            }
            else
            {
                // A repeated id grows its array by copying it into a list and back, keeping rows
                // in iteration order.
                List<IRow> ls = new List<IRow>(effects[r.Query<int>("id")]);
                ls.Add(r);
                effects[r.Query<int>("id")] = ls.ToArray();
            }
        }
        Scheduler.Add("EffectM模块初始化完成");
    }

    public static IRow GetEffect(int id)
    {
        if (effects.ContainsKey(id))
        {
            // Only the first row of the id is returned, whatever its action.
            return effects[id][0];
        }
        return null;
    }

    public static IRow[] GetEffectInfo(int id)
    {
        if (effects.ContainsKey(id))
        {
            return effects[id];
        }
        return null;
    }


    /// <summary>
    /// 获取特效ID和动作
    /// </summary>
    public static IRow GetEffectInfo(int id, string action)
    {
        IRow[] effects = GetEffectInfo(id);
        if (effects == null)
        {
            return null;
        }

        foreach (IRow r in effects)
        {
            // Returns the first row whose action matches exactly, so a second row with the same
            // action is never reached.
            if (r.Query<string>("action") == action)
            {
                return r;
            }
        }

        return null;
    }

    public static string[] GetEffectAction(int id)
    {
        List<string> ls = new List<string>();
        IRow[] effects = GetEffectInfo(id);
        if (effects == null)
        {
            // An unknown id yields an empty array rather than null.
            return ls.ToArray();
        }

        foreach (IRow r in effects)
        {
            ls.Add(r.Query<string>("action"));
        }
        
        return ls.ToArray();
    }

    public static string GetEffectAttrib(int id)
    {
        IRow row = GetEffect(id);
        if (row != null)
        {
            // Missing ids give an empty string here, while GetShake gives null.
            return row.Query<string>("attrib_detail");
        }
        return string.Empty;
    }

    public static string GetShake(int id)
    {
        IRow row = GetEffect(id);
        if (row == null)
        {
            return null;
        }
        return row.Query<string>("shake");
    }

    public static IRow GetSkillSequence(int skillID, int modelID)
    {
        IRow[] rowsEffect = EffectM.GetEffectInfo(skillID);
        if (rowsEffect == null || rowsEffect.Length == 0)
        {
            App.log.Trace("EffectM", "特效({0})信息不存在", skillID);
            return null;
        }
        IRow rowEffect = rowsEffect[0];

        // specify_sequence is tried first, and default_sequence only when the model has no
        // animation for it.
        IRow row = ModelM.GetModelAnimation(modelID, rowEffect.Query<string>("specify_sequence"));
        if (row == null)
        {
            row = ModelM.GetModelAnimation(modelID, rowEffect.Query<string>("default_sequence"));
        }
        if (row == null)
        {
            App.log.Trace("EffectM", "模型({0})对于的特效({1})动作组({2} {3})不存在", modelID, skillID, rowEffect.Query<string>("specify_sequence"), rowEffect.Query<string>("default_sequence"));
            return null;
        }
        return row;
    }

    public static GameObject FindEffectHung(Logic.Char source, Logic.Char target, int effectID, string action) 
    {
        IRow[] rowsEffect = EffectM.GetEffectInfo(effectID);
        if (rowsEffect == null || rowsEffect.Length == 0)
        {
            return null;
        }
        IRow rowEffect = rowsEffect[0];
        // With an action given, the action-specific row replaces the first row, and a missing
        // match returns null instead of falling back.
        if (!string.IsNullOrEmpty(action))
        {
            rowEffect = EffectM.GetEffectInfo(effectID, action);
        }
        if (rowEffect == null)
        {
            return null;
        }
        int style = rowEffect.Query<int>("hung_style");
        string point = rowEffect.Query<string>("hung_point");
        // hung_style 0 attaches to the source; any other value attaches to the target.
        Logic.Char receiver = style == 0 ? source : target;
        //人物身上节点
        
        switch (point)
        {
        case "shouc": 
            if (FighterController.FindController(receiver) != null)
            {
                return U3DUtil.FindChild(FighterController.FindController(receiver).gameObject, "shouc");
            }
            return null;
        case "bone":
            if (FighterController.FindController(receiver) == null)
            {
                return null;
            }
            Vector3 bonePos = FighterController.FindController(receiver).boneEffect;
            // The bone case creates a new object on every call, parented to the receiver's
            // controller on its layer and placed at the boneEffect world position.
            GameObject gxs = new GameObject("effect_bone");
            gxs.transform.parent = FighterController.FindController(receiver).transform;
            ModelM.SetGameObjectLayer(gxs, FighterController.FindController(receiver).gameObject.layer);
            gxs.transform.position = bonePos;
            gxs.transform.localRotation = Quaternion.Euler(Vector3.zero);
            gxs.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            gxs.AddComponent<BoneEffectBodyCtr>();
            return gxs;
        case "sideCenter":
            // Side-dependent scene nodes are found by path, so the scene must contain these center
            // objects.
            if (CombatM.IsActAsAttacker(receiver))
            {
                return GameObject.Find("center/attacker");
            }
            else
            {
                return GameObject.Find("center/defenser");
            }
        case "battleFieldCenter":
            return GameObject.Find("center/battlefield");
        case "static":
            if (CombatM.IsActAsAttacker(receiver))
            {
                // The receiver's "at" value names the slot, e.g. at 2 gives
                // center/static/attacker/2.
                return GameObject.Find("center/static/attacker/" + receiver.Query<int>("at"));
            }
            else
            {
                return GameObject.Find("center/static/defenser/" + receiver.Query<int>("at"));
            }
        default:
            if (FighterController.FindController(receiver) == null)
            {
                return null;
            }
            // Any other hung_point is taken as a child name searched deep in the receiver's
            // hierarchy.
            return U3DUtil.FindChildDeep(FighterController.FindController(receiver).gameObject, point);
        }
    }

    public static GameObject FindEffectHung(Logic.Char source, Logic.Char target, IRow row)
    {
        // Resolves the row the same way as the id-based overload, but without the controller null
        // checks, so fighter-node points need a receiver with a FighterController.
        int style = row.Query<int>("hung_style");
        string point = row.Query<string>("hung_point");
        Logic.Char receiver = style == 0 ? source : target;
        //人物身上节点

        switch (point)
        {
        case "shouc": 
            return U3DUtil.FindChild(FighterController.FindController(receiver).gameObject, "shouc");
        case "bone":
            Vector3 bonePos = FighterController.FindController(receiver).boneEffect;
            GameObject gxs = new GameObject("effect_bone");
            gxs.transform.parent = FighterController.FindController(receiver).transform;
            ModelM.SetGameObjectLayer(gxs, FighterController.FindController(receiver).gameObject.layer);
            gxs.transform.position = bonePos;
            gxs.transform.localRotation = Quaternion.Euler(Vector3.zero);
            gxs.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            gxs.AddComponent<BoneEffectBodyCtr>();
            return gxs;
        case "sideCenter":
            if (CombatM.IsActAsAttacker(receiver))
            {
                return GameObject.Find("center/attacker");
            }
            else
            {
                return GameObject.Find("center/defenser");
            }
        case "battleFieldCenter":
            return GameObject.Find("center/battlefield");
        case "static":
            if (CombatM.IsActAsAttacker(receiver))
            {
                return GameObject.Find("center/static/attacker/" + receiver.Query<int>("at"));
            }
            else
            {
                return GameObject.Find("center/static/defenser/" + receiver.Query<int>("at"));
            }
        default: return U3DUtil.FindChildDeep(FighterController.FindController(receiver).gameObject, point);
        }
    }

    public static bool SetEffectForSequence(List<IAction> seq, int effectID)
    {
        // Effect id 0 means no effect and returns false without logging.
        if (effectID == 0)
        {
            return false;
        }
        IRow[] effects = GetEffectInfo(effectID);
        if (effects == null || effects.Length == 0)
        {
            App.log.Trace("EffectM.cs", "特效{0}不存在", effectID);
            return false;
        }

        // Every row is matched against every action by name, so rows with no matching action are
        // dropped; the method still returns true when nothing matched.
        foreach (IRow effect in effects)
        {
            string actionName = effect.Query<string>("action");
            foreach (IAction aa in seq)
            {
                if (aa.GetName() != actionName)
                {
                    continue;
                }
                aa.AddEffect(effect);
            }
        }
        return true;
    }
}
