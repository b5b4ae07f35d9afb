/*
 * Shows a level-up popup that lists the stat gains, and reports the new level to analytics
 * services. The first Show downloads and instantiates the prefab, and the new object's Awake sets
 * the static instance; later calls reuse that instance. ShowLevelUp waits until combat, scene
 * loading and any reward display are over. It then builds one LevelUPContent row for each known
 * stat in the "attrib_addon" mapping. The popup destroys itself after delayTime seconds, or sooner
 * on select or on a confirm click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class LevelUPCtrl : MonoBehaviour
{
    /// <summary>
    /// Maps each attribute key to a row index, which sets both the vertical order and the animation
    /// delay, and to a display name. SetContents skips any key that is not listed here.
    /// </summary>
    private Dictionary<string, object> nameMulDic = new Dictionary<string, object>
    {
        {"level", GameUtil.NewMapping("index", 0, "name", L.LevelUPCtrl_1)},
        {"damage", GameUtil.NewMapping ("index", 1, "name", L.LevelUPCtrl_2)},
        {"magic_damage", GameUtil.NewMapping ("index", 2, "name", L.LevelUPCtrl_3)},
        {"defense", GameUtil.NewMapping ("index", 3, "name", L.LevelUPCtrl_4)},
        {"magic_defense", GameUtil.NewMapping ("index", 4, "name", L.LevelUPCtrl_5)},
        {"speed", GameUtil.NewMapping ("index", 5, "name", L.LevelUPCtrl_6)},
        {"max_hp", GameUtil.NewMapping ("index", 6, "name", L.LevelUPCtrl_7)},
        {"max_tp", GameUtil.NewMapping ("index", 7, "name", L.LevelUPCtrl_8)},
        {"max_mp", GameUtil.NewMapping ("index", 8, "name", L.LevelUPCtrl_9)},
        {"rep", GameUtil.NewMapping ("index", 9, "name", L.LevelUPCtrl_10)},
    };

    public GameObject contentPrefab;
    public CButton confirmBtn;

    public float delayTime = 5f;

    /// <summary>
    /// Holds the one live popup; Show checks it to decide whether a download is needed.
    /// </summary>
    public static LevelUPCtrl instance = null;

    public static void Show(LPCValue v)
    {
        if (instance == null)
        {
            ResourceCtr.DownLoad("prefabs/LevelUp/LevelUp", delegate(Object prefab)
            {
                GameObject ui = GameObject.Find("Model");
                GameObjectLoader.InstantiateLayer(prefab as GameObject, ui.transform);
                instance.gameObject.SetActive(false);
                instance.ShowLevelUp(v);
            });
        }
        else
        {
            instance.ShowLevelUp(v);
        }
    }

    void Awake()
    {
        // Any select event or a confirm click destroys the popup at once, which also ends its
        // pending coroutines.
        Scheduler.Call(() =>
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            UIEventListener listener = UIEventListener.Get(gameObject);
            listener.onSelect += (GameObject go, bool state) =>
            {
                Destroy(gameObject);
            };

            confirmBtn.ClickHandler += (GameObject sender) =>
            {
                Destroy(gameObject);
            };
        });
    }

    public void ShowLevelUp(LPCValue v)
    {
        // For one platform value only, the level is also sent out through a browser external call
        // together with the account.
        if (WebUrlM.platform2 == "kongregate")
        {
            Application.ExternalCall("QCSendKongregate", string.Format("http://stats.example/kongregate.do?gname=statisticsil&category=level&uid={0}&value={1}",
                WebUrlM.account, ME.user.QueryAttrib("level")));
        }
        Coroutine.DispatchService(_ShowLevelUp(v), gameObject);
        Sdk3rd.OnEvent("LevelUp", ME.user.QueryAttrib("level").ToString());

        ADSupport.TrackEvent("level" + ME.user.QueryAttrib("level").ToString(), "", "");
        DataEyeSupport.SetLevel(ME.user.QueryAttrib("level"));
    }

    IEnumerator _ShowLevelUp(LPCValue v)
    {
        // Polls every frame while the scene is "Combat" or loading, waits another 100 ms, then
        // waits for any reward display to close, so the popup never overlaps these.
        while (SceneM.CurrScene == "Combat" || SceneM.IsLoading)
        {
            yield return null;
        }
    	yield return new WaitForMSeconds(100);

        while (InstanceReward.IsShowing)
        {
            yield return null;
        }

        SoundPlay.Play(SoundPlay.GetSoundFile("level_up"), false, true);
        SetContents(v);
    }

    void SetContents(LPCValue v)
    {
        if (v == null) return;

        LPCValue attribAddon = v.AsMapping["attrib_addon"];
        if (attribAddon == null || !attribAddon.IsMapping)
        {
            return;
        }

        if (instance != null)
        {
            // Hides rows left over from an earlier call, so only the new rows appear.
            LevelUPContent[] contents = U3DUtil.GetComponentsInChildren<LevelUPContent>(gameObject);
            foreach (LevelUPContent item in contents)
            {
                item.gameObject.SetActive(false);
            }
        }
        

        foreach (string key in attribAddon.AsMapping.Keys)
        {
            if (!nameMulDic.ContainsKey(key) || attribAddon.AsMapping[key] == null)
            {
                continue;
            }

            GameObject childObj = NGUITools.AddChild(gameObject, contentPrefab);
            LevelUPContent child = childObj.GetComponent<LevelUPContent>();

            var map = (Dictionary<string, object>)nameMulDic[key];
            // The old value is worked out by subtracting the gain from the current attribute. For
            // example, damage 120 with an addon of 15 shows "name  105", and the new value shows
            // "120".
            child.ContentFrom = string.Format("{0}  {1}", map["name"], ME.user.QueryAttrib(key) - attribAddon.AsMapping[key].AsInt);
            child.ContentTo = ME.user.QueryAttrib(key).ToString();

            // Every row starts at the prefab's own position; DoAction then offsets it by its
            // index.
            childObj.transform.localPosition = contentPrefab.transform.localPosition;
            childObj.SetActive(true);
            child.DoAction((int)map["index"]);
        }

        gameObject.SetActive(true);
        Coroutine.DispatchService(KillSelf(), gameObject);
    }

    IEnumerator KillSelf()
    {
        // delayTime is in seconds and the wait is in milliseconds, so the default of 5 becomes
        // 5000 ms. The timer starts only after the rows are built.
        yield return new WaitForMSeconds(1000 * delayTime);
        Destroy(gameObject);
    }
}
