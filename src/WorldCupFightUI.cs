/*
 * Hosts the world cup fight screen, with menu buttons that each show one panel above a
 * ScrollInfoPanel holding the return button, chip and gem counters and a description. The static
 * singleton lets child panels such as WorldCupFinalMatch clear and add buttons on infoPanel. Setup
 * runs in a scheduled callback from Awake.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public class WorldCupFightUI : MonoBehaviour
{
    public Texture returnBtn;
    public Texture gemIcon;
    public Texture jigsawIcon;

    public List<GameObject> menus;
    public List<GameObject> panels;

    /// <summary>
    /// menus and panels are paired by index, and selectedIndex points at the pair being shown.
    /// </summary>
    private int selectedIndex = 0;
    private ActivityItem selectedItem = null;

    public ScrollInfoPanel infoPanel;
    public static WorldCupFightUI singleton;

    void Awake()
    {
        singleton = this;
        Scheduler.Call(()=>
        {
            SetTips();

            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject infoObj = GameObjectLoader.InstantiateLayer(prefab, this.transform.FindChild("InfoPanel"));
            infoPanel = infoObj.GetComponent<ScrollInfoPanel>();
            infoPanel.AddButton(returnBtn, new ScrollInfoPanel.ButtonClickCallBack(OnReturnClick));
            infoPanel.UpdateText(string.Empty);
            infoPanel.scrollText.maxWidth = 700;
            infoPanel.AddAttribInfo("world_cup_chip", jigsawIcon);
            infoPanel.AddAttribInfo("gem", gemIcon);

            InitMenu();
            SetMenuSelected(menus[selectedIndex]);
        });
    }
    /// <summary>
    /// This download hook places the loaded prefab under a scene object found by name, and does
    /// nothing if that object is absent.
    /// </summary>
    private static ResourceCtr.DownLoadHook bhb = 
        (UnityEngine.Object prefab) => 
        {
            GameObject goLayer3 = GameObject.Find("新界面");
            if (null == goLayer3)
                return;
            GameObjectLoader.InstantiateLayer(prefab as GameObject, goLayer3.transform); 
        };

    public static void Show()
    {
        ResourceCtr.DownLoad("prefabs/WorldCup/ui_WorldCupFightUI", bhb, ResourceCtr.PRIORITY.HIGHT, 300);
    }

    void SetTips()
    {
       // Only the first two menus get text here; any others keep their prefab labels.
       if(menus != null)
        {
            for (int i = 0; i < menus.Count; i++)
            {
                GameObject label = U3DUtil.FindChild(menus[i], "Label");
                if (label.GetComponent<UILabel>() != null)
                {
                    switch (i)
                    {
                        case 0:
                            label.GetComponent<UILabel>().text = L.WorldCupFight_1;
                            break;
                        case 1:
                            label.GetComponent<UILabel>().text = L.WorldCupFight_2;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

    }

    void OnReturnClick(int index)
    {
        // Closing this screen opens WorldCupUI.
        Destroy(gameObject);
        WorldCupUI.Show();
    }

    void InitMenu()
    {
        for (int i = 0; i < menus.Count; i++ )
        {
            menus[i].GetComponent<CButton>().ClickHandler += ShowPanel;
        }
        // selectedIndex is already 0 here, so this call returns at the equality check; Awake then
        // highlights the first menu through SetMenuSelected.
        ShowPanel(menus[selectedIndex]);
    }

    void ShowPanel(GameObject sender)
    {
        // Clicking the current menu does nothing. Otherwise the old panel is hidden, the index is
        // updated and the new panel shown; the recursive call at the end then returns at this
        // check.
        if (selectedIndex == menus.IndexOf(sender))
        {
            return;
        }

        panels[selectedIndex].SetActive(false);

        selectedIndex = menus.IndexOf(sender);
        SetMenuSelected(sender);
        panels[selectedIndex].SetActive(true);

        ShowPanel(menus[selectedIndex]);
    }

    public void ClearButton()
    {
        // Adding return again after clearing keeps it in the first slot, so a panel's own buttons
        // start at slot 1.
        infoPanel.ClearButton();
        infoPanel.AddButton(returnBtn, new ScrollInfoPanel.ButtonClickCallBack(OnReturnClick));
    }

    void SetMenuSelected(GameObject menu)
    {
        foreach (GameObject go in menus)
        {
            U3DUtil.FindChild(go, "SelectOb").SetActive(go == menu);
        }
    }

    protected void ShowDesc(LPCValue data)
    {
        // data must be a mapping with a string under desc.
        infoPanel.UpdateText(data.AsMapping["desc"].AsString);
    }
}
