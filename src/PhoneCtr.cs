/*
 * Keeps loaded game assets in static dictionaries keyed by each object's name, so that a resource
 * request can be answered from memory through CheckCache instead of being loaded again. Awake runs
 * its setup through the scheduler. That setup records device memory and CPU count, starts a
 * repeating memory poll through an Android Java class, and hooks scene-load and login events.
 * Those events refill the pet, miracle, lineage and own-character caches and clear the instance,
 * skill and user caches. Start waits for game init, then loads resident atlases, prefabs, status
 * icons and models, and death-animation models with their sounds into forever. InstanceMonster,
 * TaskInstanceMonster, ArenaModels and Skills are public preload entry points, and
 * PreloadInstanceResource rebuilds the instance cache so it keeps only what the current lists
 * name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Logic;
using LPC = Logic.LPC;


/// <summary>
/// 客户端：常驻缓存器．负责资源缓存和清除．
/// </summary>
public class PhoneCache : MonoBehaviour
{
    /// <summary>
    /// Set to this component inside Awake's scheduled delegate, so it is null until that delegate
    /// has run.
    /// </summary>
    public static PhoneCache instance;
    /// <summary>
    /// Created once at the start of GetMemInfo; GetCostMem and GetFreeMem skip their Java calls
    /// while it is still null.
    /// </summary>
    private static AndroidJavaClass agent;

    /// <summary>
    /// Resident assets loaded in Start, keyed by Object.name; no method in this class removes
    /// entries, and DebugClearAll leaves it intact.
    /// </summary>
    public static Dictionary<string, Object> forever = new Dictionary<string, Object>();        // 常驻
    /// <summary>
    /// Filled on login with the player's model, skin textures and big icon; nothing here clears it,
    /// so a later login overwrites entries that share a name.
    /// </summary>
    private static Dictionary<string, Object> caches = new Dictionary<string, Object>();        // 自己的人物模型及皮肤缓存
    private static Dictionary<string, Object> pets = new Dictionary<string, Object>();          // 宠物
    /// <summary>
    /// Keyed by asset name; PreloadInstanceResource replaces the whole dictionary with a new one on
    /// each call, so code must not hold on to an old reference.
    /// </summary>
    public static Dictionary<string, Object> instances = new Dictionary<string, Object>();      // 副本
    /// <summary>
    /// Maps a requested load path to the name the loaded object got, which is the key into
    /// instances; PreloadInstanceResource swaps it together with instances so the two stay paired.
    /// </summary>
    public static Dictionary<string, string> instancesResourceName = new Dictionary<string, string>();      // 副本
    private static Dictionary<string, Object> users = new Dictionary<string, Object>();         // 用户
    private static Dictionary<string, Object> skills = new Dictionary<string, Object>();        // 技能
    private static Dictionary<string, Object> miracles = new Dictionary<string, Object>();      // 天术
    private static Dictionary<string, Object> lineages = new Dictionary<string, Object>();      // 传承技特效

    /// <summary>
    /// Awake overwrites this with the device's reported memory in megabytes; until then the default
    /// of 128 keeps the memSize &gt;= 900 skin-texture preloads off.
    /// </summary>
    public static int memSize = 128;//this data is the minimize memory data
    public static int processorCount = 1;

    /// <summary>
    /// Class name handed to AndroidJavaClass in GetMemInfo, whose static getCostMem and getFreeMem
    /// methods are then polled.
    /// </summary>
    private static string JAVA_CLASS = "com.wellevel.www.Wellevel";

    public static void DebugEnter()
    {
        Debug.LogWarning("hello world.");
    }

    public static void DebugGetCount()
    {
        Debug.LogWarning(string.Format("forever({0})：", forever.Count));
        foreach (string s in forever.Keys)
        {
            Debug.LogWarning("    " + s);
        }

        Debug.LogWarning(string.Format("caches({0})：", caches.Count));
        foreach (string s in caches.Keys)
        {
            Debug.LogWarning("    " + s);
        }

        Debug.LogWarning(string.Format("pets({0})：", pets.Count));
        foreach (string s in pets.Keys)
        {
            Debug.LogWarning("    " + s);
        }

        Debug.LogWarning(string.Format("instances({0})：", instances.Count));
        foreach (string s in instances.Keys)
        {
            Debug.LogWarning("    " + s);
        }

        Debug.LogWarning(string.Format("users({0})：", users.Count));
        foreach (string s in users.Keys)
        {
            Debug.LogWarning("    " + s);
        }

        Debug.LogWarning(string.Format("skills({0})：", skills.Count));
        foreach (string s in skills.Keys)
        {
            Debug.LogWarning("    " + s);
        }

        Debug.LogWarning(string.Format("miracles({0})：", miracles.Count));
        foreach (string s in miracles.Keys)
        {
            Debug.LogWarning("    " + s);
        }

        Debug.LogWarning(string.Format("lineages({0})：", lineages.Count));
        foreach (string s in lineages.Keys)
        {
            Debug.LogWarning("    " + s);
        }
    }

    /// <summary>
    /// Empties every runtime cache except forever and caches, so resident assets and the player's
    /// own model and skins survive.
    /// </summary>
    public static void DebugClearAll()
    {
        pets.Clear();
        instances.Clear();
        instancesResourceName.Clear();
        users.Clear();
        skills.Clear();
        miracles.Clear();
        lineages.Clear();
    }

    /// <summary>
    /// Adds the fighting pets' models and skin textures to pets; it does not clear pets first, so
    /// the login handler clears it before calling when it wants a fresh set.
    /// </summary>
    public static void RefreshPets()
    {
        if (!ME.isInGame)
        {
            return;
        }

        List<string> l = PetM.GetFightPets();
        foreach (string r in l)
        {
            // Empty rids and rids with no live object are skipped rather than stopping the loop.
            if (string.IsNullOrEmpty(r))
            {
                continue;
            }

            Property pet = Rid.FindObjectByRid(r);
            if (pet == null)
            {
                continue;
            }

            // 宠物模型
            string modelPath = ModelM.GetModelByClassID(pet.GetClassID());
            // The callback keys by prefab.name, not by modelPath, so CheckCache finds it when a
            // later request's file name equals that name.
            PhoneTool.LoadModel(modelPath, delegate(Object prefab)
            {
                pets[prefab.name] = prefab;
            }, null);

            // 宠物皮肤
            List<string> clothesList = EquipModelM.GetClothesTexture(pet.GetClassID());
            foreach (string s in clothesList)
            {
                PhoneTool.LoadModelTexture(s, delegate(Object clothes)
                {
                    pets[clothes.name] = clothes;
                });
            }
        }
    }

    /// <summary>
    /// Preloads effect prefabs for the user's miracle_skill array into miracles: each entry is a
    /// god index turned into a skill ID, then an effect ID, then effect rows whose effect_name is
    /// downloaded.
    /// </summary>
    public static void RefreshMiracle()
    {
        if (!ME.isInGame)
        {
            return;
        }
        
        LPC.LPCValue petIDs = ME.user.Query("miracle_skill");
        if (petIDs == null)
        {
            return;
        }

        // Lives only for this call, so a second call requests the same effects again; the login
        // handler clears miracles just before calling.
        Dictionary<string, bool> loaded = new Dictionary<string, bool>();
        List<int> loadedIds = new List<int>();
        foreach (LPC.LPCValue v in petIDs.AsArray.Values)
        {
            // The god index is read with AsInt; an effect_id of 0 on the resulting skill means
            // there is no effect to preload and the entry is skipped.
            int skillID = MiracleM.GetSkillIdFromGodIndex(v.AsInt);
            Dbase skill = SkillM.GetSkillInfo(skillID);
            int effectID = skill.Query("effect_id", 0);             // 高级技能ID
            Debug.LogWarning("miracle skillID " + effectID);
            // loadedIds is only read in this method, so repeated effects are filtered by effect name
            // through loaded.
            if (effectID == 0 || loadedIds.Contains(effectID))
            {
                continue;
            }
            
            IRow[] effects = EffectM.GetEffectInfo(effectID);
            if (effects == null)
            {
                continue;
            }
            
            foreach (IRow effect in effects)
            {
                string effectName = effect.Query<string>("effect_name");
                if (string.IsNullOrEmpty(effectName) || loaded.ContainsKey(effectName))
                {
                    continue;
                }

                loaded[effectName] = true;
                // The path gets the EffectPrefabs/ prefix while the stored key is ob.name, and
                // CheckCache strips folders, so a later request for this path hits when the
                // object's name equals effectName.
                ResourceCtr.DownLoad("EffectPrefabs/" + effectName, delegate(Object ob)
                {
                    miracles[ob.name] = ob;
                });
            }
        }
    }

    /// <summary>
    /// Preloads effect prefabs for the lineage skills of every fighting pet plus the player into
    /// lineages, using the same skill to effect to name chain as RefreshMiracle.
    /// </summary>
    public static void RefreshLineage()
    {
        if (!ME.isInGame)
        {
            return;
        }

        List<string> l = PetM.GetFightPets();
        Dictionary<string, bool> loaded = new Dictionary<string, bool>();
        List<int> loadedIds = new List<int>();
        // Appends the player's rid to the list returned by GetFightPets so the player's own
        // lineage is handled in the same loop.
        l.Add(ME.GetRid());
        foreach (string r in l)
        {
            LPC.LPCValue c = LineageM.GetLineage(r);
            if (c == null)
            {
                continue;
            }

            // The mapping's keys are what GetLineageSkill turns into a skill ID; the values are
            // not read.
            foreach (int first in c.AsMapping.Keys)
            {
                int skillID = LineageM.GetLineageSkill(first);
                Dbase skill = SkillM.GetSkillInfo(skillID);
                int effectID = skill.Query("effect_id", 0);             // 高级技能ID
                if (effectID == 0 || loadedIds.Contains(effectID))
                {
                    continue;
                }

                IRow[] effects = EffectM.GetEffectInfo(effectID);
                if (effects == null)
                {
                    continue;
                }

                foreach (IRow effect in effects)
                {
                    string effectName = effect.Query<string>("effect_name");
                    // Effect names are deduplicated across all pets and the player through loaded,
                    // so a shared effect is requested once per call.
                    if (string.IsNullOrEmpty(effectName) || loaded.ContainsKey(effectName))
                    {
                        continue;
                    }

                    loaded[effectName] = true;
                    ResourceCtr.DownLoad("EffectPrefabs/" + effectName, delegate(Object ob)
                    {
                        lineages[ob.name] = ob;
                    });
                }
            }
        }
    }

    /// <summary>
    /// Builds preload lists for instance stages and hands them to PreloadInstanceResource, which
    /// also drops earlier instance entries not in the new lists; returns without touching the cache
    /// when PhoneTool.EnableCache is false.
    /// </summary>
    public void InstanceMonster()       // 副本里的当前怪物
    {
        if (!PhoneTool.EnableCache)
        {
            return;
        }

        List<string> modelResources = new List<string>();            // 模型资源
        List<string> equipResources = new List<string>();            // 细节资源
        List<int> skillResources = new List<int>();                  // 技能资源
        List<string> normalResources = new List<string>();           // 普通资源
        // These two are added on every call that passes the EnableCache check, whatever stages are
        // visible.
        normalResources.Add("prefabs/dialog/InstanceReward");        // 挑战副本mark
        normalResources.Add("EffectPrefabs/InstanceFlag");           // 挑战箭头effect

        Dictionary<int, Dbase> visibleData = InstanceM.GetVisibleData();
        foreach (int rno in visibleData.Keys)
        {
            bool isOpen = InstanceM.IsOpen(rno);
            // A stage is kept when it is not open, or when it is lastOpenedRno and the previous or
            // current scene is Combat; e.g. an open stage other than lastOpenedRno is skipped,
            // while lastOpenedRno with PreScene Combat is kept.
            if (isOpen && (rno != InstanceM.lastOpenedRno || (SceneM.PreScene != "Combat" && SceneM.CurrScene != "Combat")))       // 没打的或者是打了但是并不是显示的，缓存
            {
                continue;
            }

            // 这个副本的第一排怪物
            Dbase data = visibleData[rno];
            string modelPath = ModelM.GetModelByClassID(data.Query("class_id", 0));
            modelResources.Add(modelPath);

            // Skin textures are added only on devices reporting at least 900 MB; with the default
            // memSize of 128 they are skipped.
            if (memSize >= 900)
            {
                foreach (string s in EquipModelM.GetClothesTexture(data.Query("class_id", 0)))
                {
                    equipResources.Add(s);
                }
            }

            // Open stages that passed the test above contribute their model only; only stages that
            // are not open reach the skill step.
            if (isOpen)
            {
                continue;
            }

            LPC.LPCValue skills = data.Query("skills");
            if (skills == null || !skills.IsArray || skills.AsArray.Count == 0)
            {
                continue;
            }

            // Skills are added once if any logic map of the stage is open; the break stops a
            // second open map from adding the same skill IDs again.
            foreach (int mapID in InstanceM.GetLogicMap(rno))
            {
                if (InstanceM.IsOpen(mapID))
                {
                    foreach (LPC.LPCValue v in skills.AsArray.Values)
                    {
                        skillResources.Add(v.AsInt);
                    }
                    break;
                }
            }
        }

        PreloadInstanceResource(modelResources, equipResources, skillResources, normalResources);
    }

    /// <summary>
    /// Same flow as InstanceMonster for task stages: every stage not marked fighted adds its model
    /// and, at 900 MB or more, its skins, while skill effects come from the stage's pre-monster
    /// data.
    /// </summary>
    public void TaskInstanceMonster()       // 任务副本里的当前怪物
    {
        if (!PhoneTool.EnableCache)
        {
            return;
        }

        List<string> modelResources = new List<string>();           // 模型资源
        List<string> equipResources = new List<string>();           // 细节资源
        List<int> skillResources = new List<int>();                 // 技能资源
        List<string> normalResources = new List<string>();          // 普通资源
        normalResources.Add("prefabs/dialog/InstanceReward");       // 挑战副本mark
        normalResources.Add("EffectPrefabs/InstanceFlag");          // 挑战箭头effect

        Dictionary<int, Dbase> visibleData = TaskInstanceM.GetVisibleData();
        foreach (int rno in visibleData.Keys)
        {
            Dbase data = visibleData[rno];
            // Only a fighted value of exactly 1 skips the stage; a missing value reads as the
            // default 0.
            if (data.Query("fighted", 0) == 1)
            {
                continue;
            }
            
            string modelPath = ModelM.GetModelByClassID(data.Query("class_id", 0));
            modelResources.Add(modelPath);

            if (memSize >= 900)
            {
                foreach (string s in EquipModelM.GetClothesTexture(data.Query("class_id", 0)))
                {
                    equipResources.Add(s);
                }
            }

            // data is reused for the pre-monster entry; a null result adds no skills, but the
            // model queued above still stays in the lists.
            data = TaskInstanceM.GetPreMonster(rno);
            if (data != null)
            {
                LPC.LPCValue skills = data.Query("skills");
                if (skills != null && skills.IsArray && skills.AsArray.Count > 0)
                {
                    foreach (LPC.LPCValue v in skills.AsArray.Values)
                    {
                        skillResources.Add(v.AsInt);
                    }
                }
            }
        }

        PreloadInstanceResource(modelResources, equipResources, skillResources, normalResources);
    }

    /// <summary>
    /// Rebuilds instances and instancesResourceName to hold only the resources in these lists:
    /// cached objects are copied into new dictionaries, the rest are requested, and the new
    /// dictionaries then replace the static ones; skill IDs are resolved to effect prefabs.
    /// </summary>
    private void PreloadInstanceResource(List<string> modelResources, List<string> equipResources, List<int> skillResources, List<string> normalResources)
    {
        Dictionary<string, Object> instanceCache = new Dictionary<string, Object>();
        Dictionary<string, string> pathCache = new Dictionary<string, string>();

        // index is 1 for modelResources, 2 for equipResources and 3 for normalResources, matching
        // the add order below; reordering allResources would send paths to the wrong loader.
        int index = 0;
        List<List<string>> allResources = new List<List<string>>();
        allResources.Add(modelResources);
        allResources.Add(equipResources);
        allResources.Add(normalResources);
        foreach (List<string> resources in allResources)
        {
            ++index;
            foreach (string path in resources)
            {
                bool needLoad = true;
                // A path counts as cached only if it maps to a non-null name whose entry in
                // instances is a live object; Unity's overloaded null check also treats destroyed
                // objects as null.
                if (instancesResourceName.ContainsKey(path))
                {
                    string resName = instancesResourceName[path];
                    if (resName != null)
                    {
                        if (instances.ContainsKey(resName))
                        {
                            Object cached = instances[resName];
                            if (cached != null)
                            {
                                pathCache[path] = resName;
                                instanceCache[resName] = cached;

                                needLoad = false;
                            }
                        }
                    }
                }

                if (needLoad)
                {
                    switch (index)
                    {
                        case 1:
                            // The callback reads the static instances and instancesResourceName
                            // when it runs, so an object arriving after the swap at the end of
                            // this method lands in the new dictionaries.
                            PhoneTool.LoadModel(path, delegate(Object prefab)
                            {
                                instancesResourceName[path] = prefab.name;
                                instances[prefab.name] = prefab;
                            }, null);
                            break;
                        case 2:
                            PhoneTool.LoadModelTexture(path, delegate(Object clothes)
                            {
                                instancesResourceName[path] = clothes.name;
                                instances[clothes.name] = clothes;
                            });
                            break;
                        default:
                            ResourceCtr.DownLoad(path, delegate(Object prefab)
                            {
                                instancesResourceName[path] = prefab.name;
                                instances[prefab.name] = prefab;
                            });
                            break;
                    }
                }
            }
        }

        // Each skill ID is turned into an effect ID and then into EffectPrefabs/ paths; a path
        // already placed in pathCache by this call is skipped.
        foreach (int skillID in skillResources)
        {
            Dbase skill = SkillM.GetSkillInfo(skillID);
            int effectID = skill.Query("effect_id", 0);             // 高级技能ID
            if (effectID == 0)
            {
                continue;
            }

            IRow[] effects = EffectM.GetEffectInfo(effectID);
            if (effects == null)
            {
                continue;
            }

            foreach (IRow effect in effects)
            {
                string effectName = effect.Query<string>("effect_name");
                if (string.IsNullOrEmpty(effectName))
                {
                    continue;
                }
                string loadPath = "EffectPrefabs/" + effectName;
                if (pathCache.ContainsKey(loadPath))
                {
                    continue;
                }

                bool needLoad = true;
                if (instancesResourceName.ContainsKey(loadPath))
                {
                    string resName = instancesResourceName[loadPath];
                    if (resName != null)
                    {
                        if (instances.ContainsKey(resName))
                        {
                            Object cached = instances[resName];
                            if (cached != null)
                            {
                                pathCache[loadPath] = resName;
                                instanceCache[resName] = cached;

                                needLoad = false;
                            }
                        }
                    }
                }

                if (needLoad)
                {
                    // Marks the path as requested so a later effect with the same name in this
                    // call is skipped by the pathCache check; the entry keeps this placeholder
                    // until the download callback writes the real name.
                    pathCache[loadPath] = string.Empty;
                    ResourceCtr.DownLoad(loadPath, delegate(Object ob)
                    {
                        instancesResourceName[loadPath] = ob.name;
                        instances[ob.name] = ob;
                    });
                }
            }
        }

        // Dropping the old dictionaries discards entries not named in this call, which is how
        // stale instance assets leave the cache.
        instances = instanceCache;
        instancesResourceName = pathCache;
    }

    public void ClearInstanceMonster()
    {
        instances.Clear();
        instancesResourceName.Clear();
    }

    /// <summary>
    /// Loads the models and skin textures for class IDs 1 through 5 into users, which the scene
    /// handler in Awake clears on Pathing, Login, or FullScreenUI entered from Pathing.
    /// </summary>
    public void ArenaModels()
    {
        if (!PhoneTool.EnableCache)
        {
            return;
        }

        for (int i = 1; i <= 5; ++i )
        {
            string modelPath = ModelM.GetModelByClassID(i);
            PhoneTool.LoadModel(modelPath, delegate(Object prefab)
            {
                users[prefab.name] = prefab;
            }, null);

            // 皮肤
            List<string> clothesList = EquipModelM.GetClothesTexture(i);
            foreach (string s in clothesList)
            {
                PhoneTool.LoadModelTexture(s, delegate(Object clothes)
                {
                    users[clothes.name] = clothes;
                });
            }
        }
    }

    /// <summary>
    /// Preloads effect prefabs for the active skills of every current combat fighter into skills,
    /// after seeding the ID list with 1 and 99 so those two effects are requested on every call
    /// that passes the EnableCache check.
    /// </summary>
    public void Skills()
    {
        if (!PhoneTool.EnableCache)
        {
            return;
        }

        Dictionary<string, bool> loaded = new Dictionary<string, bool>();
        List<int> loadedIds = new List<int>();

        // 默认加载宠物的技能
        loadedIds.Add(1); // 普通攻击
        loadedIds.Add(99);// debuff

        Dictionary<string, Property> data = CombatM.GetAllCombatFighters();
        foreach (Property fighter in data.Values)
        {
            LPC.LPCMapping skills = fighter.skill.GetAllSkills();
            foreach (int skillID in skills.Keys)
            {
                // Skills at level 0 are skipped, as are skills whose effect_type is not the
                // SKILL_ACTIVE alias.
                int level = skills[skillID].AsInt;
                if (level == 0)
                {
                    continue;
                }

                Dbase skill = SkillM.GetSkillInfo(skillID);
                if(skill.Query("effect_type", 0) != AliasM.GetInt("SKILL_ACTIVE"))
                {
                    continue;
                }
                int effectID = skill.Query("effect_id", 0);             // 高级技能ID
                if (effectID == 0 || loadedIds.Contains(effectID))
                {
                    continue;
                }

                // loadedIds holds effect IDs, so in the next loop the variable named skillID is an
                // effect ID passed straight to GetEffectInfo.
                loadedIds.Add(effectID);
            }
        }

        foreach (int skillID in loadedIds)
        {
            IRow[] effects = EffectM.GetEffectInfo(skillID);
            if (effects == null)
            {
                continue;
            }

            foreach (IRow effect in effects)
            {
                string effectName = effect.Query<string>("effect_name");
                // loaded limits each effect name to one download per call, even when several
                // effect IDs share it.
                if (string.IsNullOrEmpty(effectName) || loaded.ContainsKey(effectName))
                {
                    continue;
                }

                loaded[effectName] = true;
                ResourceCtr.DownLoad("EffectPrefabs/" + effectName, delegate(Object ob)
                {
                    skills[ob.name] = ob;
                });
            }
        }
    }

    public void ClearSkills()
    {
        skills.Clear();
    }

    /// <summary>
    /// Empty body; the login handler still calls it after the refreshes.
    /// </summary>
    private static void CacheFullUI()
    {
    }

    void Awake()
    {
        // All setup runs inside this delegate; until it runs, instance is null and memSize keeps
        // its default.
        Scheduler.Call(delegate
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            // Mathf.Abs makes the reported megabyte count non-negative; this value drives the 900
            // threshold for skin preloads.
            memSize = Mathf.Abs(SystemInfo.systemMemorySize);
            processorCount = SystemInfo.processorCount;
            Debug.Log(string.Format("系统信息：内存({0}M), CPU核数：{1}， 设备名：{2}", memSize, processorCount, SystemInfo.deviceModel));
            Coroutine.DispatchService(GetMemInfo());
            // Every scene except FullScreenUI refreshes pets; Pathing, Login, or FullScreenUI
            // entered from Pathing clears instance, skill and user caches, so going from Pathing
            // into FullScreenUI clears without refreshing pets.
            SceneM.eventLoaded += delegate(string scene)
            {
                if (scene != "FullScreenUI")
                {
                    RefreshPets();
                }
                if (scene == "Pathing" || scene == "Login" || (scene == "FullScreenUI" && SceneM.PreScene == "Pathing"))
                {
                    ClearInstanceMonster();
                    ClearSkills();
                    users.Clear();
                }
            };
            // On login the player's model, skins and big icon go into caches, then pets, miracles
            // and lineages are each cleared before being refilled so entries from before the login
            // are dropped.
            ME.eventLoginOK += delegate
            {
                string modelPath = ModelM.GetModelByClassID(ME.user.GetClassID());
                PhoneTool.LoadModel(modelPath, delegate(Object prefab)
                {
                    caches[prefab.name] = prefab;
                }, null);

                // 皮肤
                List<string> clothesList = EquipModelM.GetClothesTexture(ME.user.GetClassID());
                foreach (string s in clothesList)
                {
                    PhoneTool.LoadModelTexture(s, delegate(Object clothes)
                    {
                        caches[clothes.name] = clothes;
                    });
                }

                // 大头像
                ResourceCtr.DownLoad(TextureLoader.GetPlayerBigIcon(ME.user.Query<int>("style")), delegate(Object texture)
                {
                    caches[texture.name] = texture;
                }, null, ResourceCtr.PRIORITY.NORMAL, true, 300);
                pets.Clear();
                RefreshPets();
                miracles.Clear();
                RefreshMiracle();
                lineages.Clear();
                RefreshLineage();
                CacheFullUI();
                PhoneTool.PushAccountInfo();
            };
        });
    }

    IEnumerator Start()
    {
        // Yields once per frame until GameInitCtr.init is set, and only then reads the config
        // tables below.
        while (!GameInitCtr.init)
        {
            yield return null;
        }

        Scheduler.Call(delegate 
        {
            // 常驻资源
            string[] forever1 = 
            {

    @"atlas/WorldMapAtlas", @"atlas/MainGUIAtlas", @"atlas/ScrollBarAtlas", @"atlas/CombatAtlas",
  @"atlas/ActivityAtlas", @"atlas/InstanceReprotAtlas", @"atlas/PetRecruitedAtlas", @"atlas/PetStoreAtlas", @"atlas/RaffleAtlasUI", @"atlas/SkillBookLotteryAtlas", @"atlas/SkillPanelAtlas",
  @"atlas/SkillBookShopAtlas", @"prefabs/combat/ui/CombatUI", @"prefabs/MainMenu/MainMenu", @"EffectPrefabs/ef_map_001", @"EffectPrefabs/InstanceFlag",
  @"prefabs/NpcName/UserName", @"prefabs/NpcName/ui_NpcName", @"prefabs/MainMenu/ChatUI", @"prefabs/dialog/ui_InstanceReward",
  @"prefabs/pathing/ui_WorldMapUI", @"prefabs/pathing/ui_InstancePanel2", @"prefabs/combat/ui/ui_combat_skillInfo",
};

            // Each resident resource is stored under its loaded object's name, which is what
            // CheckCache looks up.
            foreach (string path in forever1)
            {
                ResourceCtr.DownLoad(path, delegate(Object ob)
                {
                    forever[ob.name] = ob;
                }, null, ResourceCtr.PRIORITY.NORMAL, true, 300);
            }

            // Each combat status row may add an icon texture and a model; model_id is mapped
            // through GetModelID before GetModelInfo, and a result of 0 or less skips the row.
            foreach (IRow row in GameConfig_combat_status.instance.Values)
            {
                // 状态图标
                if (!string.IsNullOrEmpty(row.Query<string>("texture")))
                {
                    ResourceCtr.DownLoad(row.Query<string>("texture"), delegate(Object ob)
                    {
                        forever[ob.name] = ob as Texture;
                    }, null, ResourceCtr.PRIORITY.NORMAL, true, 300);
                }

                // 各个类型的状态
                if (row.Query<int>("model_id") > 0)
                {
                    int modelID = row.Query<int>("model_id");
                    int classID = ModelM.GetModelID(modelID);
                    if (classID <= 0)
                    {
                        continue;
                    }

                    IRow modelRow = ModelM.GetModelInfo(classID);
                    if (modelRow == null)
                    {
                        continue;
                    }

                    string modelPath = modelRow.Query<string>("base");
                    PhoneTool.LoadModel(modelPath, delegate(Object prefab)
                    {
                        forever[prefab.name] = prefab as GameObject;
                    }, null);
                }
            }

            // Death-animation rows pass switch_model straight to GetModelInfo without the
            // GetModelID step used for status rows, and each loaded model also queues its sounds
            // through DownloadMusic.
            foreach (IRow row in GameConfig_die_ani.instance.Values)
            {
                // 死亡动画材质和声音
                if (!string.IsNullOrEmpty(row.Query<string>("switch_texture")))
                {
                    ResourceCtr.DownLoad(row.Query<string>("switch_texture"), delegate(Object ob)
                    {
                        forever[ob.name] = ob as Texture;
                    }, null, ResourceCtr.PRIORITY.NORMAL, true, 0);
                }

                // 各个类型的状态
                if (row.Query<int>("switch_model") > 0)
                {
                    int modelID = row.Query<int>("switch_model");
                    if (modelID <= 0)
                    {
                        continue;
                    }

                    IRow modelRow = ModelM.GetModelInfo(modelID);
                    if (modelRow == null)
                    {
                        continue;
                    }

                    string modelPath = modelRow.Query<string>("base");
                    PhoneTool.LoadModel(modelPath, delegate(Object prefab)
                    {
                        forever[prefab.name] = prefab as GameObject;

                        DownloadMusic(prefab as GameObject);
                    }, null);
                }
            }
        });
    }

    // 外部资源缓存──────────────────────────────────────────────
    public static bool CheckCache(string path, ResourceCtr.DownLoadHook f)
    {
        // Only the file name without extension is kept, so both EffectPrefabs/ef_map_001 and
        // ef_map_001.prefab look up ef_map_001; the dictionaries are searched in a fixed order and
        // the first hit wins.
        path = Path.GetFileNameWithoutExtension(path);

        if (forever.ContainsKey(path))
        {
            Success(f, forever[path]);
            return true;
        }
        if (caches.ContainsKey(path))
        {
            Success(f, caches[path]);
            return true;
        }
        if (pets.ContainsKey(path))
        {
            Success(f, pets[path]);
            return true;
        }
        if (instances.ContainsKey(path))
        {
            Success(f, instances[path]);
            return true;
        }
        if (users.ContainsKey(path))
        {
            Success(f, users[path]);
            return true;
        }
        if (skills.ContainsKey(path))
        {
            Success(f, skills[path]);
            return true;
        }
        if (NewBieCache.Find(path))
        {
            // NewBieCache.Find is called a second time to get the object handed to the callback.
            Success(f, NewBieCache.Find(path));
            return true;
        }
        if (lineages.ContainsKey(path))
        {
            Success(f, lineages[path]);
            return true;
        }
        if (miracles.ContainsKey(path))
        {
            Success(f, miracles[path]);
            return true;
        }
        // A false return leaves f uncalled, so the caller has to load the resource itself.
        return false;
    }

    public static string StreamAssetPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    /// <summary>
    /// The three On* handlers parse their argument with Convert.ToInt32, which throws on text that
    /// is not an integer and gives 0 for null.
    /// </summary>
    public void OnCostMem(string para)
    {
        PhoneTool.CostMem = System.Convert.ToInt32(para);
    }

    public void OnFreeMem(string para)
    {
        PhoneTool.FreeMem = System.Convert.ToInt32(para);
    }

    public void OnFreeDist(string para)
    {
        PhoneTool.FreeDist = System.Convert.ToInt32(para);
    }

    private void GetCostMem()
    {
        if(agent != null)
            agent.CallStatic("getCostMem");
    }

    private void GetFreeMem()
    {
        if (agent != null)
            agent.CallStatic("getFreeMem");
    }

    /// <summary>
    /// Creates the Java class once, then loops without end, waiting WaitForMSeconds(5000) before
    /// each pair of Java calls; Awake's scheduled delegate starts it.
    /// </summary>
    private IEnumerator GetMemInfo()
    {
        agent = new AndroidJavaClass(JAVA_CLASS);
        while(true)
        {
            yield return new WaitForMSeconds(5000);
            GetCostMem();
            GetFreeMem();
        }
    }

    /// <summary>
    /// Exceptions thrown by the callback are logged and swallowed, so CheckCache still returns true
    /// after a failing callback.
    /// </summary>
    private static void Success(ResourceCtr.DownLoadHook f, Object ob)
    {
        try
        {
            if (f != null)
            {
                f(ob);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// Requests each sound named on the model's AnimationSoundCtr from music/ into forever; a model
    /// without that component or without a sound list adds nothing, and nothing is requested while
    /// caching is disabled.
    /// </summary>
    private static void DownloadMusic(GameObject model)
    {
        if (!PhoneTool.EnableCache)
        {
            return;
        }

        AnimationSoundCtr asc = model.GetComponent<AnimationSoundCtr>();
        if (asc == null || asc.sounds == null)
        {
            return;
        }

        foreach (string v in asc.sounds)
        {
            ResourceCtr.DownLoad("music/" + v, delegate(Object ob)
            {
                forever[ob.name] = ob as AudioClip;
            }, null, ResourceCtr.PRIORITY.NORMAL, true, 0);
        }
    }
}

// 测试用
public class PhoneDebug : MonoBehaviour
{
}

/// <summary>
/// Adds size to the x and y scale of an attached UILabel once the scheduled delegate runs, leaving
/// z unchanged; a scale of (1, 1, 1) with size 2 becomes (3, 3, 1).
/// </summary>
public class PhoneFontSizeCtr : MonoBehaviour
{
    public int size = 2;
    void Awake()
    {
        Scheduler.Call(delegate
        {
            UILabel label = GetComponent<UILabel>();
            if (label != null)
            {
                label.transform.localScale = new Vector3(label.transform.localScale.x + size, label.transform.localScale.y + size, label.transform.localScale.z);
            }
        });
    }
}

public class PhoneHide : MonoBehaviour
{
    /// <summary>
    /// Deactivates its own GameObject as soon as it wakes, so the object and its children are
    /// hidden from the start.
    /// </summary>
    void Awake()
    {
        gameObject.SetActive(false);
    }
}

public class PhoneDebugHideUI : MonoBehaviour
{
    public string uiName = string.Empty;

}
