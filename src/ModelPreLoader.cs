/*
 * Preloads the models and textures named in the combat-status and death-animation config tables,
 * and serves them from static caches. `Awake` queues each asset through `AddModel` or
 * `AddTexture`, and `OnDestroy` empties the caches. Each cache entry is set to null when a
 * download starts, filled when it succeeds and removed when it fails. This lets `IsLoaded` report
 * pending work and keeps a second request from starting the same download. The dictionaries are
 * static, so every instance and caller shares one set of caches.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ModelPreLoader: MonoBehaviour
{
    #region MonoBehaviour methods

    void Awake()
    {
		Scheduler.Call(delegate() {
			foreach (IRow info in GameConfig_combat_status.instance.Values)
			{
                if (!string.IsNullOrEmpty(info.Query<string>("texture")))
                {
                    AddTexture(info.Query<string>("texture"));
                }
                if (info.Query<int>("model_id") > 0)
                {
					// Combat-status rows go through `ModelM.GetModelID` to get a model number, and
					// zero or below is skipped. Death-animation `switch_model` values are used as
					// they stand.
					int rid = info.Query<int>("model_id");
					int model = ModelM.GetModelID(rid);
					if (model > 0)
						AddModel(model);
                }
			}
			foreach (IRow info in GameConfig_die_ani.instance.Values)
			{
                if (!string.IsNullOrEmpty(info.Query<string>("switch_texture")))
                {
                    AddTexture(info.Query<string>("switch_texture"));
                }
                if (info.Query<int>("switch_model") > 0)
                {
                    AddModel(info.Query<int>("switch_model"));
                }				
			}
		});

    }

    void OnDestroy()
    {
		// The clearing is deferred through the scheduler, like the preloading in `Awake`.
		Scheduler.Call(delegate() {
			Clear();
		});
    }
    #endregion

    #region preload methods

    public static void AddModel(int model, bool relate)
    {
        List<int> modelIds;
        List<string> textures;
        // Related models and textures are looked up even when `relate` is false, although they are
        // then ignored.
        DamageAniM.GetRelateModelsAndTextures(model, out modelIds, out textures);
        if (!models.ContainsKey(model))
        {
            DownloadModel(model);
        }
        if (!relate)
        {
            return;
        }
        // Loops over a copy of each returned list, so the iteration does not depend on those lists
        // staying unchanged.
        foreach (int modelId in new List<int>(modelIds))
        {
            if (models.ContainsKey(modelId))
            {
                continue;
            }
            DownloadModel(modelId);
        }
        foreach (string texture in new List<string>(textures))
        {
            if (ModelPreLoader.textures.ContainsKey(texture))
            {
                continue;
            }
            DownloadTexture(texture);
        }
    }

    public static void AddModel(int model)
    {
        AddModel(model, true);
    }

    public static void AddTexture(string path)
    {
        if (textures.ContainsKey(path))
        {
            return;
        }
        DownloadTexture(path);
    }
    #endregion

    #region fetch methods

    /// <summary>
    /// True when no entry is still null, that is, when nothing is pending. Empty caches also count
    /// as loaded.
    /// </summary>
    public static bool IsLoaded
    {
        get
        {
            foreach (int model in models.Keys)
            {
                if (models[model] == null)
                {
                    return false;
                }
            }
            foreach (string texture in textures.Keys)
            {
                if (textures[texture] == null)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public static GameObject GetModel(int model)
    {
        if (models.ContainsKey(model))
        {
            return models[model];
        }
        return null;
    }

    public static Texture GetTexture(string path)
    {
        if (textures.ContainsKey(path))
        {
            return textures[path];
        }
        return null;
    }

    public static AudioClip GetSound(string path)
    {
        // Sounds are keyed by file name alone, so two paths with the same file name share one
        // entry.
        string name = Path.GetFileName(path);
        if (sounds.ContainsKey(name))
        {
            return sounds[name];
        }
        return null;
    }
    #endregion

    #region private methods

    private static void Clear()
    {
        models.Clear();
        textures.Clear();
        sounds.Clear();
    }
	
    static void DownloadModel(int model)
    {
        // A model with no info row records nothing, so it never counts as pending.
        IRow modelInfo = ModelM.GetModelInfo(model);
        if (modelInfo == null)
        {
            return;
        }
        string path = modelInfo.Query<string>("base");
        // The null entry marks the download as pending before the load call is made.
        models[model] = null;
		PhoneTool.LoadModel(path, delegate (Object prefab)
        {
            models[model] = prefab as GameObject;
            // A loaded model's animations are then scanned for sound cues.
            DownloadMusic(prefab as GameObject);
        }, delegate (Object prefab)
        {
            models.Remove(model);
        }, ResourceCtr.PRIORITY.HIGHT);
    }

    static void DownloadTexture(string path)
    {
        textures[path] = null;
        ResourceCtr.DownLoad(path, delegate (Object ob)
        {
            textures[path] = ob as Texture;
        }, delegate (Object ob)
        {
            textures.Remove(path);
        }, ResourceCtr.PRIORITY.HIGHT);
    }

    static void DownloadMusic(GameObject model)
    {
        AnimationPlay ap = model.GetComponent<AnimationPlay>();
        if (ap == null)
        {
            return;
        }
        ap.Refresh();
        foreach (string anim in ap.names)
        {
            List<AnimationNodeInfo> infos = ap.GetAnimationInfo(anim);
            if (infos == null)
                continue;
            foreach (AnimationNodeInfo anf in infos)
            {
                // Only nodes whose start or end function is "PlaySound" yield a file; the matching
                // parameter is taken as the file.
                if (anf.startFunc == "PlaySound")
                    TryPreDownloadMusicFile(anf.startPara);
                if (anf.endFunc == "PlaySound")
                    TryPreDownloadMusicFile(anf.endPara);
            }
        }
    }

    static void TryPreDownloadMusicFile(string file)
    {
    }
    #endregion

    static Dictionary<int, GameObject> models = new Dictionary<int, GameObject>();
    static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
    static Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
}
