/*
 * Runs the skill book draw screen, with two draw buttons (money or gem), a row of book slots, and
 * an info panel holding return, pick-up and refine buttons. Awake builds the panel, wires the
 * buttons, and registers three data triggers that refresh the skill point label, the book slots
 * and the draw costs; OnDestroy removes them by the same keys. Each slot gets a
 * SkillBookLotteryItem, which calls ShowSkillBookInfo through the static singleton whenever it is
 * selected. Pick-up, refine and draw requests are sent as commands, and the screen changes only
 * when the triggered fields change.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using static Logic.Operation;

// 打开技能之书
public class SkillBookLottery : MonoBehaviour
{
    public UILabel skillPoint;
    public GameObject button0;
    public GameObject button1;
    public GameObject getAllBook;
    public List<GameObject> books;

    public Texture returnBtn;
    public Texture getBtn;
    public Texture refineBtn;
    public Texture moneyIcon;
    public Texture gemIcon;
    public static SkillBookLottery singleton;
    /// <summary>
    /// Tick value of the last draw request, used by LotteryBook to block repeat sends; it is reset
    /// to 0 when the draw costs change.
    /// </summary>
    int ti;

    [HideInInspector]
    public ScrollInfoPanel infoPanel;

    private void Awake()
    {
        Scheduler.Call(delegate()
        {
            singleton = this;
            GameObject infoPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject go = GameObjectLoader.InstantiateLayer(infoPrefab, base.transform.FindChild("Panel"));
            this.infoPanel = go.GetComponent<ScrollInfoPanel>();

            this.infoPanel.AddAttribInfo("money", this.moneyIcon);
            this.infoPanel.AddAttribInfo("gem", this.gemIcon);

            this.infoPanel.AddButton(this.returnBtn, delegate(int index)
            {
                // The return button goes back to the skill panel when the screen was opened from
                // it, and to the world map otherwise.
                if (PetSkillPanel.fromSkillPanelGoTo)
                {
                    PetSkillPanel.ShowSkillPanel();
                }
                else
                {
                    WorldMapControl.Show();
                }
            });
            this.infoPanel.AddButton(this.getBtn, delegate(int index)
            {
                this.GetBook();
            });
            this.infoPanel.AddButton(this.refineBtn, delegate(int index)
            {
                this.RefineBook();
            });

            // Pick-up and refine stay disabled until ShowSkillBookInfo finds a book in the
            // selected slot.
            this.infoPanel.EnableButton(1, false, false);
            this.infoPanel.EnableButton(2, false, false);

            this.skillPoint.text = ME.user.QueryAttrib("skill_learn_point").ToString();
            ME.user.dbase.RegisterTriggerField("SkillBookLotteryskill_learn_point", new string[]
            {
                "skill_learn_point"
            }, new Task(delegate(object para, object[] list)
            {
                this.skillPoint.text = ME.user.QueryAttrib("skill_learn_point").ToString();
            }));
            ME.user.dbase.RegisterTriggerField("SkillBookLotterybook_store", new string[]
            {
                "book_store"
            }, new Task(delegate(object para, object[] list)
            {
                this.UpdateBooks();
            }));

            // A change in either draw field refreshes the cost labels and resets ti, so the next
            // draw is not held back by the 5000-tick wait.
            ME.user.dbase.RegisterTriggerField("SkillBookLotterycost", new string[]
            {
                "book_gamble_gem",
                "book_gamble_normal"
            }, new Task (delegate (object para, object[] list) {
                ShowBtnCost();
                ti = 0;
            }));

            getAllBook.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
            {
                this.GetAllBook();
            };
            button0.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
            {
                this.LotteryBook(0);
            };
            button1.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
            {
                this.LotteryBook(1);
            };

            this.ShowBtnCost();

            this.ShowInfo();

            // Slot items are attached last, after infoPanel exists, because selecting a slot calls
            // ShowSkillBookInfo on it.
            InitBookItem();
        });
    }

    private void InitBookItem()
    {
        // The components are added at runtime, and each takes its position in books as its index.
        for (int i = 0; i < books.Count; i++)
        {
            GameObject book = books[i];
            SkillBookLotteryItem item = book.AddComponent<SkillBookLotteryItem>();
            item.SetData(i);
        }
    }

    private void ShowInfo()
    {
        List<string> datas = new List<string>();
        datas.Add(string.Format(L.SkillBookLottery_1, SkillShopM.GetSkillBookMoneyCost()));
        datas.Add(string.Format(L.SkillBookLottery_2, SkillShopM.GetSkillBookGemCost()));
        this.infoPanel.UpdateText(datas);
    }

    private void ShowBtnCost()
    {
        int moneyCost = SkillShopM.GetSkillBookMoneyCost();
        GameObject texture = U3DUtil.FindChild(button0, "Texture");
        // A money cost of 0 shows a text label in place of the number and hides the currency
        // texture.
        if (moneyCost == 0)
        {
            this.button0.GetComponentInChildren<UILabel>().text = L.SkillBookLottery_3;
            if (texture != null)
                texture.gameObject.SetActive(false);
        }
        else
        {
            this.button0.GetComponentInChildren<UILabel>().text = moneyCost.ToString();
            if (texture != null)
                texture.gameObject.SetActive(true);
        }
        this.button1.GetComponentInChildren<UILabel>().text = SkillShopM.GetSkillBookGemCost().ToString();
    }

    private void UpdateBooks()
    {
        for (int i = 0; i < books.Count; i++)
        {
            GameObject book = books[i];
            SkillBookLotteryItem item = book.GetComponent<SkillBookLotteryItem>();
            item.UpdateData();
        }
        ShowBtnCost();
    }

    private void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField("SkillBookLotteryskill_learn_point");
                ME.user.dbase.RemoveTriggerField("SkillBookLotterybook_store");
                ME.user.dbase.RemoveTriggerField("SkillBookLotterycost");
            }
        });
    }

    private void GetBook()
    {
        if (SkillBookLotteryItem.selectedItem == null)
        {
            return;
        }
        // A single pick-up needs a free position from ContainerM.GetFreePos with argument 1. The
        // command takes the one-based slot number, which is the selected index + 1.
        string freepos = ContainerM.GetFreePos(ME.user, 1);
        if (string.IsNullOrEmpty(freepos))
        {
            App.alart.Show(L.SkillBookLottery_4);
            return;
        }
        CmdSkillBookPickup.Go(SkillBookLotteryItem.selectedItem.index + 1);
    }

    private void RefineBook()
    {
        if (SkillBookLotteryItem.selectedItem == null)
        {
            return;
        }
        CmdSkillBookDecompose.Go(SkillBookLotteryItem.selectedItem.index + 1);
    }

    /// <summary>
    /// Counts occupied slots (nonzero skillID) and checks them against the free positions before
    /// sending pick-up with 0, the value this class uses for all books. Example: with 3 books and 2
    /// free positions, the third alert is shown and nothing is sent.
    /// </summary>
    private void GetAllBook()
    {
        int freeSlots = ContainerM.GetFreePosCount(ME.user, 1);
        int bookCount = 0;
        foreach (GameObject bookObj in SkillBookLottery.singleton.books)
        {
            if (bookObj != null)
            {
                SkillBookLotteryItem bookItem = bookObj.GetComponent<SkillBookLotteryItem>();
                if (bookItem != null && bookItem.skillID != 0)
                {
                    bookCount++;
                }
            }
        }
        if (bookCount == 0)
        {
            App.alart.Show(L.SkillBookLottery_5);
            return;
        }
        if (freeSlots == 0)
        {
            App.alart.Show(L.SkillBookLottery_6);
            return;
        }
        if (freeSlots < bookCount)
        {
            App.alart.Show(L.SkillBookLottery_7);
            return;
        }
        CmdSkillBookPickup.Go(0);
    }

    private void LotteryBook(int gem)
    {
        // gem is 0 for a money draw and 1 for a gem draw, and each is checked against its own
        // balance.
        if (gem == 0 && ME.user.QueryAttrib("money") < (long)SkillShopM.GetSkillBookMoneyCost())
        {
            MessageM.ShowMessage(L.SkillBookLottery_8);
            return;
        }
        if (gem == 1 && ME.user.QueryAttrib("gem") < (long)SkillShopM.GetSkillBookGemCost())
        {
            MessageM.ShowMessage(L.SkillBookLottery_9);
            return;
        }
        // Example: with ti at 12000 and GameUtil.Tick at 15000 the gap is 3000, which is under
        // 5000, so the request is dropped without a message.
        if (GameUtil.Tick - ti < 5000) return;
        ti = GameUtil.Tick; // 屏蔽重复发包
        CmdSkillBookGamble.Go(gem);
    }

    public void ShowSkillBookInfo(int index)
    {
        // An empty slot (ID 0) disables pick-up and refine and falls back to the cost text. An
        // occupied slot enables both and describes the book from its skill ID and level.
        int newSkillID = SkillShopM.GetSkillBookID(index);
        if (newSkillID == 0)
        {
            this.infoPanel.EnableButton(1, false, false);
            this.infoPanel.EnableButton(2, false, false);
            this.ShowInfo();
        }
        else
        {
            this.infoPanel.EnableButton(1, true, false);
            this.infoPanel.EnableButton(2, true, false);
            int code = 54507;
            Dbase dbase = new Dbase();
            dbase.Set("skill_id", SkillShopM.GetSkillBookID(index));
            dbase.Set("skill_level", SkillShopM.GetSkillBookLevel(index));
            this.infoPanel.UpdateText(PropertyDescM.GetSkillBookDesc(code, dbase, false, false));
        }
    }
}
