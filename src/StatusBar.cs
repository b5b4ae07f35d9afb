/*
 * Shows the player's publishable statuses as a row of icons cloned from a template child, and
 * rebuilds the row whenever StatusM reports a change for the player. Clicking an icon shows an
 * alert with the status name, its function text and a description produced by the status's tooltip
 * script.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class StatusBar : MonoBehaviour 
{
    /// <summary>
    /// Template child; it is kept during rebuilds because its name is "clone".
    /// </summary>
    public GameObject clone;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            Logic.StatusM.eventStatusUpdated += new Logic.StatusM.StatusUpdatedHook(OnStatusUpdatedEventHandler);
            Redraw();

            return;
        });
    }

    void OnDestroy()
    {
        Logic.StatusM.eventStatusUpdated -= new Logic.StatusM.StatusUpdatedHook(OnStatusUpdatedEventHandler);
    }

    private void Redraw()
    {
        foreach (Transform ob in transform)
        {
            // Every other child is destroyed before the icons are rebuilt, so repeated updates do
            // not stack icons.
            if (ob.name == "clone")
            {
                continue;
            }

            GameObject.Destroy(ob.gameObject);
        }

        int count = 0;
        foreach (LPCValue item in ME.user.status.GetAllStatus().AsArray.Values)
        {
            IRow row = StatusM.GetStatusInfo(item.AsInt);
            if (row == null)
            {
                continue;
            }

            // Only statuses with can_publish equal to 1 are shown. Skipped ones do not advance
            // count, so the shown icons sit 55 units apart without gaps.
            if (row.Query<int>("can_publish") != 1)
            {
                continue;
            }

            int icon = row.Query<int>("icon");


            AddStatusIcon(item.AsInt, icon, count++);
        }
    }

    private void AddStatusIcon(int status, int icon, int index)
    {
        GameObject ob = GameObjectLoader.Instantiate(clone, transform);
        ob.name = status.ToString();
        ob.transform.localPosition = new Vector3(index * 55, ob.transform.localPosition.y, ob.transform.localPosition.z);
        ob.SetActive(true);
        ResourceCtr.DownLoad(string.Format("Textures/statusIcon/statusicon_{0}", icon), delegate(Object o) 
        {
            if (ob != null)
            {
                ob.GetComponent<UITexture>().mainTexture = (o as Texture);
            }
        });

        ob.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
        {
            // The row is looked up again on click, so the alert uses the table's data at that
            // time.
            IRow statusRow = StatusM.GetStatusInfo(status);
            if (statusRow == null)
            {
                return;
            }

            string description = ScriptM.Invoke(statusRow.Query<int>("tooltip_script"), statusRow, status).ToString();

            string str = string.Format("{0}\\n#8{1}\\n{2}", statusRow.Query<string>("name"), statusRow.Query<string>("func_desc"), description);

            App.alart.Show(str);
        };
    }

    void OnStatusUpdatedEventHandler(Logic.Property ob)
    {
        // Status updates for any other property object are ignored.
        if (ob == ME.user)
        {
            Redraw();
        }
    }
}
