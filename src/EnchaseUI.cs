/*
 * Builds and fills the scrollable gem grid from the user's blacksmith_enchase mapping, with the
 * same Awake, Start and OnEnable scheduling and the same data trigger as EnchantUI. DataInit keeps
 * ids with a positive count and sorts them; Init adds four-slot rows up to the needed count;
 * Redraw gives each EnchaseItem an id taken from the end of the sorted list. DoEnchase checks the
 * equipment and the gem's allowed positions before sending the enchase command, and InitButtons
 * offers enchase and decompose for the selected gem.
 */
using Logic.LPC;
using System.Collections.Generic;
using Logic;
using UnityEngine;

public class EnchaseUI : MonoBehaviour
{
    const int bagNum = 6;
    public UIGrid grid;
    public UIDraggablePanel draggablePanel;
    public GameObject Item;
    public Texture enchaseTex;
    public Texture decomposeTex;
    private List<int> dataSort = new List<int>();
    List<GameObject> items = new List<GameObject>();

    public static EnchaseUI singleton;

    public LPCValue data;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            singleton = this;

            // Any change to blacksmith_enchase reloads data, adds missing rows and redraws.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "blacksmith_enchase" }, new Task(delegate(object para, object[] list)
            {
                DataInit();
                Init();
                Redraw();
            }));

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
        // Same row count as the enchant grid: ceil(count / 4), at least bagNum, at most ceil(max
        // enchase number / 4).
        int line = Mathf.CeilToInt(dataSort.Count / 4f);
        line = Mathf.Max(line, bagNum);
        line = Mathf.Min(line, Mathf.CeilToInt(BlackSmithUIM.GetMaxEnchaseNum() / 4f));

        draggablePanel.scrollWheelFactor = line - 3 + 1;

        for (int i = 0; i < line; i++)
        {
            // Existing rows are kept and only the missing ones are built.
            if (i <= items.Count / 4 - 1)
                continue;

            var row = GameObjectLoader.InstantiateLayer(Item, grid.transform);
            row.SetActive(true);

            items.Add(row.FindChild("Item0"));
            items.Add(row.FindChild("Item1"));
            items.Add(row.FindChild("Item2"));
            items.Add(row.FindChild("Item3"));
        }

        grid.Reposition();
    }

    public void InitButtons()
    {
        BlackSmithUI.singleton.ClearButtons();

        if (EnchaseItem.selectedItem != null && EnchaseItem.selectedItem.propId > 0)
        {
            //镶嵌
            BlackSmithUI.singleton.infoPanel.AddButton(enchaseTex, delegate(int index)
            {
                DoEnchase(EnchaseItem.selectedItem.propId);
            });

            BlackSmithUI.singleton.infoPanel.AddButton(decomposeTex, delegate(int index)
            {
                // Asks for confirmation; the message uses 20 and the character that
                // decomposeColor2Char gives for the gem's color tag, and confirming sends
                // resolve_hierogram for the selected id.
                MenuFactory.ShowBoolDialogAltSound(
                    string.Format(L.BlackSmith_11, 20,
                    BlackSmithUIM.decomposeColor2Char[BlackSmithUIM.GetEnchaseColor(EnchaseItem.selectedItem.propId)].ToString()),
                    string.Empty,
                    delegate(GameObject dialog)
                    {
                        Operation.CmdBlackSmithAction.Go("resolve_hierogram", Operation.PackArgs("enchase_id", EnchaseItem.selectedItem.propId));
                    }, "ef_btn_029");
            });
        }
    }

    public void DoEnchase(int propId)
    {
        // A positive EquipEnchaseUI.propId blocks the command with an alert and the error sound.
        if (EquipEnchaseUI.propId > 0)
        {
            App.alart.Show(L.BlackSmith_12);

            SoundPlay.PlayAgain("ef_btn_001");
            return;
        }
        //---校验镶嵌宝石是否可以镶嵌的位置
        string part = EquipM.SelectEquipPos(BlackSmithUI.singleton.GetEquipProp().Query<int>("equip_type"), ME.user.GetRid());//界面选择的位置

        // As in the gray check of EnchaseItem.SetData, only an array of positions that lacks the
        // part rejects the gem.
        if (BlackSmithUIM.GetEnchasePos(propId).IsArray && 
            BlackSmithUIM.GetEnchasePos(propId).AsArray.IndexOf(LPCValueFactory.Create(part)) < 0)
        {
            App.alart.Show(BlackSmithUIM.GetEnchasePosDasc(propId, false));

            SoundPlay.PlayAgain("ef_btn_001");
            return;
        }

        Operation.CmdBlackSmithAction.Go("enchase", Operation.PackArgs(
             "equipment_rid", BlackSmithUI.singleton.rid,
             "enchase_id", propId));

        SoundPlay.PlayAgain("ef_btn_025");
    }

    void DataInit()
    {
        data = ME.user.Query("blacksmith_enchase");
        dataSort.Clear();
        // dataSort is already cleared, so missing data empties the grid.
        if (data == null || !data.IsMapping)
            return;
        foreach (int k in data.AsMapping.Keys)
        {
            if (data.AsMapping[k].AsInt <= 0)
                continue;
            dataSort.Add(k);
        }

        //---排序
        dataSort.Sort(delegate(int x, int y)
        {
            // Higher GetEnchaseSort values come first, with ties broken by ascending id. Example:
            // id 5 with sort 2 and ids 7 and 3 with sort 1 sort to 5, 3, 7, and Redraw reading
            // from the end shows 7, 3, 5.
            if (BlackSmithUIM.GetEnchaseSort(x) < BlackSmithUIM.GetEnchaseSort(y)) return 1;
            if (BlackSmithUIM.GetEnchaseSort(x) > BlackSmithUIM.GetEnchaseSort(y)) return -1;
            if (x > y) return 1;
            else if (x < y) return -1;
            else return 0;
        });
    }

    void Redraw()
    {
        if (!gameObject.activeInHierarchy)
            return;
        grid.Reposition();

        for (int i = 0; i < items.Count; i++)
        {
            EnchaseItem item = items[i].GetComponent<EnchaseItem>();
            if (item == null)
            {
                item = items[i].AddComponent<EnchaseItem>();
            }

            // Slot i gets the i-th id from the end; slots past the list are blanked.
            if (i < dataSort.Count)
                item.SetData(dataSort[dataSort.Count - 1 - i]);
            else
                item.SetData(0);
        }


        // Re-selects the stored slot so the info panel and buttons refresh after the redraw.
        if (EnchaseItem.selectedItem != null)
        {
            EnchaseItem.selectedItem.SetSelected(true);
        }
    }
}
