/*
 * Shows the name and icon of the selected equipment slot for the current rank. It clears both
 * fields when nothing is selected or the slot resolves to id 0.
 */
using UnityEngine;
using Logic;

public class MiracleGodEquipDetail : MonoBehaviour
{
    public UITexture icon;
    public UILabel label;

    public void Redraw()
    {
        MiracleGodEquip equip = MiracleGodEquip.Selected;
        if (equip == null)
        {
            icon.mainTexture = null;
            label.text = string.Empty;
            return;
        }

        int pos = 0;
        int id = MiracleM.GetActiveEquipId(MiracleUI2.instance.rank, equip.id, ref pos);
        if (id == 0)
        {
            icon.mainTexture = null;
            label.text = string.Empty;
            return;
        }

        label.text = MiracleM.GetGodEquipName(id);
        // The label is set at once, but the icon arrives asynchronously; the callback skips it if
        // the texture component has been destroyed.
        ResourceCtr.DownLoad(string.Format("Textures/itemIcon/itemicon_{0}", MiracleM.GetGodEquipIcon(id)), delegate(Object ob)
        {
            if (icon != null)
            {
                icon.mainTexture = (ob as Texture);
            }
        });
    }
}
