/*
 * Builds and runs the raffle settings panel: eight toggle items whose on/off states are stored in
 * PlayerPrefs under keys made of the player name and the item index. Awake sets up the info panel,
 * title and return and confirm buttons. CreateSettingContents fills the two grids from the stored
 * values, the confirm button writes the items' selected states back, and the static getters read
 * the same keys for other code. Both buttons hide this panel and reactivate the sibling named
 * InstanceRaffleUI.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;

public class InstanceRaffleSetting : MonoBehaviour
{
    /// <summary>
    /// Stored integer for an item that is on. The getters compare against it, so a missing key,
    /// which PlayerPrefs.GetInt reads as 0, counts as off.
    /// </summary>
    private const int isTrue = 1;
    private const int isFalse = 0;
    public RaffleSettingItem itemPrefab;

    public Texture returnIcon;
    public Texture confirmIcon;
    public Texture titleIcon;
    public GameObject bgParent;
    /// <summary>
    /// Assigned inside the Scheduler.Call delegate in Awake, so it stays null until that delegate
    /// has run.
    /// </summary>
    public static InstanceRaffleSetting setting;
    public List<RaffleSettingItem> childObjects = new List<RaffleSettingItem>();
    RaffleSettingItem[] items;

     private ScrollInfoPanel info;

    // Use this for initialization
    void Awake()
    {
        Scheduler.Call(delegate()
        {
            setting = this;
            GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject infoPanelObj = GameObjectLoader.InstantiateLayer(infoPanelPrefab, this.transform);
            info = infoPanelObj.GetComponent<ScrollInfoPanel>();
            info.UpdateText(new List<string>() { "[ffc75a]" + L.InstanceRaffleSetting_1, "[d9d9d9]" + L.InstanceRaffleSetting_2 });


            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
            GameObject go = GameObjectLoader.InstantiateLayer(prefab, this.transform);
            CommonTitle title = go.GetComponent<CommonTitle>();
            title.SetTitle(titleIcon, L.InstanceRaffleSetting_3, L.InstanceRaffleSetting_4);

            info.AddButton(returnIcon, delegate(int index)
            {
                this.gameObject.SetActive(false);
                this.transform.parent.FindChild("InstanceRaffleUI").gameObject.SetActive(true);
            });

            info.AddButton(confirmIcon, delegate(int index)
            {

                // Re-queries the child items at click time, so items created by
                // CreateSettingContents after Start are included.
                items = GetComponentsInChildren<RaffleSettingItem>();
                if (items != null && items.Length > 0)
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(items[i].itemId))
                        {
                            // An unselected item writes 0 only if its key already exists. A key
                            // that was never stored stays absent, and CreateSettingContents then
                            // calls SetGo(false) for it.
                            if (!items[i].selected)
                            {
                                if (PlayerPrefs.HasKey(items[i].itemId))
                                {
                                    PlayerPrefs.SetInt(items[i].itemId, isFalse); ;
                                }
                            }
                            else
                            {
                                PlayerPrefs.SetInt(items[i].itemId, isTrue);
                            }
                        }
                    }
                }

                this.gameObject.SetActive(false);
                this.transform.parent.FindChild("InstanceRaffleUI").gameObject.SetActive(true);
            });

        });
    }

    void Start()
    {
        items = GetComponentsInChildren<RaffleSettingItem>();
    }




    public void CreateSettingContents()
    {
        UIGrid Grid1 = U3DUtil.FindChildDeep(gameObject, "Grid1").GetComponent<UIGrid>();
        UIGrid Grid2 = U3DUtil.FindChildDeep(gameObject, "Grid2").GetComponent<UIGrid>();
        ClearList();

        // Formula for which items stay enabled: an instance_gamble value of 1 gives 3, so indices
        // 0 to 3 stay enabled and indices 4 to 7 get their box disabled.
        int count = 2 + Logic.ME.user.QueryAttrib("instance_gamble");
        for (int i = 0; i < 8; i++)
        {
            RaffleSettingItem item = null;
            // Indices 0 and 1 go to Grid1 as non-mutex items, read by GetCurSellSetting. Indices 2
            // to 7 go to Grid2 as mutex items, read by GetCurGambleSetting.
            if (i < 2)
            {
                item = NGUITools.AddChild(Grid1.gameObject, itemPrefab.gameObject).GetComponent<RaffleSettingItem>();
                item.isMutex = false;
            }
            else
            {
                item = NGUITools.AddChild(Grid2.gameObject, itemPrefab.gameObject).GetComponent<RaffleSettingItem>();
                item.isMutex = true;
            }
            // Key format shared with the confirm button and both static getters. Changing it in
            // one place would stop the others from finding stored values.
            item.itemId = string.Format("{0}_{1}", Logic.ME.user.GetName(), i);
            if (i > count)
            {
                item.box.isEnable = false;
            }

            // A stored 1 selects the item and an absent key deselects it. A stored 0 calls
            // neither, so the item keeps whatever state the prefab gives it.
            if (PlayerPrefs.HasKey(item.itemId))
            {
                if (PlayerPrefs.GetInt(item.itemId) == isTrue)
                {
                    item.SetGo(true);
                }
            }
            else
            {
                item.SetGo(false);
            }
            childObjects.Add(item);
        }
        Grid1.repositionNow = true;
        Grid2.repositionNow = true;
    }

    public static int GetCurGambleSetting()
    {
        // Returns the first index from 2 to 7 stored as on, or -1 if none is. If several keys are
        // on, the lowest index wins.
        for (int i = 2; i <= 7; i++)
        {
            string key = string.Format("{0}_{1}", Logic.ME.user.GetName(), i);
            if (PlayerPrefs.GetInt(key) == isTrue)
            {
                return i;
            }
        }
        return -1;
    }

    public static List<int> GetCurSellSetting()
    {
        // Adds each of indices 0 and 1 whose key is on, so the list holds zero, one or two
        // entries.
        List<int> list = new List<int>();
        for (int i = 0; i <= 1; i++)
        {
            string key = string.Format("{0}_{1}", Logic.ME.user.GetName(), i);
            if (PlayerPrefs.GetInt(key) == isTrue)
            {
                list.Add(i);
            }
        }
        return list;
    }

    void ClearList()
    {
        // Destroys every item this instance created, so repeated CreateSettingContents calls do
        // not stack duplicates in the grids.
        for (int i = 0; i < childObjects.Count; i++)
        {
            GameObject.Destroy(childObjects[i].gameObject);
        }
        childObjects.Clear();
    }
}
