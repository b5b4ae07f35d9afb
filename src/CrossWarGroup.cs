/*
 * Shows the group-stage standings of the cross-server war, six servers per page, and is hidden
 * once the final stage has begun. Awake fills the group name, builds six reusable item views and
 * fills them sorted by record. It also subscribes to look-on changes and group record and champion
 * messages, which refresh the items in place. The arrows page through the sorted list, and the
 * view button acts on the item selected in CrossWarGroupItem.selectedItem.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class CrossWarGroup : MonoBehaviour
{
    public GameObject leftArrow;
    public GameObject rightArrow;

    public Texture viewTex;

    public UITexture halfTex;

    public GameObject grid;

    public GameObject teamItem;

    public UILabel pageLable;

    public UILabel groupName;

    public static CrossWarGroup singleton;

    /// <summary>
    /// Number of item views built once and reused on every page.
    /// </summary>
    private const int MAX_SIZE = 6;

    public void Awake()
    {
        Scheduler.Call(() =>
        {
            CrossWarGroup.singleton = this;

            // Both arrows start dimmed, and InitGroup then sets their real state from the page
            // count.
            GrayCtr.StartGray(this.leftArrow);
            GrayCtr.StartGray(this.rightArrow);
            // Exactly one of this panel and the final-match panel stays active, chosen by the same
            // CrossWarM.IsFinalMatch check.
            if (CrossWarM.IsFinalMatch())
            {
                this.gameObject.SetActive(false);

                return;
            }

            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_", "30026",
                delegate(UnityEngine.Object ob)
                {
                    // The download finishes later, so the texture field is checked first in case
                    // it is gone by the time the callback runs.
                    if (this.halfTex == null)
                    {
                        return;
                    }
                    halfTex.mainTexture = ob as Texture;
                }
            );

            this.groupName.text = string.Format(L.CrossWarGroup_1, CrossWarM.GetGroupDesc().AsMapping["group"].AsString);

            InitGroup();
            UpdateGroup();

            this.leftArrow.GetComponent<CButton>().ClickHandler += this.PageDown;
            this.rightArrow.GetComponent<CButton>().ClickHandler += this.PageUp;

            // Keyed by instance id so OnDestroy can remove the same trigger and hooks. A
            // cross_look_on change only refreshes each item's view marker.
            Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), new string[]{
                    "cross_look_on",
                }, new Task(delegate(object para, object[] list)
                {
                    foreach(CrossWarGroupItem item in this.items) {
                        item.SetView();
                    }
                }));

            // Record and champion messages refresh the data of the items already shown, without
            // re-sorting or repaging.
            MsgM.RegisterDoneHook("MSG_CROSS_GROUP_RECORD", this.gameObject.GetInstanceID().ToString(), (cmd, para)=>
                {
                    UpdateData();
                });

            MsgM.RegisterDoneHook("MSG_CROSS_GROUP_CHAMPION", this.gameObject.GetInstanceID().ToString(), (cmd, para)=>
                {
                    UpdateData();
                });
        });
    }

    void Start()
    {
        Scheduler.Call(() =>
            {
                this.InitButtons();
            });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            if (Logic.ME.isInGame)
            {
                Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString());
            }

            MsgM.RemoveDoneHook("MSG_CROSS_GROUP_RECORD", this.gameObject.GetInstanceID().ToString());
            MsgM.RemoveDoneHook("MSG_CROSS_GROUP_CHAMPION", this.gameObject.GetInstanceID().ToString());
        });
    }

    private void UpdateData()
    {
        foreach(CrossWarGroupItem item in this.items) {
            item.UpdateData();
        }
    }

    public List<CrossWarGroupItem> items = new List<CrossWarGroupItem>();
    /// <summary>
    /// One-based page number, used for the slot offset and shown in the page label.
    /// </summary>
    int currPage = 1;
    int maxPage = 1;
    private void InitGroup()
    {
        int groupCount = CrossWarM.GetCrossGroup().AsMapping.Count;
        // Ceiling division: 13 groups give 12 / 6 + 1 = 3 pages. With 0 groups, -1 / 6 truncates
        // to 0, so there is still 1 page.
        this.maxPage = (groupCount - 1) / MAX_SIZE + 1;

        for (int i = 0; i < MAX_SIZE; i++)
        {
            // The item views are created once here, named 0 to 5, and refilled by UpdateGroup on
            // each page change.
            GameObject go = GameObjectLoader.InstantiateLayer(this.teamItem, this.grid.transform);
            go.name = i.ToString();
            items.Add(go.AddComponent<CrossWarGroupItem>());
        }

        if (this.currPage <= 1)
        {
            GrayCtr.StartGray(this.leftArrow);
        }
        else
        {
            GrayCtr.StopGray(this.leftArrow);
        }

        if (this.currPage >= this.maxPage)
        {
            GrayCtr.StartGray(this.rightArrow);
        }
        else
        {
            GrayCtr.StopGray(this.rightArrow);
        }
    }

    void OnEnable()
    {
        // Skipped if the shared CrossWar panel doesn't exist yet. Otherwise the buttons are
        // rebuilt and the shared panel switches to chat on each show.
        if(CrossWar.singleton == null){
            return;
        }
        this.InitButtons();
        CrossWar.singleton.isChat = true;
        CrossWar.singleton.ShowInfo(ChatUIM.chatMsg);
    }

    void OnDisable()
    {
        // The selection is static, so it is cleared here to keep it from reaching the next
        // showing.
        if (CrossWarGroupItem.selectedItem != null)
        {
            CrossWarGroupItem.selectedItem.SetSelected(false);
        }
        CrossWarGroupItem.selectedItem = null;
    }

    /// <summary>
    /// Always clears the shared buttons. The view button is added only if an item is selected at
    /// call time, so Start adds none unless a selection exists.
    /// </summary>
    public void InitButtons()
    {
        CrossWar.singleton.ClearButtons();

        if (CrossWarGroupItem.selectedItem == null)
        {
            return;
        }

        CrossWar.singleton.InfoPanel.AddButton(this.viewTex, delegate(int index)
        {
            if (CrossWarGroupItem.selectedItem == null)
            {
                return;
            }

            Operation.CmdCrossMarkLookOnDist.Go(CrossWarGroupItem.selectedItem.serverName);
        });
    }

    private void UpdateGroup()
    {
        LPCValue groups = CrossWarM.GetCrossGroup();

        if (groups == null || !groups.IsMapping)
        {
            return;
        }

        List<string> nameList = new List<string>();

        foreach (string name in groups.AsMapping.Keys)
        {
            nameList.Add(name);
        }

        // Fewer losses rank first. Ties go to the higher lose index, then to more wins. For
        // example, 0 losses ranks above 1 loss whatever the wins. List.Sort isn't stable, so fully
        // tied servers may appear in any order.
        nameList.Sort(delegate(string x, string y)
        {
            int xWin = CrossWarM.GetServerWin(x);
            int yWin = CrossWarM.GetServerWin(y);
            int xLose = CrossWarM.GetServerLose(x);
            int yLose = CrossWarM.GetServerLose(y);
            int xLoseIndex = CrossWarM.GetServerLoseIndex(x);
            int yLoseIndex = CrossWarM.GetServerLoseIndex(y);

            if (xLose < yLose)
            {
                return -1;
            }
            if (xLose > yLose)
            {
                return 1;
            }
            if (xLoseIndex > yLoseIndex)
            {
                return -1;
            }
            if (xLoseIndex < yLoseIndex)
            {
                return 1;
            }
            if (xWin > yWin)
            {
                return -1;
            }
            if (xWin < yWin)
            {
                return 1;
            }

            return 0;
        });

        for (int i = 0; i < MAX_SIZE; i++)
        {
            CrossWarGroupItem item = this.items[i];

            // Page 2, slot 4 shows sorted entry (2 - 1) * 6 + 4 = 10.
            int index = (this.currPage - 1) * MAX_SIZE + i;

            if (index < nameList.Count)
            {
                item.SetData(nameList[index], groups.AsMapping[nameList[index]]);
            }
            else
            {
                // Slots past the end of the list are filled with an empty name and null data.
                item.SetData(string.Empty, null);
            }
        }

        this.pageLable.text = string.Format(L.CrossWarGroup_2, this.currPage, this.maxPage, "[ffc75a]");
    }

    private void PageDown(GameObject sender)
    {
        // PageDown goes back one page and stops at page 1. The left arrow is wired to it.
        if (this.currPage == 1)
        {
            return;
        }
        this.currPage--;
        if (this.currPage <= 1)
        {
            GrayCtr.StartGray(this.leftArrow);
        }
        else
        {
            GrayCtr.StopGray(this.leftArrow);
        }

        if (this.currPage >= this.maxPage)
        {
            GrayCtr.StartGray(this.rightArrow);
        }
        else
        {
            GrayCtr.StopGray(this.rightArrow);
        }

        this.UpdateGroup();
    }

    private void PageUp(GameObject sender)
    {
        // PageUp goes forward one page and stops at maxPage. The right arrow is wired to it.
        if (this.currPage >= this.maxPage)
        {
            return;
        }
        this.currPage++;
        if (this.currPage <= 1)
        {
            GrayCtr.StartGray(this.leftArrow);
        }
        else
        {
            GrayCtr.StopGray(this.leftArrow);
        }

        if (this.currPage >= this.maxPage)
        {
            GrayCtr.StartGray(this.rightArrow);
        }
        else
        {
            GrayCtr.StopGray(this.rightArrow);
        }
        this.UpdateGroup();
    }
}
