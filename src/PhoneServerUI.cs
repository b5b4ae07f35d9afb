/*
 * A server picker popup. Zones from ServerListM are shown three to a page with arrow buttons, and
 * the servers of the selected zone are listed below as PhoneServerInfoCtr entries. Open refreshes
 * the zones, picks the first zone if none was chosen and preselects the recommended server, after
 * which Redraw rebuilds both lists from scratch. Confirming stores PhoneServerInfoCtr.selected
 * under "recommend_server" and refreshes PhoneRecommendServer, while closing hides the popup
 * without saving. The instance starts hidden and is reached through the static Open.
 */
using System;
using Logic;
using static Logic.Operation;
using UnityEngine;

public class PhoneServerUI : MonoBehaviour
{
    private const int PAGE_SIZE = 3;

    private static PhoneServerUI instance;
    public Transform zoneRoot;
    public Transform serverRoot;
    public GameObject zonePrefab;
    public GameObject serverPrefab;
    public UISprite arrawL;
    public UISprite arrawR;
    public CButton closeButton;
    public CButton sureButton;
    private string[] zones;
    private string selectZone;
    /// <summary>
    /// Zero-based page of zones; page p shows zones p*3 through p*3+2.
    /// </summary>
    private int page;

    private void Awake()
    {
        Scheduler.Call(() =>
        {
            instance = this;
            gameObject.SetActive(false);
            arrawL.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
            {
                if (page > 0)
                {
                    page--;
                    Redraw();
                }
            };

            arrawR.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
            {
                // Stops at the last page: with 7 zones, page 2 gives (2+1)*3 = 9 >= 7, so there is
                // no further page.
                if ((page + 1) * PAGE_SIZE >= zones.Length)
                {
                    return;
                }
                page++;
                Redraw();
            };

            closeButton.ClickHandler += delegate(GameObject sender)
            {
                instance.gameObject.SetActive(false);
            };

            sureButton.ClickHandler += delegate(GameObject sender)
            {
                PlayerPrefs.SetString("recommend_server", PhoneServerInfoCtr.selected);
                PhoneRecommendServer.instance.Redraw();
                instance.gameObject.SetActive(false);
            };
        });
    }

    public static void Open()
    {
        if (instance == null)
        {
            return;
        }
        instance.zones = ServerListM.GetAllZones();
        if (string.IsNullOrEmpty(instance.selectZone))
        {
            // Indexing zones[0] needs at least one zone; selectZone keeps its value between
            // openings.
            instance.selectZone = instance.zones[0];
        }
        PhoneServerInfoCtr.selected = GameSetting.RecommendServer["dist"];
        instance.gameObject.SetActive(true);
        instance.Redraw();
    }

    private void Redraw()
    {
        // Children whose names start with "arraw" are kept; every other child is a zone tile left
        // from the previous Redraw.
        foreach (Transform child in zoneRoot)
        {
            if (child.name.StartsWith("arraw"))
            {
                continue;
            }
            Destroy(child.gameObject);
        }

        for (int i = 0; i < PAGE_SIZE; i++)
        {
            if (zones.Length <= i + page * PAGE_SIZE)
            {
                break;
            }
            GameObject zoneObj = GameObjectLoader.InstantiateLayer(zonePrefab, zoneRoot);
            zoneObj.name = zones[i + page * PAGE_SIZE];
            // Tiles in slots 0, 1 and 2 sit at x -225, 0 and 225, keeping the prefab's y and z.
            zoneObj.transform.localPosition = new Vector3(-225 + i * 225, zoneObj.transform.localPosition.y, zoneObj.transform.localPosition.z);
            zoneObj.GetComponentInChildren<UILabel>().text = zoneObj.name;

            zoneObj.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender)
            {
                // The clicked button is a child of the tile, and the tile is named after its zone,
                // so the parent's name gives the zone.
                selectZone = sender.transform.parent.name;
                Redraw();
            };
            U3DUtil.FindChild(zoneObj, "select").SetActive(zoneObj.name == selectZone);
        }

        // The arrows switch to the greyed sprite on the first and last page, using the same tests
        // as the click handlers.
        arrawL.spriteName = page <= 0 ? "翻页2（置灰）" : "翻页2";
        arrawR.spriteName = (page + 1) * PAGE_SIZE >= zones.Length ? "翻页2（置灰）" : "翻页2";


        foreach (Transform child in serverRoot)
        {
            // Destroy takes effect only at the end of the frame, so entries are deactivated first
            // to hide them at once.
            child.gameObject.SetActive(false);
            Destroy(child.gameObject);
        }
        int index = 0;
        foreach (string dist in ServerListM.GetDists(selectZone))
        {

            GameObject sv = GameObjectLoader.InstantiateLayer(serverPrefab, serverRoot);
            if (sv.GetComponent<UIPanel>() != null)
            {
                DestroyObject(sv.GetComponent<UIPanel>());
            }
            sv.GetComponent<PhoneServerInfoCtr>().server = dist;
            sv.GetComponent<PhoneServerInfoCtr>().Redraw();
            // The index is zero-padded to four digits, for example "0002" and "0010", so the names
            // sort by creation order.
            sv.name = index.ToString().PadLeft(4, '0');
            index++;
        }
        // The reposition runs now and again 0.2 s later; Invoke finds it by method name, so
        // DelayResort must keep this exact name.
        DelayResort();
        instance.Invoke("DelayResort", 0.2f);
    }

    private void DelayResort()
    {
        // Needs a UIGrid on serverRoot and a UIDraggablePanel in its parents; it re-lays the grid
        // and resets the scroll position.
        serverRoot.GetComponent<UIGrid>().repositionNow = true;
        NGUITools.FindInParents<UIDraggablePanel>(serverRoot.gameObject).ResetPosition();
    }
}
