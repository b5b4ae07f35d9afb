/*
 * Decides, on Awake, what opens when the world map is entered from outside. A pending instance
 * report, a lottery status or moor reward progress each take precedence; after those, targets come
 * from stored markers, and only otherwise the plain world map. AutoOpen checks the devil entries
 * and then the world_map code in order, deletes the marker it acts on so it fires once, and may
 * set WorldMapControl's task or search flag for JumpPage to consume.
 */
using UnityEngine;
using Logic;
using LPC = Logic.LPC;

public class WorldMapOpenStandalon : MonoBehaviour
{
    /// <summary>
    /// Codes stored under world_map in ME.dbase; a missing key reads as 0 and matches none of them.
    /// </summary>
    public static readonly int NORMAL = 1;
    public static readonly int ABYSS = 2;
    public static readonly int TASK = 3;
    public static readonly int SEARCH = 4;
    public static readonly int DEMON = 5;

    void Awake()
    {
        // Each branch returns, so only the first matching case opens anything.
        if (InstanceM.isOnReporting)
        {
            InstanceMap.ShowResult();
            return;
        }

        //龙尊抽奖
        if (ME.user.status.CheckStatus("LOTTERY"))
        {
            OpenRaffle();
            return;
        }

        //带奖励副本进度
        LPC.LPCValue bonus = ME.user.Query("moor_bonus");
        if (bonus != null)
        {
            if (bonus.IsArray && bonus.AsArray.Count > 0)
            {
                InstanceMoorProgress.ShowMoorProgress(0, () => { });
                return;
            }
        }
        //判断是否跳转到某一层
        if (AutoOpen()) return;
        else
            WorldMapControl.Show();
    }

    /// <summary>
    /// The existence check sits inside the load callback, so repeated calls do not create a second
    /// raffle; creating it clears isOnReporting.
    /// </summary>
    public static void OpenRaffle()
    {
        // 不管什么情况下，都要检查
        FullScreenUICtr.Open("prefabs/instance/InstanceRaffle", delegate(GameObject prefab)
        {
            // 如果已经有了那就不再生成
            if (InstanceRaffleUI.instance != null || ComfirmReport.instance != null)
                return;

            GameObject parent = FullScreenHardPoint.instance.gameObject;
            InstanceM.isOnReporting = false;
            GameObjectLoader.Instantiate(prefab, parent.transform).name = "InstanceRaffle";
        });
    }

    public static bool AutoOpen()
    {
        //恶魔城
        if (SceneM.CurrScene != "Pathing" && (ME.user.Query("devil") != null || ME.user.Query("treasure_devil") != null))
        {
            // Outside the Pathing scene, either devil entry opens DemonCity at its top layer; both
            // entries are deleted so this happens once.
            ME.user.Delete("devil");
            ME.user.Delete("treasure_devil");
            WorldMapControl.isTaskInstance = true;
            DemonCity.Show(DemonCityM.MaxLayer);
            return true;
        }
        //打开世界地图
        if (ME.dbase.Query("world_map", 0) == NORMAL)
        {
            ME.dbase.Delete("world_map");
            WorldMapControl.Show();
            return true;
        }
        //打开深渊
        if (ME.dbase.Query("world_map", 0) == ABYSS)
        {
            // Opens the abyss panel directly at the current layer; the task flag makes the next
            // JumpPage open the hell tab.
            WorldMapControl.isTaskInstance = true;
            ME.dbase.Delete("world_map");
            InstancePanel2.Show(AbyssM.CurrLayer, InstanceM.InstanceType.ABYSS);
            return true;
        }
        //打开世界地图到副本界面
        if (ME.dbase.Query("world_map", 0) == TASK)
        {
            WorldMapControl.isTaskInstance = true;
            ME.dbase.Delete("world_map");
            WorldMapControl.Show();
            return true;
        }
        //打开世界地图到副本界面
        if (ME.dbase.Query("world_map", 0) == SEARCH)
        {
            WorldMapControl.isSearchInstance = true;
            ME.dbase.Delete("world_map");
            WorldMapControl.Show();
            return true;
        }
        //打开世界地图到副本界面
        if (ME.dbase.Query("world_map", 0) == DEMON)
        {
            // Treated like NORMAL: the marker is cleared and the plain world map is shown.
            ME.dbase.Delete("world_map");
            WorldMapControl.Show();
            return true;
        }
        // A rob_lineage_show entry only returns true, so Awake opens nothing; the entry is not
        // deleted here.
        if (ME.user.Query("rob_lineage_show") != null)
        {
            return true;
        }
        return false;
    }
}
