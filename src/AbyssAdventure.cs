/*
 * Shows a full-screen panel for one abyss instance, where a player picks a round and pages between
 * layers. The static Show loads the prefab on first use and then calls itself again; once the
 * singleton exists, each call runs Init with the new name instead. Init builds the panel data,
 * sets up each round item, chooses which round to select, and then Redraw refreshes the title,
 * rounds, pass buttons and arrows. Awake registers a trigger on "ins_bonus" that redraws the
 * panel, under a key that OnDestroy removes again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AbyssAdventure : MonoBehaviour
{
    public static AbyssAdventure instance;
    public Texture iconMoney;
    public Texture iconGem;
    public Texture iconTitle;
    public Texture iconVigor;
    public Texture btBack;
    public Texture btEnter;
    public Texture btContinue;
    public Texture btBonus;
    public List<Texture> btBonusList;
	public CButton lArraw;
    public CButton rArraw;

    private int selectedIndex = -1;
    public List<Texture> tagList = new List<Texture>();
    public InstancePanel_Data data;
    public string instanceName;
    public List<GameObject> items;
    
    [HideInInspector] public ScrollInfoPanel info;
    [HideInInspector] public CommonTitle title;

    /// <summary>
    /// Static so that it holds between panel openings; Init sets it from the user's teleport
    /// condition, applies it as the selection and resets it to -1.
    /// </summary>
    public static int lastIndex = -1;
    /// <summary>
    /// 激活
    /// </summary>
    public static void Show(string instanceName)
    {
        // Null or empty names do nothing, so no prefab is loaded for them.
        if (string.IsNullOrEmpty(instanceName)) return;

        Logic.ME.SetModelPos(-1, Vector3.zero, Vector3.zero);
        if (instance == null)
            FullScreenUICtr.Open("prefabs/pathing/AbyssAdventure",
                (GameObject prefab) =>
                {
                    GameObject parent = FullScreenHardPoint.instance.gameObject;
                    GameObjectLoader.Instantiate(prefab, parent.transform);
                    // The second pass takes the branch that uses the existing instance and calls
                    // Init.
                    Show(instanceName);
                });
        else if (instance != null)
        {
            instance.Init(instanceName);
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public static void Hide()
    {
        if (instance != null)
            Destroy(instance.gameObject);
    }

    /// <summary>
    /// The setter deselects every item except the one at the new index, so -1 or an index past the
    /// end deselects them all.
    /// </summary>
    public int Selected
    {
        get { return this.selectedIndex; }
        set
        {
            this.selectedIndex = value;
            for (int i = 0; i < this.items.Count; i++)
            {
                if (i != this.selectedIndex)
                {
                    items[i].GetComponent<AbyssAdventureItem>().Select = false;
                }
                else
                {
                    items[i].GetComponent<AbyssAdventureItem>().Select = true;
                }
            }
        }
    }

    // Use this for initialization
    void Awake()
    {
        // All setup runs inside Scheduler.Call, and that includes assigning the singleton used by
        // Show.
        Scheduler.Call(() =>
        {
            instance = this;

            ////背景
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(prefab, transform);
            ////panel
            prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject go = GameObjectLoader.InstantiateLayer(prefab, transform);
            this.info = go.GetComponent<ScrollInfoPanel>();
            this.info.AddAttribInfo("money", iconMoney);
            this.info.AddAttribInfo("gem", iconVigor);
            AddCloseButton();
            ////title
            prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
            go = GameObjectLoader.InstantiateLayer(prefab, transform);
            this.title = go.GetComponent<CommonTitle>();

            // The key is this component's instance ID as a string, and OnDestroy removes the same
            // key.
            Logic.ME.user.dbase.RegisterTriggerField(this.GetInstanceID().ToString(),
                new string[] {"ins_bonus"},
                new Task((object para, object[] list) =>
                {
                    if (AbyssAdventure.instance != null)
                        this.Redraw();
                }));

            lArraw.ClickHandler += delegate (GameObject sender)
            {
                OnPageUp();
            };
            rArraw.ClickHandler += delegate (GameObject sender)
            {
                OnPageDown();
            };
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            Logic.ME.user.dbase.RemoveTriggerField(this.GetInstanceID().ToString());
        });
    }

    void Init(string instance)
    {
        data = new InstancePanel_Data(instance, Logic.InstanceM.InstanceType.ABYSS);

        // Assumes items holds at least RoundCount entries, since items are read by round number.
        for (int i = 0; i < data.RoundCount; i++)
        {
            GameObject item = items[i];
            item.GetComponent<AbyssAdventureItem>().Init(instance, i);

            //查询最近一次挑战的层级
            string name = string.Empty;
            Logic.LPC.LPCValue value = Logic.StatusM.QueryCondition(Logic.ME.user, "INSTANCE_TELEPORT");
            if (value != null)
                name = value.AsMapping["name"].AsString;
            if (!string.IsNullOrEmpty(name))
            {
                // With instance "abyss1" and i = 2, the name is compared with the display name of
                // "abyss1_2"; if several rounds match, the last one overwrites lastIndex and wins.
                if (name.Equals(Logic.InstanceM.GetNameCN(instance + "_" + i)))
                {
                    lastIndex = i;
                }
            }
        }

        if (lastIndex >= 0)
        {
            Selected = lastIndex;
            lastIndex = -1;
        }
        else
        {
            // The fallback scans from the last item backwards and selects the highest-indexed item
            // whose data allows entry; if none allows it, the selection is left unchanged.
            for (int y = items.Count - 1; y >= 0; y--)
            {
                AbyssAdventureItem item = items[y].GetComponent<AbyssAdventureItem>();

                if (item.data.EnterEnable)
                {
                    Selected = item.data.index;
                    break;
                }
            }
        }

        this.instanceName = instance;

        Redraw();
    }

    void Redraw()
    {
        //title
        title.SetTitle(iconTitle, this.data.CnName, string.Empty);

        //更新rounds
        this.data.UpdateRounds();
        // Assigning the current index again reruns the setter, so item highlights follow the
        // refreshed rounds.
        this.Selected = selectedIndex;

        //更新pass按钮状态
        foreach (var entry in U3DUtil.GetComponentsInChildren<InstancePass>(gameObject))
        {
            entry.Redraw();
        }
        //左右箭头
        List<string> keyList = Logic.AbyssM.Layers;
        List<string> fightedList = Logic.AbyssM.FightedLayers;
        // The left arrow is hidden only on the first entry of Layers; a name not in the list gives
        // -1, so the arrow stays visible.
        if (keyList.IndexOf(data.EnName) == 0)
        {
            lArraw.gameObject.SetActive(false);
        }
        else
        {
            lArraw.gameObject.SetActive(true);
        }
        if (keyList.IndexOf(data.EnName) == keyList.Count - 1)
        {
            rArraw.gameObject.SetActive(false);
        }
        else
        {
            rArraw.gameObject.SetActive(true);
        }
        //右箭头，通关后，即使有下一层，也要置灰
        if (fightedList.IndexOf(data.EnName) == fightedList.Count - 1)
        {
            // Greyed when the current layer is the last fought layer; with an empty fought list
            // both sides are -1, so the arrow is greyed as well.
            rArraw.GetComponent<UISlicedSprite>().spriteName = "箭头（置灰）";
        }
        else
        {
            rArraw.GetComponent<UISlicedSprite>().spriteName = "箭头";
        }
    }

    // 点击返回按钮
    public void AddCloseButton()
    {
        info.ClearButton();
        // Going back clears the remembered instance, closes this panel and opens the world map
        // without replaying its sound.
        info.AddButton(btBack, delegate (int index)
        {
            WorldMapControl.lastInstance = string.Empty;
            AbyssAdventure.Hide();
            WorldMapControl.isRePlaySound = false;
            WorldMapControl.Show();
        });
    }

    private void OnPageUp()
    {
        List<string> keyList = Logic.AbyssM.Layers;
        // Paging up moves to the previous entry of the full Layers list.
        int index = keyList.IndexOf(data.EnName);
        if (index == 0)
        {
            return;
        }

        Show(keyList[index - 1]);
    }

    private void OnPageDown()
    {
        //右箭头，查看副本数量改为查看已通关的副本数量，大于已通关副本数量就不让前往
        List<string> keyList = Logic.AbyssM.FightedLayers;
        // Paging down follows FightedLayers instead: with fought layers [a, b, c] and current b,
        // it shows c; from c, or from a layer not in the list, nothing happens.
        int index = keyList.IndexOf(data.EnName);
        if (index < 0 || index == keyList.Count - 1)
        {
            return;
        }

        Show(keyList[index + 1]);
    }
}
