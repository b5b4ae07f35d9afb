/*
 * Shows a small action menu for one bag item and runs the apply, equip or sell command for it.
 * Setting rid looks up the item, chooses which buttons are visible for its kind, and stores the id
 * in _rid. Each click handler reads _rid back at click time. Awake wires the handlers through
 * Scheduler.Call and records the single instance only at the end of that deferred call, so the
 * static Show and Hide do nothing until it has run.
 */
using UnityEngine;
using Logic;
using System;
using Logic.LPC;

public class ItemPopMenu : MonoBehaviour
{
    public CButton apply;
    public CButton equip;
    public CButton sale;
    public CButton background;

    /// <summary>
    /// Sells the given amount of the current item; the count comes from the quantity dialog in the
    /// sale handler.
    /// </summary>
    private void DoSellItem(int amount)
    {
        string rid = _rid;

        Logic.Operation.CmdSellProperty.Go(rid, amount);

    }
    /// <summary>
    /// Sells exactly one of the current item, for a single item and for a stack sold without a
    /// prompt.
    /// </summary>
    private void DoSellItem()
    {
        int amount = 1;
        string rid = _rid;

        Logic.Operation.CmdSellProperty.Go(rid, amount);
    }
    /// <summary>
    /// Set at the end of the deferred Awake work; Show and Hide go through it and do nothing while
    /// it is null.
    /// </summary>
    private static ItemPopMenu instance;
    /// <summary>
    /// Write-only; set it before Show so the visible buttons match the item and the handlers act on
    /// it.
    /// </summary>
    public string rid
    {
        set
        {
            Property itemOb = Rid.FindObjectByRid(value);
            if (PropertyM.IsGodEquip(itemOb))
            {
                background.gameObject.SetActive(false);
                apply.gameObject.SetActive(false);
                equip.gameObject.SetActive(false);
                sale.gameObject.SetActive(false);
            }

            // Chained with else, so a god or gem item keeps every button hidden.
            else if (PropertyM.IsGemEquip(itemOb))
            {
                background.gameObject.SetActive(false);
                apply.gameObject.SetActive(false);
                equip.gameObject.SetActive(false);
                sale.gameObject.SetActive(false);
            }

            // The book, equipment and item branches below apply only to items that are neither
            // god nor gem items.
            else if (PropertyM.IsBookEquip(itemOb))
            {
                background.gameObject.SetActive(false);
                apply.gameObject.SetActive(false);
                equip.gameObject.SetActive(false);
                sale.gameObject.SetActive(false);
            }
            else if (PropertyM.IsEquipment(itemOb))     //是装备
            {
                background.gameObject.SetActive(true);
                apply.gameObject.SetActive(false);

                equip.gameObject.SetActive(true);
                sale.gameObject.SetActive(true);
            }
            else                                        //是道具或者是碎片
            {
                background.gameObject.SetActive(true);
                apply.gameObject.SetActive(true);

                equip.gameObject.SetActive(false);
                sale.gameObject.SetActive(true);
            }
            // Stored after the visibility is chosen; the handlers look the item up again from
            // _rid, not from the object found here.
            _rid = value;
        }
    }

    private string _rid;

    void Awake()
    {
        // Handlers and the instance are set up on a later scheduled call, so no button reacts
        // before that call runs.
        Scheduler.Call(() =>
        {
            background.ClickHandler += (GameObject sender) =>
            {
                Hide();
            };

            apply.ClickHandler += (GameObject sender) =>
            {
                Property itemOb = Rid.FindObjectByRid(_rid);
                Logic.Char petOb = Rid.FindObjectByRid(BaggageUI.player) as Logic.Char;

                //如果使用的是龙牙,判断是否已经有融入进度
                if (itemOb.GetClassID() == (int)ItemM.ClassId.MasterBook)
                {
                    // With a lineage already in progress and a different one in the item, for
                    // example in-progress 3 and item 5, a confirmation is shown; if either is 0 or
                    // both match, the item is applied at once.
                    int explodeLineageId = LineageM.GetLearnLineageId(BaggageUI.player);
                    int lineageId = itemOb.Query<int>("lineage_id");

                    if (explodeLineageId > 0 && lineageId > 0 && explodeLineageId != lineageId)
                    {
                        MenuFactory.ShowBoolDialog(
                            "使用", string.Format("使用「{0}」将清除「{1}」的融入进度,确定使用?", LineageM.GetLineageName(lineageId), LineageM.GetLineageName(explodeLineageId)),
                            (GameObject dialog) =>
                            {
                                Operation.CmdApply.Go(itemOb.Query<string>("rid"), petOb.Query<string>("domain_address")); 
                            }
                        );
                        // Returns without hiding, so the menu stays open behind the dialog, and
                        // the confirmed apply does not hide it either.
                        return;
                    }
                }

                Operation.CmdApply.Go(itemOb.Query<string>("rid"), petOb.Query<string>("domain_address"));
                Hide();
            };

            equip.ClickHandler += (GameObject sender) =>
            {
                Property ob = Rid.FindObjectByRid(_rid);
                string pos;
                // When the player's own rid is selected, SelectEquipPos picks the slot; any other
                // owner gets its position from GetPetEquipPos.
                if (BaggageUI.player == ME.GetRid())
                {
                    pos = EquipM.SelectEquipPos(ob.Query<int>("equip_type"), BaggageUI.player);
                }
                else
                {
                    pos = EquipM.GetPetEquipPos(ob.Query<int>("equip_type"), BaggageUI.player);
                }
                Operation.CmdEquip.Go(_rid, BaggageUI.player, pos);

                // After the equip command is sent, the item is unloaded from the local user's
                // property list.
                ME.user.UnloadProperty(ob);

                Hide();

                NewBie.RecordNewbieOp("BaggageEquip", "Equip");
            };

            sale.ClickHandler += (GameObject sender) =>
            {
                Property itemOb = Rid.FindObjectByRid(_rid);
                if (itemOb == null)
                {
                    return;
                }
                string itemName = itemOb.Query<string>("name");
                string quality = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(itemOb.Query<int>("color")));

                // If the item's color tag matches either of these two values, the item is sold
                // without any confirmation.
                bool confirm = true;
                if (quality == "[d9d9d9]" || quality == "[46bfb8]")
                {
                    confirm = false;
                }

                // A single item gets a yes/no dialog. A stack asks for an amount, unless
                // confirmation is skipped, in which case only one is sold.
                if (itemOb.GetAmount() == 1)
                {
                    if (confirm)
                    {
                        MenuFactory.ShowBoolDialog(string.Format("你确定要出售{0}{1}{2}吗?", quality, itemName, "[d9d9d9]"), 
                            string.Empty, 
                            (GameObject dialog) =>
                            {
                                DoSellItem();
                            });
                    }
                    else
                    {
                        DoSellItem();
                    }
                }
                else
                {
                    if (confirm)
                    {
                        MenuFactory.ShowBoolInputIntDialog("输入要出售[ffc75a]" + itemName + "[d9d9d9]的数量", 
                            (int amount) =>
                            {
                                DoSellItem(amount);
                            }, 
                            null);
                    }
                    else
                    {
                        DoSellItem();
                    }

                    // Only the stack path hides the menu here; a single-item sale leaves it open.
                    Hide();
                }
            };

            instance = this;
            Hide();
        });
    }

    /// <summary>
    /// Does nothing until Awake's deferred setup has stored the instance.
    /// </summary>
    public static void Show()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(true);
        }
    }

    public static void Hide()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(false);
        }
    }
}
