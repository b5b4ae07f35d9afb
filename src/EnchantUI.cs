/*
 * Builds and fills the scrollable grid of enchant materials from the user's blacksmith_enchant
 * mapping. DataInit turns the mapping into dataSort, grouped by color tag and sorted by id; Init
 * makes sure enough four-slot rows exist; Redraw gives each slot an id taken from the end of
 * dataSort, or 0. Setup runs through Scheduler.Call: Awake registers a trigger on
 * blacksmith_enchant that repeats all three steps on change, and OnDestroy removes it. InitButtons
 * and ValidateDegree serve the selected EnchantItem; the first adds enchant and compose buttons,
 * the second blocks an enchant when the equipment has no free slot.
 */
using Logic;
using Logic.LPC;
using System.Collections.Generic;
using UnityEngine;

public class EnchantUI : MonoBehaviour
{
    /// <summary>
    /// Minimum number of rows shown even when few materials are owned.
    /// </summary>
    const int bagNum = 6;
    public UIGrid grid;
    public UIDraggablePanel draggablePanel;
    public GameObject Item;
    public List<GameObject> items = new List<GameObject>();
    public Texture enchantTex;
    public Texture composeTex;
    private List<int> dataSort = new List<int>();
    public static EnchantUI singleton;
    /// <summary>
    /// Id of the last selected material, kept across redraws so the highlight can follow it to
    /// another slot.
    /// </summary>
    public static int enchantItemPropId = 0;

    public LPCValue data;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            singleton = this;

            // The trigger key is this object's instance id, which OnDestroy uses to remove the
            // same trigger.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "blacksmith_enchant" }, new Task(delegate(object para, object[] list)
            {
                DataInit();
                Init();
                Redraw();
            }));

            // Only the data is loaded here; rows and slots are built later in Start.
            DataInit();
        });
    }

    void Start()
    {
        Scheduler.Call(delegate
        {
            Init();
            Redraw();
        });
    }

    void OnEnable()
    {
        Scheduler.Call(delegate
        {
            Redraw();
        });
    }

    void OnDestroy()
    {
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
    }

    void Init()
    {
        // One row per four ids, raised to at least bagNum and capped at the rows needed for the
        // maximum enchant number. Example: 10 ids give 3 rows, raised to 6; with a maximum of 20
        // the cap is 5, so 5 rows are used.
        int line = Mathf.CeilToInt(dataSort.Count / 4f);
        line = Mathf.Max(line, bagNum);
        line = Mathf.Min(line, Mathf.CeilToInt(BlackSmithUIM.GetMaxEnchantNum() / 4f));

        // Works out to line minus 2, e.g. 4 for 6 rows.
        draggablePanel.scrollWheelFactor = line - 3 + 1;

        for (int i = 0; i < line; i++)
        {
            // Rows already built are skipped: with 8 slots, rows 0 and 1 exist, so new rows start
            // at index 2. Init never removes rows when the count drops.
            if (i <= items.Count / 4 - 1)
                continue;

            var row = GameObjectLoader.InstantiateLayer(Item, grid.transform);
            row.name = i.ToString();
            row.SetActive(true);

            // Each row adds its four slots in order, so slot index i sits in row i / 4.
            items.Add(row.FindChild("Item0"));
            items.Add(row.FindChild("Item1"));
            items.Add(row.FindChild("Item2"));
            items.Add(row.FindChild("Item3"));
        }

        grid.Reposition();
    }

    public void InitButtons()
    {
        // Buttons are cleared first, so with no selection the panel ends up with none.
        BlackSmithUI.singleton.ClearButtons();

        if (EnchantItem.selectedItem != null && EnchantItem.selectedItem.propId > 0)
        {
            //附魔
            BlackSmithUI.singleton.infoPanel.AddButton(enchantTex, delegate(int index)
            {
                //---校验有没有附魔装备的位置
                if (!ValidateDegree())
                    return;

                Operation.CmdBlackSmithAction.Go("enchant", Operation.PackArgs(
                    "equipment_rid", BlackSmithUI.singleton.rid,
                    "enchant_id", EnchantItem.selectedItem.propId));

                SoundPlay.PlayAgain("ef_btn_025");
            });

            // Compose is not offered for materials with this color tag.
            if(BlackSmithUIM.GetPropertyColor(EnchantItem.selectedItem.propId) != "[e4751b]")
            {
                //合成宝石
                BlackSmithUI.singleton.infoPanel.AddButton(composeTex, delegate(int index)
                {
                    // Composing needs at least 10 of the material; below that only an alert is
                    // shown.
                    if(EnchantItem.selectedItem.count < 10)
                    {
                        App.alart.Show(string.Format(L.BlackSmith_9, 10));
                        return;
                    }

                    // The dialog starts at the count rounded down to a multiple of 10, e.g. 27
                    // gives 20, and the amount chosen is sent as cost_num.
                    BuyInputDialog.ShowDialog(L.BlackSmith_24,
                        string.Format(L.BlackSmith_25, BlackSmithUIM.GetPropertyName(EnchantItem.selectedItem.propId), BlackSmithUIM.GetColorNextLevel(EnchantItem.selectedItem.propId)),
                        L.BlackSmith_26,
                        BlackSmithUIM.GetColorNextLevel(EnchantItem.selectedItem.propId),
                        L.BlackSmith_27, 100, 10, 
                        EnchantItem.selectedItem.count - EnchantItem.selectedItem.count % 10,
                        delegate(int count)
                        {
                            Operation.CmdBlackSmithAction.Go("smelt_material", Operation.PackArgs(
                                "enchant_id",EnchantItem.selectedItem.propId,
                                "cost_num",count));
                        }, null, 0);
                });
            }
        }
    }

    void DataInit()
    {
        // dataSort is cleared before the null check, so a missing or non-mapping value leaves the
        // grid empty.
        data = ME.user.Query("blacksmith_enchant");
        dataSort.Clear();
        if (data == null || !data.IsMapping)
            return;

        List<int> listGray = new List<int>();
        List<int> listBlue = new List<int>();
        List<int> listYellow = new List<int>();
        List<int> listOrange = new List<int>();
        foreach (int propId in data.AsMapping.Keys)
        {
            // Ids with a zero or negative count are left out.
            if (data.AsMapping[propId].AsInt <= 0)
                continue;

            string color = BlackSmithUIM.GetPropertyColor(propId);
            switch(color)
            {
                case "[d9d9d9]":
                    listGray.Add(propId);
                    break;
                case "[46bfb8]":
                    listBlue.Add(propId);
                    break;
                case "[ffc75a]":
                    listYellow.Add(propId);
                    break;
                case "[e4751b]":
                    listOrange.Add(propId);
                    break;
                // Unknown tags join the same group as the first tag.
                default:
                    listGray.Add(propId);
                    break;
            }
        }

        listGray.Sort();
        listBlue.Sort();
        listYellow.Sort();
        listOrange.Sort();

        // Groups are appended in this fixed order. Redraw reads dataSort from the end, so the last
        // group fills the first slots and higher ids come first within a group.
        dataSort.AddRange(listGray);
        dataSort.AddRange(listBlue);
        dataSort.AddRange(listYellow);
        dataSort.AddRange(listOrange);
    }

    void Redraw()
    {
        // Skipped while inactive; OnEnable schedules another redraw.
        if (!gameObject.activeInHierarchy)
            return;
        grid.Reposition();

        for (int i = 0; i < items.Count; i++)
        {
            // Slots without an EnchantItem get one added on first use.
            EnchantItem item = items[i].GetComponent<EnchantItem>();
            if (item == null)
            {
                item = items[i].AddComponent<EnchantItem>();
            }

            if (i < dataSort.Count)
                item.SetData(dataSort[dataSort.Count - 1 - i]);
            else
                item.SetData(0);
        }

        // Re-applies the selection so the info panel and buttons follow the redrawn slot.
        if (EnchantItem.selectedItem != null)
        {
            EnchantItem.selectedItem.SetSelected(true);
        }
    }

    //---校验有没有附魔装备的位置
    public bool ValidateDegree()
    {
        // degreeOpen ends as the index of the last threshold in totem2pos that the degree reaches, or -1
        // if it reaches none.
        int degreeOpen = -1;
        // Example: thresholds 10, 20, 30 and degree 25 give degreeOpen 1; degree 5 gives -1.
        for (int i = 0; i < BlackSmithUIM.totem2pos.Count; i++)
        {
            if (BlackSmithUI.singleton.GetEquipDegree() < BlackSmithUIM.totem2pos[i])
                break;

            degreeOpen = i;
        }

        LPCValue enchantCosts = BlackSmithUI.singleton.GetEquipProp().Query("enchant_cost");
        // The slot is treated as taken when enchant_cost already has more entries than degreeOpen.
        if (enchantCosts != null && enchantCosts.IsArray && enchantCosts.AsArray.Count > degreeOpen)
        {
            // At or above the last threshold only the base message is shown; below it the message
            // also names the equipment type from pos2type.
            if (BlackSmithUI.singleton.GetEquipDegree() >= BlackSmithUIM.totem2pos[BlackSmithUIM.totem2pos.Count - 1])
            {
                App.alart.Show(L.BlackSmith_33);
            }
            else
            {
                string equipType = (string)(EquipM.pos2type[EquipM.SelectEquipPos(BlackSmithUI.singleton.GetEquipProp().Query<int>("equip_type"), ME.user.GetRid())]);
                App.alart.Show(L.BlackSmith_33 + string.Format(L.BlackSmith_34, equipType));
            }

            SoundPlay.PlayAgain("ef_btn_001");
            return false;
        }

        // True lets the caller send the enchant command.
        return true;
    }
}
