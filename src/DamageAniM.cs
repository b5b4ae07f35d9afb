/*
 * Looks up hit and death animation rows, falling back to model -1 as a shared default when a model
 * has no entry of its own. The static constructor builds two indexes from damage_ani: model to
 * name to id, and id to row. GetAniByHp may redirect to a switch row at low health. The die
 * lookups pick one matching die_ani row at random.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public static class DamageAniM {
    private static Dictionary<int, Dictionary<string, int>> damageDatas;
    private static Dictionary<int, IRow> damageIds;

    static DamageAniM()
    {
        damageDatas = new Dictionary<int, Dictionary<string, int>>();
        damageIds = new Dictionary<int, IRow>();
        foreach (IRow row in GameConfig_damage_ani.instance.Values) {
            if (!damageDatas.ContainsKey(row.Query<int>("model"))) {
                damageDatas[row.Query<int>("model")] = new Dictionary<string, int>();
            }
            // A repeated model and name pair keeps the last id read.
            damageDatas[row.Query<int>("model")][row.Query<string>("name")] = row.Query<int>("id");
            damageIds[row.Query<int>("id")] = row;
        }
    }

    public static int GetAniId(int model, string name) {
        Dictionary<string, int> data;
        damageDatas.TryGetValue(model, out data);
        // A model without a table retries once with -1; if -1 has none either the result is 0,
        // which ends the recursion.
        if (data == null && model == -1) {
            return 0;
        }
        if (data == null) {
            return GetAniId(-1, name);
        }
        int aniId = 0;
        // A name missing from an existing model table returns 0 without trying -1.
        data.TryGetValue(name, out aniId);
        //没有找到内容
        return aniId;
    }

    public static IRow GetAniInfo(int id) {
        IRow row;
        damageIds.TryGetValue(id, out row);
        return row;
    }

    public static IRow GetAniByHp(int id, int currHp, int maxHp) {
        IRow row = GetAniInfo(id);
        if (row == null) {
            return null;
        }
        // The hp column is a percentage threshold; e.g. hp 30 with 25 of 100 health gives 0.25 <=
        // 0.30, so a positive switch id replaces the row.
        float percent = row.Query<int>("hp") / 100.0f;
        if ((float)currHp / (float)maxHp <= percent) {
            int switchId = row.Query<int>("switch");
            if (switchId > 0) {
                return GetAniInfo(switchId);
            }
        }
        return row;
    }

    public static IRow GetDieAniInfo(int model, string name) {
        List<IRow> ls = new List<IRow>();
        foreach (IRow r in GameConfig_die_ani.instance.Values) {
            if (r.Query<int>("model") == model && r.Query<string>("name") == name) {
                ls.Add(r);
            }
        }
        if (ls.Count > 0) {
            // Random.Range with int bounds excludes the upper bound, so each match is equally
            // likely.
            return ls[Random.Range(0, ls.Count)];
        }
        // No match for a specific model retries with -1; a miss on -1 returns null.
        if (ls.Count == 0 && model != -1) {
            return GetDieAniInfo( - 1, name);
        }
        return null;
    }

    public static IRow GetDieAniInfo(int model, int status)
    {
        var rows = GameConfig_die_ani.FindByModelAndStatus(model, status);
        if(rows != null)
        {
            return rows[Random.Range(0, rows.Length)];
        }
        
        if (model != -1) 
        {
            return GetDieAniInfo(-1, status);
        }
        return null;
    }

    public static void GetRelateModelsAndTextures(int model, out List<int> models, out List<string> textures)
    {
        models = new List<int>();
        textures = new List<string>();
        // Collects every switch model and switch texture across all die rows, keeping duplicates.
        foreach (IRow r in GameConfig_die_ani.instance.Values) {
            if(r.Query<int>("switch_model") > 0) {
                models.Add(r.Query<int>("switch_model"));
            }
            if(r.Query<string>("switch_texture") != string.Empty) {
                textures.Add(r.Query<string>("switch_texture"));
            }
        }
    }
}
