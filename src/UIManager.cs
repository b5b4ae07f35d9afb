/*
 * Opens full-screen UI prefabs through FullScreenUICtr.Open, whose callback clones the prefab it
 * is handed under a parent. Most panels go under FullScreenHardPoint, and the pet store goes under
 * the main camera. Bank and Evocation reuse an existing instance by reactivating it. Group,
 * Tournament, GodKingdom, Rank and Enchant use InstantiateLayer so their clones take the parent's
 * layer.
 */
using UnityEngine;

public class UIManager
{
    public static string UIParentName = "新界面";
    
    #region 全屏显示方法
    public static void InitPetStore()
    {
        FullScreenUICtr.Open("prefabs/PetStore/PetStore", (prefab) =>
        {
            // Camera.main must exist when the callback runs, since the store is parented to its
            // transform.
            GameObjectLoader.Instantiate(prefab, Camera.main.transform);
        });
    }

    public static void InitPetRecruit() 
    {
        FullScreenUICtr.Open("prefabs/newPetRecruit/PetRecruitUI", (prefab) =>
        {
            // FullScreenHardPoint.instance is read inside the callback, so it must exist by the
            // time the callback runs.
            var parent = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.Instantiate(prefab, parent.transform);
        });
    }

    public static void InitBankExchange()
    {
        // An existing Bank instance is reactivated instead of being loaded again; the prefab is
        // opened only when none exists.
        if (Bank.instance == null)
        {
            FullScreenUICtr.Open("prefabs/Bank/BankUI", (prefab) =>
            {
                var parent = FullScreenHardPoint.instance.gameObject;
                GameObjectLoader.Instantiate(prefab, parent.transform);
            });
        }
        else
        {
            Bank.instance.gameObject.SetActive(true);
        }
    }
    public static void InitEvocation()
    {
        // Same reuse rule as the bank, keyed on EvocationCtrl.instance.
        if (EvocationCtrl.instance == null)
        {
            FullScreenUICtr.Open("prefabs/Evocation/EvocationUI", (prefab) =>
            {
                var parent = FullScreenHardPoint.instance.gameObject;
                GameObjectLoader.Instantiate(prefab, parent.transform);
            });
        }
        else
        {
            EvocationCtrl.instance.gameObject.SetActive(true);
        }
    }
    //初始化神秘商店
    public static void InitMysticalShop()
    {
        // Opened on every call, with no check for an existing instance.
        FullScreenUICtr.Open("prefabs/MysticalShop/MysticalShop", (prefab) =>
        {
            var parent = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.Instantiate(prefab, parent.transform);
        });
    }

    //初始化公会
    public static void InitGroup()
    {
        FullScreenUICtr.Open("prefabs/Group/Group", (prefab) =>
        {
            var parent = FullScreenHardPoint.instance.gameObject;
            // InstantiateLayer also sets the clone to FullScreenHardPoint's layer, unlike the
            // plain Instantiate used by the panels above.
            GameObjectLoader.InstantiateLayer(prefab, parent.transform);
        });
    }

    //初始化玩家之战
    public static void InitTournament() {
        FullScreenUICtr.Open("prefabs/Tournament/TournamentUI", (prefab) =>
        {
            var parent = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefab, parent.transform);
        });
    }

    //初始化神界战场
    public static void InitGodKingdom() {
        FullScreenUICtr.Open("prefabs/GodKingdom/GodKingdomUI", (prefab) =>
        {
            var parent = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefab, parent.transform);
        });
    }

    //初始化排行榜包包括跨服
    public static void InitRank() 
    {
        FullScreenUICtr.Open("prefabs/Rank/Rank", (prefab) =>
        {
            var parent = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefab, parent.transform);
        });
    }

    /// <summary>
    /// 拿来做幻化的神翼界面的
    /// </summary>
    public static void InitEnchant()
    {
        FullScreenUICtr.Open("prefabs/BlackSmith/EnchantMat", (prefab) =>
        {
            var parent = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefab, parent.transform);
        });
    }
    #endregion
}
