/*
 * Draws one god portrait in the miracle UI from a table row: a selection highlight, a lock mask, a
 * level label, and an icon that is downloaded on request. Init must run before any click or
 * redraw, because rank is read from the row on every access. Clicking sets the UI's current rank
 * and marks this icon as selected, which redraws it.
 */
using UnityEngine;
using Logic;

public class MiracleGodIcon : MonoBehaviour
{
    public UITexture icon = null;
    public UISprite selectMask = null;
    public UISprite mask = null;
    public UILabel level = null;

    IRow row;
    bool _selected = false;

    void Awake()
    {
        icon.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
        {
            MiracleUI2.instance.rank = rank;
            Selected = true;
        };
    }

    public void Init(IRow row, bool changeIcon)
    {
        this.row = row;
        // The GameObject is renamed to its rank number.
        name = row.Query<int>("rank").ToString();
        Redraw(changeIcon);
    }

    public bool Selected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;
            Redraw(false);
        }
    }

    public int rank
    {
        get
        {
            return row.Query<int>("rank");
        }
    }

    void Redraw(bool changeIcon)
    {
        selectMask.gameObject.SetActive(Selected);
        if (Selected)
        {
            // A selected icon is enlarged to 1.185 in x and y.
            transform.localScale = new Vector3(1.185f, 1.185f, 1);
        }
        else
        {
            transform.localScale = Vector3.one;
        }

        if (MiracleM.IsActive(rank))
        {
            mask.gameObject.SetActive(false);
            level.color = Color.white;
            level.text = string.Format("Lv.{0}", MiracleM.GetFaithLv(rank));
        }
        else
        {
            mask.gameObject.SetActive(true);
            level.color = Color.gray;
            // A god that is not active shows gray text from MiracleHelp.GetGodSuiPian instead of a
            // level.
            level.text = MiracleHelp.GetGodSuiPian(rank);
        }

        int maxRank = MiracleM.GetMaxFaith(rank);
        // At maximum faith level the label gets the NGUI colour prefix [ffc75a] and the UI's
        // isUpgrading flag is cleared. This check also applies to inactive gods.
        if (MiracleM.GetFaithLv(rank) == maxRank)
        {
            level.text = string.Format("{0}{1}", "[ffc75a]", level.text);
            //设置已升满标记
            if (MiracleUI2.instance != null)
            {
                MiracleUI2.instance.isUpgrading = false;
            }
        }

        if (changeIcon)
        {
            // The icon stays hidden until its texture arrives, so the old texture is never shown
            // against the new rank.
            icon.gameObject.SetActive(false);

            string uri = string.Empty;
            if (MiracleM.GetGodType(rank) != "user_god")
            {
                uri = "Textures/monsterIcon/monstericon_" + row.Query<int>("icon");
            }
            else
            {
                // A user_god's icon is named after the player's style, not after the row's icon
                // column.
                uri = "Textures/monsterIcon/monstericon_" + Logic.PlayerStyle.DescEN(MiracleM.GetUserGodStyle());
            }

            ResourceCtr.DownLoad(uri, delegate(Object prefab)
            {
                if (icon == null)
                {
                    return;
                }
                
                icon.mainTexture = (prefab as Texture);
                icon.gameObject.SetActive(true);
            });
        }
    }
}
