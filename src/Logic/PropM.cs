/*
 * Recomputes an object's "improvement" mapping from its prop bonuses, and builds grouped prop
 * lists for display. RefreshAffect decides which categories to refresh. Each category is either a
 * registered hook or the built-in "assigned_props", which runs through CalcAllProps. Results go
 * through CacheCalcResult and MergeWeightProps into
 * "temp_improvement/<category>/<prop_type>/<field>". MergeProps then folds those results into the
 * temp "improvement", the type's update script runs on that mapping, and the mapping is stored.
 * The static refreshHooks table is shared by all callers, so a hook must be registered before any
 * full refresh that should include it. GatherViewProps and GetRemouldProps collect [prop_id,
 * value] arrays from a dbase, following a group's configured parts, and merge repeated ids through
 * generate_valid_props.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

namespace Logic
{
	public class PropM
	{
        /// <summary>
        /// Prop type codes, read from the prop config's prop_type column. Weight (2) entries are
        /// summed and no-merge (0) entries are kept apart. As strings, these codes are also the
        /// keys under temp_improvement/&lt;category&gt;.
        /// </summary>
        const int PROP_TYPE_WEIGHT = 2;
        const int PROP_TYPE_BOOL = 1;
        const int PROP_TYPE_NO_MERGE = 0;

        /// <summary>
        /// RefreshAffect calls the hook with the object being refreshed, after that category's
        /// temp_improvement entry has been deleted.
        /// </summary>
        public delegate void RefreshAffectHook(Property property);
        public PropM()
        {
        }                
        /// <summary>
        /// Hooks are keyed by category name and static, so every object shares them. A full refresh
        /// walks every key in this table.
        /// </summary>
        private static Dictionary<string, RefreshAffectHook> refreshHooks = new Dictionary<string, RefreshAffectHook>();

        /// <summary>
        /// Passes an empty string. That fails the non-empty string test in the overload below and
        /// falls through to the branch that refreshes every category.
        /// </summary>
        public static void RefreshAffect(Property ob)
        {
            RefreshAffect(ob, string.Empty);
        }
        /// <summary>
        /// A non-empty string refreshes one category, and an LPCValue array of names refreshes
        /// those categories. Anything else, including null and the empty string, refreshes every
        /// registered hook plus "assigned_props".
        /// </summary>
        public static void RefreshAffect(Property ob, object type)
        {
            int int_type;
            // For the current user, the update script is looked up with key 2 instead of the
            // object's stored "type".
            if(ob == ME.user)
            {
                int_type = PROP_TYPE_WEIGHT;
            }
            else
            {
                int_type = ob.Query<int>("type");
            }

            //得到更新脚本
            int update_script = GetUpdateScript(int_type);
            // With no configured script, the method returns before touching any temp data, so the
            // previous "improvement" stays in place.
            if(update_script == 0)
            {
                return;//服役的脚本为空
            }

            // A fresh mapping replaces the temp "improvement", so merged totals start from empty
            // instead of adding onto the last refresh. This same object is later passed to the
            // script and stored.
            LPCValue imp = LPCValueFactory.CreateMapping();
            ob.SetTemp("improvement", imp);
            
            LPCValue refreshList = LPCValueFactory.CreateArray();
            
            if (type is string  && !string.IsNullOrEmpty(type as string))
            {
                refreshList.AsArray.Add(LPCValueFactory.Create(type as string));
            }
            else if(type is LPCValue)
            {
                // The caller's array is used as is, not copied. Its items are read with AsString,
                // so they must be strings.
                refreshList = (type as LPCValue);
            }
            else
            {
                foreach(string key in refreshHooks.Keys)
                {	
					refreshList.AsArray.Add(LPCValueFactory.Create(key));
                }
                // "assigned_props" has no hook. It is added last and handled inline below.
                refreshList.AsArray.Add(LPCValueFactory.Create("assigned_props"));
            }


            // Only the listed categories are cleared and recomputed. Cached results of the other
            // categories stay under temp_improvement and are still folded in by MergeProps, so a
            // single-category refresh still yields a full total.
            foreach(LPCValue v in refreshList.AsArray.Values)
            {
                string type_name = v.AsString;
                //清理下一次重新计算
                ob.DeleteTemp("temp_improvement/" + type_name);

                if (type_name == "assigned_props")//特殊属性
                {
                    LPCValue assigned_all_props = LPCValueFactory.CreateArray();
                    // "assigned_props" is a mapping whose values are [prop_id, value] arrays. Its
                    // keys are dropped, and the object serves as both target and source.
                    LPCValue assigned_props = ob.Query("assigned_props");
                    if (assigned_props != null && assigned_props.IsMapping)
                    {
                        foreach (LPCValue prop in assigned_props.AsMapping.Values)
                        {
                            assigned_all_props.AsArray.Add(prop);
                        }
                        //计算所有的分配属性，并加入到temp_improvement属性中
                        CalcAllProps(ob, ob, assigned_all_props, type_name);

                    }
                }
                else
                {
                    // An unknown name is skipped quietly. Its cached entry has already been
                    // deleted above.
                    if (refreshHooks.ContainsKey(type_name))
                    {
                        refreshHooks[type_name].Invoke(ob);
                    }
                }
            }

            // Merging runs once, after every category has written its cache.
            MergeProps(ob);

            //合并完毕之后由脚本服务器进行处理
            ScriptM.Invoke(update_script, GameUtil.NewMapping("target", ob, "improvement", imp));

            // "_final" is set only after the script has run, so the script sees the mapping
            // without it.
            imp.AsMapping["_final"] = LPCValueFactory.Create(1);
            ob.Set("improvement", imp);
        }

        /// <summary>
        /// An empty type writes straight into "improvement/&lt;field&gt;". Otherwise results are
        /// cached under "temp_improvement/&lt;type&gt;/&lt;prop_type&gt;/&lt;field&gt;" for
        /// MergeProps. For example, prop [5, 10] with apply_script "ADD_TARGET", apply_arg
        /// "attack", prop_type 2 and type "assigned_props" adds 10 at
        /// "temp_improvement/assigned_props/2/attack".
        /// </summary>
        public static void CalcAllProps(Property target, Property source, LPCValue allProps, string type)
        {
            string path = "improvement";
            if(!string.IsNullOrEmpty(type))
            {
                path = "temp_improvement/" + type;
            }
            foreach(LPCValue v in allProps.AsArray.Values)
            {
                LPCArray prop = v.AsArray;
                // Each entry is [prop_id, value], and each prop id is expected to have a row in
                // the prop config.
                IRow propInfo = GetPropInfo(prop[0].AsInt);
                //获得apply拼出的脚本字符串
                LPCValue script = LPCRestoreString.RestoreFromString(propInfo.Query<string>("apply_script"));
                LPCValue arg = LPCRestoreString.RestoreFromString(propInfo.Query<string>("apply_arg"));
                // A string script must be "ADD_TARGET" or "ADD_SOURCE"; any other string is
                // ignored. A number is treated as a script id.
                if (script.IsString)
                {
                    if(script.AsString == "ADD_TARGET")
                    {
                        CacheCalcResult(propInfo.Query<int>("prop_type"), path, 
                            GameUtil.NewMapping("target", target, "field", arg, "value", prop[1]));
                    }
                    else if(script.AsString == "ADD_SOURCE")
                    {
                        CacheCalcResult(propInfo.Query<int>("prop_type"), path,
                           GameUtil.NewMapping("target", source, "field", arg, "value", prop[1]));                        
                    }
                }
                else
                {
                    object updateInfo = null;
                    // The script must return a Dictionary<string, object> carrying "target",
                    // "field" and "value", because CacheCalcResult reads those keys. A null result
                    // skips the prop.
                    updateInfo = ScriptM.Invoke(script.AsInt, GameUtil.NewMapping("source", source, "target", target, "arg", arg, "prop", prop));
                    if(updateInfo == null)
                    {
                        continue;
                    }
                    CacheCalcResult(propInfo.Query<int>("prop_type"), path, updateInfo as Dictionary<string, object>);
                }
            }
        }

        public static IRow GetPropInfo(int propID)
        {
            return GameConfig_prop.instance.FindByKey("prop_id", propID);
        }

        /// <summary>
        /// Keys the rows by their "id" column, not "prop_id". A later row with the same id
        /// overwrites an earlier one.
        /// </summary>
        public static Dictionary<int, IRow> GetAllProp()
        {
            Dictionary<int, IRow> dic = new Dictionary<int, IRow>();
            var items = GameConfig_prop.instance.Values;
            foreach (IRow ir in items)
            {
                dic[ir.Query<int>("id")] = ir;
            }
            return dic;
        }

        /// <summary>
        /// True only when the prop's restored dbase is a mapping whose "miracle_skill" equals 1.
        /// </summary>
        public static bool IsGodSkillProp(LPCValue prop)
        {
            bool back = false;
            int prop_id = prop.AsArray[0].AsInt;
            LPCValue prop_info = GetPropData(prop_id);
            if (prop_info != null && prop_info.IsMapping && prop_info.AsMapping.ContainsKey("miracle_skill") && prop_info.AsMapping["miracle_skill"].AsInt == 1)
            {
                back = true;
            }
            return back;
        }

        /// <summary>
        /// Runs the configured desc_script with desc_arg and the prop itself. A result that is not
        /// a string comes back as null.
        /// </summary>
        public static string GetPropDesc(LPCValue prop)
        {
            int prop_id = prop.AsArray[0].AsInt;
            IRow propInfo = GetPropInfo(prop_id);
            if(propInfo == null)
            {
                return string.Empty;
            }
            int desc_script = propInfo.Query<int>("desc_script");
            string desc_arg = propInfo.Query<string>("desc_arg");
            object descRes = ScriptM.Invoke(desc_script, desc_arg, prop);
            return descRes as string;
        }

        /// <summary>
        /// Builds candidate paths: "prop", plus "prop_ex/&lt;key&gt;" for each string key under
        /// prop_ex. It removes the excluded paths and concatenates what remains into the group's
        /// "others" part. For example, prop_ex keys base and gem give [prop, prop_ex/base,
        /// prop_ex/gem], which become [prop_ex/gem]. Returns null for an unknown group name.
        /// </summary>
        public static LPCMapping GatherViewProps(LPCMapping dbase_info, string group_name)
        {
            List<string> config_list = new List<string>();
            config_list.Add("prop");
            LPCValue extra_list = Dbase.ExpressQuery("prop_ex", dbase_info);
            if (null != extra_list)
            {
                foreach (object key in extra_list.AsMapping.Keys)
                {
                    if (!(key is string))
                    {
                        continue;
                    }
                    string config_path = string.Format("prop_ex/{0}", (string)key);
                    config_list.Add(config_path);
                }
            }

            IRow view_prop = GameConfig_view_prop.instance.FindByKey("group_name", group_name);
            if (null == view_prop)
            {
                return null;
            }
            LPCMapping group_info = LPCValueFactory.CreateMapping().AsMapping;
            group_info["group_name"] = LPCValueFactory.Create(view_prop.Query<string>("group_name"));
            group_info["group_color"] = LPCValueFactory.Create(view_prop.Query<int>("group_color"));
            group_info["parts"] = LPCRestoreString.RestoreFromString(view_prop.Query<string>("parts"));

            // These paths never feed "others". A group shows them only if its own parts list names
            // them.
            string[] excludes = new string[]
            {
                "prop", 
                "prop_ex/name", 
                "prop_ex/base", 
                "prop_ex/identified", 
                "prop_ex/enchase", 
                "prop_ex/rune_word", 
                "prop_ex/enchant", 
                "prop_ex/refine",
                "prop_ex/devil",
            };
            foreach (string ex_path in excludes)
            {
                config_list.Remove(ex_path);
            }

            LPCValue other_value = LPCValueFactory.CreateArray();
            foreach (string key_path in config_list)
            {
                LPCValue extra = Dbase.ExpressQuery(key_path, dbase_info);
                if (null == extra)
                {
                    continue;
                }
                foreach (LPCValue item in extra.AsArray.Values)
                {
                    other_value.AsArray.Add(item);
                }
            }


            return GatherViewPropsByGroupName(other_value, dbase_info, group_info);
        }

        /// <summary>
        /// Walks the group's parts in order. A part named "others", in any letter case, adds copies
        /// of other_value. Any other part is read as a dbase path, and its array items are added. A
        /// group without parts throws.
        /// </summary>
        private static LPCMapping GatherViewPropsByGroupName(LPCValue other_value, LPCMapping dbase_info, LPCMapping group_info)
        {
            LPCValue all_props = LPCValueFactory.CreateArray();
            LPCValue parts = Dbase.ExpressQuery("parts", group_info);
            if (null == parts)
            {
                throw new Exception("bad config in parts");
            }
            foreach (LPCValue part in parts.AsArray.Values)
            {
                if (part.AsString.ToLower() == "others")
                {
                    foreach (LPCValue extra in other_value.AsArray.Values)
                    {
                        all_props.AsArray.Add(LPCValueFactory.Duplicate(extra));
                    }
                    continue;
                }
                LPCValue value = Dbase.ExpressQuery(part.AsString, dbase_info);
                if (null == value)
                {
                    continue;
                }
                foreach (LPCValue property in value.AsArray.Values)
                {

                    all_props.AsArray.Add(property);
                }
            }
            // generate_valid_props copies every entry it keeps, so its in-place sums never alter
            // arrays inside dbase_info.
            LPCValue valid_props = generate_valid_props(all_props);
            LPCMapping result = LPCValueFactory.CreateMapping().AsMapping;
            Dbase.ExpressSet("name", result, Dbase.ExpressQuery("group_name", group_info, string.Empty));
            Dbase.ExpressSet("color", result, Dbase.ExpressQuery("group_color", group_info));
            Dbase.ExpressSet("props", result, valid_props);
            return result;
        }

        /// <summary>
        /// Keeps the order of first occurrence. Props whose id has no config row are dropped, and
        /// so are props of an unknown prop_type. Weight and bool entries with the same id are
        /// summed into one entry; for example, [[3,5],[3,7]] of type 2 becomes [[3,12]]. No-merge
        /// entries each stay separate.
        /// </summary>
        private static LPCValue generate_valid_props(LPCValue props)
        {
			LPCValue res_value = LPCValueFactory.CreateArray();
            foreach (LPCValue value in props.AsArray.Values)
            {
				int propID = value.AsArray[0].AsInt;
				IRow prop_classify = GetPropInfo(propID);
				if(null == prop_classify)
				{
					continue;
				}
				int prop_type = prop_classify.Query<int>("prop_type");
				switch(prop_type)
				{
				case PROP_TYPE_WEIGHT:
					bool is_merged = false;
					foreach(LPCValue res in res_value.AsArray.Values)
					{
					    if(res.AsArray[0].AsInt != value.AsArray[0].AsInt)
					    {
					        continue;
					    }
					    
						res.AsArray[1].AsInt += value.AsArray[1].AsInt;
						is_merged = true;
						break;
					}
					if(!is_merged)
					{
						res_value.AsArray.Add(LPCValueFactory.Duplicate(value));
					}
					break;
				case PROP_TYPE_BOOL:
					bool is_merged_bool = false;
					foreach(LPCValue res in res_value.AsArray.Values)
					{
					    if(res.AsArray[0].AsInt != value.AsArray[0].AsInt)
					    {
					        continue;
					    }
					    // No break here: the value is added to every kept entry with this id.
					    // Since each repeat merges in, at most one such entry exists.
					    res.AsArray[1].AsInt += value.AsArray[1].AsInt;
						is_merged_bool = true;
					}
				if(!is_merged_bool)
				{
					res_value.AsArray.Add(LPCValueFactory.Duplicate(value));
				}
					break;
				case PROP_TYPE_NO_MERGE:
					res_value.AsArray.Add(LPCValueFactory.Duplicate(value));
					break;
				default:
					break;
				}
            }
            return res_value;
        }

        public static LPCValue GetPropData(int propID)
        {
            // Relies on GetPropInfo finding a row for propID.
            return LPCRestoreString.RestoreFromString(GetPropInfo(propID).Query<string>("dbase"));
        }

        /// <summary>
        /// Returns 0 when no row matches. RefreshAffect reads 0 as "no update script".
        /// </summary>
        public static int GetUpdateScript(int type)
        {
            IRow ir = GameConfig_update_script.instance.FindByKey("type", type);
            if (ir == null)
            {
                return 0;
            }
            return ir.Query<int>("script");
        }

        //入口
        public static void RegisterRefreshAffectHook(string type, RefreshAffectHook f)
        {
            // Replaces any hook already registered under this name. The name then becomes a
            // category in every full RefreshAffect and a key under temp_improvement.
            refreshHooks[type] = f;
        }

        private static void CacheCalcResult(int propType, string path, 
            Dictionary<string, object> para)
        {
            // para must hold "target", "field" and "value". "field" may be an LPCValue or a plain
            // string.
            Property target = para["target"] as Property;
            string field = para["field"] is LPCValue ? (para["field"] as LPCValue).AsString : para["field"] as string;
            // Writes into "improvement" are merged directly. Results for a "temp_improvement/..."
            // path are stored, as copies, under their prop type, for MergeProps to fold in later.
            if (path == "improvement")
            {
                MergeWeightProps(target, path + "/" + field, para["value"] as LPCValue);
            }
            else
            {
                MergeWeightProps(target, path + "/" + Convert.ToString(propType) + "/" + field, LPCValueFactory.Duplicate(para["value"] as LPCValue));
            }

        }

        /// <summary>
        /// A mapping value is split into per-key subpaths: {fire:2} at p becomes p/fire. For a
        /// leaf, an empty slot takes the value. Int plus int and float plus float are summed, so 3
        /// then 4 gives 7. Arrays are appended in place. Mismatched types leave the old value
        /// unchanged.
        /// </summary>
        private static void MergeWeightProps(Property who, string path, LPCValue v)
        {
            if (v.IsMapping)//如果加减属性以mapping存储
            {
                foreach (string key in v.AsMapping.Keys)
                {
                    LPCValue value = v.AsMapping[key];
                    MergeWeightProps(who, path + "/" + key, value);
                }
                return;
            }

            if (who.QueryTemp(path) == null)
            {
                who.SetTemp(path, v);
            }
            else
            {
                LPCValue value = who.QueryTemp(path);
                if (value.IsInt && v.IsInt)
                {
                    who.SetTemp(path, LPCValueFactory.Create(value.AsInt + v.AsInt));
                }
                else if (value.IsFloat && v.IsFloat)
                {
                    who.SetTemp(path, LPCValueFactory.Create(value.AsFloat + v.AsFloat));
                }
                else if (value.IsArray && v.IsArray)
                {
                    value.AsArray.Append(v.AsArray);
                    who.SetTemp(path, value);
                }
            }
        }

        /// <summary>
        /// Weight (key "2") values are summed into "improvement/&lt;field&gt;", and no-merge (key
        /// "0") arrays are appended. Entries under key "1" are not read here.
        /// </summary>
        private static void MergeProps(Property who)
        {
            //将new_improvement持有的数据按照它备份的属性合并，然后存储在imporovement中
            LPCValue new_improvement = who.QueryTemp("temp_improvement");
            if (new_improvement == null || new_improvement.IsMapping == false)
            {
                return;
            }
            foreach (string k in new_improvement.AsMapping.Keys)//按分类查询不同的属性
            {
                // Each category entry must be a mapping keyed by prop type string.
                LPCMapping v = new_improvement.AsMapping[k].AsMapping;
                //处理加减属性
                if(v.ContainsKey(Convert.ToString(PROP_TYPE_WEIGHT)))
                {
                    foreach(string addkey in v[Convert.ToString(PROP_TYPE_WEIGHT)].AsMapping.Keys)
                    {
                        MergeWeightProps(who, "improvement/" + addkey, v[Convert.ToString(PROP_TYPE_WEIGHT)].AsMapping[addkey]);
                    }
                }
                //处理不合并的属性
                if (v.ContainsKey(Convert.ToString(PROP_TYPE_NO_MERGE)))//防止不存在对应的Key
                {
                    foreach (string mergekey in v[Convert.ToString(PROP_TYPE_NO_MERGE)].AsMapping.Keys)
                    {
                        if (who.QueryTemp("improvement/" + mergekey) == null)
                        {
                            // The first array is copied, so later appends into improvement do not
                            // change the cached category data.
                            who.SetTemp("improvement/" + mergekey, LPCValueFactory.Duplicate(v[Convert.ToString(PROP_TYPE_NO_MERGE)].AsMapping[mergekey]));
                        }
                        else
                        {
                            who.QueryTemp("improvement/" + mergekey).AsArray.Append(v[Convert.ToString(PROP_TYPE_NO_MERGE)].AsMapping[mergekey].AsArray);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like GatherViewProps, but "others" is filled only from
        /// "prop_ex/&lt;group_name&gt;".
        /// </summary>
        public static LPCMapping GetRemouldProps(LPCMapping dbase_info, string group_name)
        {
            IRow view_prop = GameConfig_view_prop.instance.FindByKey("group_name", group_name);
            if (null == view_prop)
            {
                return null;
            }
            LPCMapping group_info = LPCValueFactory.CreateMapping().AsMapping;
            group_info["group_name"] = LPCValueFactory.Create(view_prop.Query<string>("group_name"));
            group_info["group_color"] = LPCValueFactory.Create(view_prop.Query<int>("group_color"));
            group_info["parts"] = LPCRestoreString.RestoreFromString(view_prop.Query<string>("parts"));
            LPCValue other_value = LPCValueFactory.CreateArray();
            LPCValue extra = Dbase.ExpressQuery("prop_ex/" + group_name, dbase_info);
            if (null != extra)
            {
                foreach (LPCValue item in extra.AsArray.Values)
                {
                    other_value.AsArray.Add(item);
                }
            }
            return GatherViewPropsByGroupName(other_value, dbase_info, group_info);
        }

        /// <summary>
        /// Returns a new array holding the "prop_ex/refine" items, or an empty array when that path
        /// is absent. The items themselves are shared, not copied.
        /// </summary>
        public static LPCValue GetRefineProps(LPCMapping dbase_info)
        {
            LPCValue res = LPCValueFactory.CreateArray();
            LPCValue extra = Dbase.ExpressQuery("prop_ex/refine", dbase_info);
            if (extra != null)
            {
                foreach (LPCValue item in extra.AsArray.Values)
                {
                    res.AsArray.Add(item);
                }
            }
            return res;
        }
    }
}
