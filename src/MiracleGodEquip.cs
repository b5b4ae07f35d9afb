/*
 * Draws one god-equipment slot of the miracle UI and tracks which slot is selected, sharing a
 * single select marker among all slots. Both the click handler and Redraw resolve the slot through
 * MiracleM.GetActiveEquipId, using the UI's current rank. A click on a filled slot selects it,
 * switches the main UI to the "equip" state, redraws the UI and queries the equipment details.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class MiracleGodEquip : MonoBehaviour
{
    /// <summary>
    /// Slot index passed to GetActiveEquipId, not the equipment id itself.
    /// </summary>
    public int id = 0;
    public UISprite grayIocn = null;
    public UITexture activeIcon = null;

    private static MiracleGodEquip _selected = null;
    public static MiracleGodEquip Selected
    {
        set
        {
            _selected = value;
            // One marker object is shared by all slots; it is moved onto the chosen slot's local
            // position or hidden when the selection is null.
            GameObject select = U3DUtil.FindChild(MiracleUI2.instance.gameObject, "神器与设置/select");
            if (_selected == null)
            {
                select.SetActive(false);
            }
            else
            {
                select.SetActive(true);
                select.transform.localPosition = _selected.transform.localPosition;
            }
        }
        get
        {
            return _selected;
        }
    }

    void Awake()
    {
        Scheduler.Call(delegate
        {
            GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
            {
                int pos = 0;
                // GetActiveEquipId returns the equipment id and writes the slot position into pos,
                // which the query command below also needs.
                int realId = MiracleM.GetActiveEquipId(MiracleUI2.instance.rank, id, ref pos);
                // A result of 0 means the slot is empty, so the click changes nothing.
                if (realId == 0)
                {
                    return;
                }
                Selected = this;

                MiracleUI2.state = "equip";
                MiracleUI2.instance.Redraw();

                CmdQueryGodEquipInfo.Go(realId, pos);
            };
        });
    }

    public void Redraw()
    {
        int pos = 0;
        int realId = MiracleM.GetActiveEquipId(MiracleUI2.instance.rank, id, ref pos);
        if (realId > 0)
        {
            if (activeIcon != null)
            {
                activeIcon.gameObject.SetActive(true);
                ResourceCtr.DownLoad(string.Format("Textures/itemIcon/itemicon_{0}", MiracleM.GetGodEquipIcon(realId)), delegate(Object ob)
                {
                    // The download finishes later, and Unity's null test turns true once the
                    // texture component has been destroyed.
                    if (activeIcon != null)
                    {
                        activeIcon.mainTexture = (ob as Texture);
                    }
                });
            }
            if (grayIocn != null)
            {
                grayIocn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (activeIcon != null)
            {
                activeIcon.gameObject.SetActive(false);
            }
            if (grayIocn != null)
            {
                grayIocn.gameObject.SetActive(true);
            }
        }
    }
}
