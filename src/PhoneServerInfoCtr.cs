/*
 * One entry in the server list. Redraw colours the server name and sets the status and new flags
 * from ServerListM.GetDistInfo. A click selects the entry unless its status is "4". The selected
 * server is a static value shared by all entries, so after a click every sibling redraws to move
 * the selection mark.
 */
using System.Collections.Generic;
using Logic;
using static Logic.Operation;
using UnityEngine;

public class PhoneServerInfoCtr : MonoBehaviour
{
    public UILabel label;
    public UISprite newFlag;
    public UISprite flag;
    public UISprite selectFlag;
    /// <summary>
    /// Shared by all instances; PhoneServerUI sets it to the recommended server on open and saves
    /// it on confirm.
    /// </summary>
    public static string selected;

    private string _server;
    public string server
    {
        get
        {
            return _server;
        }
        set
        {
            _server = value;
        }
    }

    public void Redraw()
    {

        Dictionary<string, string> info = ServerListM.GetDistInfo(server);

        newFlag.gameObject.SetActive(info["NewServer"] == "1");
        // Status "4" gets the grey [8e8e8e] NGUI colour tag, and every other status gets green
        // [b6ff83]; the trailing [-] ends the colour.
        if (info["Status"] == "4")
        {
            flag.spriteName = "维护";
            label.text = string.Format("{0}{1}[-]", "[8e8e8e]", server);
        }
        else
        {
            flag.spriteName = "空闲";
            label.text = string.Format("{0}{1}[-]", "[b6ff83]", server);
        }
        selectFlag.gameObject.SetActive(selected == server);
    }

    void Awake()
    {
        GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
        {
            Dictionary<string, string> info = ServerListM.GetDistInfo(server);
            // Clicks on a server with no info or with status "4" change nothing.
            if (info == null || info["Status"] == "4")
            {
                return;
            }
            selected = server;
            // Redraws every entry under the same parent so only the one matching selected keeps
            // selectFlag active.
            foreach (PhoneServerInfoCtr item in U3DUtil.GetComponentsInChildren<PhoneServerInfoCtr>(transform.parent.gameObject))
            {
                item.Redraw();
            }
        };
    }
}
