/*
 * Runs a pop-up where the player picks one jigsaw suit for an activity type before the jigsaw view
 * opens. Show marks the dialog as showing, loads its prefab under the object named Model and calls
 * ShowSelectItems. ShowSelectItems loads a tips icon, sorts the activity's rows and lays out one
 * selectable copy of a template item per row. Confirm needs an item chosen through the static
 * JigsawSelectItem.selectedItem. It then opens the jigsaw view with this dialog's activity type
 * and that item's suit, and destroys the dialog, whose OnDestroy clears the showing flag.
 */
using System;
using System.Collections.Generic;

public class JigsawActivityDialog : UnityEngine.MonoBehaviour
{
    public JigsawActivityDialog()
    {
    }

    /// <summary>
    /// Set true when Show is called, before the prefab has finished loading, and cleared only
    /// through OnDestroy.
    /// </summary>
    public static bool isShowing = false;

    private void Awake()
    {
        // Close and cancel both just destroy the dialog; the showing flag is then cleared by
        // OnDestroy.
        Scheduler.Call(delegate
        {
            JigsawActivityDialog.singleton = this;
            this.closeBtn.ClickHandler += delegate (UnityEngine.GameObject sender)
            {
                UnityEngine.Object.Destroy(base.gameObject);
            };
            this.cancelBtn.ClickHandler += delegate (UnityEngine.GameObject sender)
            {
                UnityEngine.Object.Destroy(base.gameObject);
            };
            this.confirmBtn.ClickHandler += this.ConfirmClick;
            if (this.tips != null)
            {
                this.tips.text = L.JigsawActivityDialog_2;
            }

            if (this.desc != null)
            {
                this.desc.text = L.JigsawActivityDialog_3;
            }
        });
    }

    public static void Show(JigsawActivityType style)
    {
        JigsawActivityDialog.isShowing = true;
        ResourceCtr.DownLoad("prefabs/dialog/ui_JigsawActivityDialog", delegate (UnityEngine.Object prefab)
        {
            UnityEngine.GameObject dialogObj = GameObjectLoader.InstantiateLayer(prefab as UnityEngine.GameObject, UnityEngine.GameObject.Find("Model").transform);
            JigsawActivityDialog dialog = dialogObj.GetComponent<JigsawActivityDialog>();
            dialog.ShowSelectItems(style);
        }, ResourceCtr.PRIORITY.HIGHT, 300);
    }

    private void ShowTipsIcon(JigsawActivityType style)
    {
        // Any style not listed leaves iconId empty, so the texture path ends at the bare prefix.
        string iconId = string.Empty;
        if (style == JigsawActivityType.GangMedal)
        {
            iconId = "31011";
        }
        else if (style == JigsawActivityType.Tournament)
        {
            iconId = "31008";
        }
        else if (style == JigsawActivityType.CrossWar)
        {
            iconId = "31008";
        }
        else if (style == JigsawActivityType.WorldCup)
        {
            iconId = "31008";
        }

        // The icon stays transparent until its texture arrives; the callback checks tipsIcon
        // because the dialog can be destroyed before the download finishes.
        this.tipsIcon.alpha = 0f;
        ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + iconId, delegate (UnityEngine.Object ob)
        {
            if (this.tipsIcon != null)
            {
                this.tipsIcon.mainTexture = (ob as UnityEngine.Texture);
                this.tipsIcon.alpha = 1f;
            }
        }, ResourceCtr.PRIORITY.NORMAL, 0);
    }

    public void ShowSelectItems(JigsawActivityType style)
    {
        this.ShowTipsIcon(style);
        this.activityType = style;
        System.Collections.Generic.List<IRow> activityJigsawData = Logic.JigsawM.GetActivityJigsawData(style);
        // Orders rows by ascending sort value, then by ascending suit; rows equal in both compare
        // as 0.
        activityJigsawData.Sort(delegate (IRow x, IRow y)
        {
            if (x.Query<int>("sort") > y.Query<int>("sort"))
            {
                return 1;
            }

            if (x.Query<int>("sort") < y.Query<int>("sort"))
            {
                return -1;
            }

            if (x.Query<int>("suit") > y.Query<int>("suit"))
            {
                return 1;
            }

            if (x.Query<int>("suit") == y.Query<int>("suit"))
            {
                return 0;
            }

            return -1;
        });
        // This guard keeps the count between 1 and MAX_ITEM_NUM, so firstPos[count - 1] stays
        // within its five entries; a set larger than that shows no items at all.
        if (activityJigsawData == null || activityJigsawData.Count == 0 || activityJigsawData.Count > this.MAX_ITEM_NUM)
        {
            return;
        }

        // itemOb serves as the template: each copy keeps its y and z and only gets a new x.
        UnityEngine.Vector3 localPosition = this.itemOb.transform.localPosition;
        for (int i = 0; i < activityJigsawData.Count; i++)
        {
            UnityEngine.GameObject item = GameObjectLoader.InstantiateLayer(this.itemOb, this.panel);
            IRow row = activityJigsawData[i];
            if (item != null)
            {
                item.SetActive(true);
                // Fewer items spread wider. spread is (5 - count) * 5, and the spacing is 110 +
                // 2·spread. For example, 3 items give spread 10 and x = -120, 10, 140, while 5 items
                // give -220 to 220 in steps of 110.
                int spread = (activityJigsawData.Count - this.MAX_ITEM_NUM) * -5;
                item.transform.localPosition = new UnityEngine.Vector3((float)(this.firstPos[activityJigsawData.Count - 1] - spread + (110 + 2 * spread) * i), localPosition.y, localPosition.z);
                if (row != null)
                {
                    // The selection component is added at runtime and given its row, so its suitId
                    // is what ConfirmClick later passes to the jigsaw view.
                    item.AddComponent<JigsawSelectItem>().SetData(row);
                }
            }
        }
    }

    /// <summary>
    /// Without a selected item it shows a message and keeps the dialog open. With a full-screen
    /// host present it opens the jigsaw through FullScreenUICtr under that host; otherwise it
    /// downloads the prefab and attaches it under the object found by name. Either way the dialog
    /// is destroyed at once, before the prefab arrives, and the callbacks read activityType and the
    /// static selectedItem only when they run.
    /// </summary>
    private void ConfirmClick(UnityEngine.GameObject sender)
    {
        if (JigsawSelectItem.selectedItem == null)
        {
            MessageM.ShowMessage(L.JigsawActivityDialog_4);
            return;
        }

        if (FullScreenHardPoint.instance != null)
        {
            FullScreenUICtr.Open("prefabs/Jigsaw/Jigsaw", delegate (UnityEngine.GameObject prefab)
            {
                UnityEngine.GameObject parent = FullScreenHardPoint.instance.gameObject;
                if (parent == null)
                {
                    return;
                }

                UnityEngine.GameObject jigsaw = GameObjectLoader.Instantiate(prefab, parent.transform);
                if (jigsaw != null && jigsaw.GetComponent<JigsawUI>() != null)
                {
                    jigsaw.GetComponent<JigsawUI>().ShowActivityJigsaw(this.activityType, JigsawSelectItem.selectedItem.suitId);
                }
            });
        }
        else
        {
            ResourceCtr.DownLoad("prefabs/Jigsaw/Jigsaw", delegate (UnityEngine.Object prefab)
            {
                UnityEngine.GameObject parent = UnityEngine.GameObject.Find("新界面");
                if (parent == null)
                {
                    return;
                }

                UnityEngine.GameObject jigsaw = GameObjectLoader.InstantiateLayer(prefab as UnityEngine.GameObject, parent.transform);
                if (jigsaw != null && jigsaw.GetComponent<JigsawUI>() != null)
                {
                    jigsaw.GetComponent<JigsawUI>().ShowActivityJigsaw(this.activityType, JigsawSelectItem.selectedItem.suitId);
                }
            }, ResourceCtr.PRIORITY.HIGHT, 0);
        }

        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void OnDestroy()
    {
        Scheduler.Call(delegate
        {
            JigsawActivityDialog.isShowing = false;
        });
    }

    public CButton closeBtn;

    public CButton cancelBtn;

    public CButton confirmBtn;

    public UILabel tips;

    public UILabel desc;

    public UILabel selectName;

    public UITexture tipsIcon;

    public UnityEngine.GameObject itemOb;

    public UnityEngine.Transform panel;

    /// <summary>
    /// Assigned in Awake; JigsawSelectItem writes the chosen name into this instance's selectName,
    /// so the most recently awakened dialog receives it.
    /// </summary>
    public static JigsawActivityDialog singleton;

    private JigsawActivityType activityType;

    private int MAX_ITEM_NUM = 5;

    /// <summary>
    /// Left x of the first item for one to five items, indexed by count minus one; each entry is 55
    /// lower, half the 110 spacing used at five items.
    /// </summary>
    private int[] firstPos = new int[]
    {
        0,
        -55,
        -110,
        -165,
        -220
    };
}
