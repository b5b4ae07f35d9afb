/*
 * Decides, when the scene starts, which single panel to open automatically. It checks flags stored
 * on the user in a fixed priority order and opens the first one that matches. Each one-shot flag
 * is deleted before its panel opens, so it fires only once. The first five checks run at once, and
 * the later ones wait until loading has finished and the current scene is "Pathing". If nothing
 * matches, it falls back to WorldMapOpenStandalon.AutoOpen.
 */
using UnityEngine;
using System.Collections;
using Logic;

public class WorldMapAutoOpen : MonoBehaviour
{
    /// <summary>
    /// 自动打开点亮了抽奖按钮
    /// 世界地图里的活动
    /// 副本里的领奖图标
    /// 界面快捷方式
    /// </summary>
    IEnumerator Start()
    {
        if (ME.user.Query("cross_war_panel") != null)
        {
            ME.user.Delete("cross_war_panel");

            // 打开跨服战面板
            ResourceCtr.DownLoad("prefabs/pathing/WorldMapUI", (prefab) =>
			                     {
				// An existing WorldMapControl means the map is already open, so no second copy is
				// created.
				if (WorldMapControl.singleton != null)
				{
					return;
				}
				GameObject PathingUIRoot = FullScreenHardPoint.instance.gameObject;
				if (PathingUIRoot == null)
				{
					return;
				}
				GameObjectLoader.InstantiateLayer(prefab as GameObject, PathingUIRoot.transform);
			}, ResourceCtr.PRIORITY.HIGHT, 300);
            
            // Ending the coroutine here keeps any lower-priority panel from opening in the same
            // pass.
            yield break;
        }
        if (ME.user.Query("rob_lineage_show") != null)
        {
            ME.user.Delete("rob_lineage_show");
            DevilBlood.Show();
            yield break;
        }

        //世界Boss
        if (WorldBossUI.isShow)
        {
            // Unlike the other checks, this condition is a static flag and is not cleared here.
            WorldBossUI.Show();
            yield break;
        }
        if (ME.user.Query("Human_Invade") != null)
        {
            ME.user.Delete("Human_Invade");
            HumanInvade.Show();
            yield break;
        }

        if (ME.user.Query("GodKingdom_Fight") != null)
        {
            ME.user.Delete("GodKingdom_Fight");
            GodKingdomUI.Show();
            yield break;
        }

        // Polls once per frame until loading ends and the scene is "Pathing".
        while (SceneM.IsLoading || SceneM.CurrScene != "Pathing")
        {
            yield return null;
        }

        if (ME.user.status.CheckStatus("LOTTERY"))
        {
            WorldMapOpenStandalon.OpenRaffle();
            yield break;
        }

        var reward = Logic.ME.user.Query("moor_bonus");
        // The bonus is not deleted, and it opens the map only when it is an array with at least
        // one entry.
        if (reward != null && reward.IsArray && reward.AsArray.Count > 0)
        {
            WorldMapControl.Show();
            yield break;
        }

        if (ME.user.Query("compose_pet_gem_hint") != null)
        {
            ME.user.Delete("compose_pet_gem_hint");
            BaggageContainerUI.ShowGemHint();
            yield break;
        }

        WorldMapOpenStandalon.AutoOpen();
    }
}
