using UnityEngine;
using Logic;

/// <summary>
/// One daily task in the DailyTaskUI list: shows the task's text with its progress and a mark
/// once completed; clicking it selects the task in DailyTaskUI.
/// </summary>
public class DailyTaskGroupItem : MonoBehaviour
{
    public static DailyTaskGroupItem selectedItem;

    public UILabel desc;
    public GameObject completeOb;
    public GameObject selectedOb;
    public int taskID;
    public bool complete;

    public void SetData(IRow row)
    {
        taskID = row.Query<int>("id");
        if (desc != null)
        {
            desc.text = string.Format(row.Query<string>("desc"), DailyTaskM.GetTaskCompletedNum(taskID), row.Query<int>("request"));
        }
        SetComplete();
    }

    public void SetComplete()
    {
        complete = DailyTaskM.IsTaskCompleted(taskID);
        if (completeOb != null)
        {
            completeOb.SetActive(complete);
        }
    }

    public void SetSelected(bool selected)
    {
        selectedOb.SetActive(selected);
        if (!selected)
        {
            return;
        }
        if (selectedItem != null && selectedItem != this)
        {
            selectedItem.selectedOb.SetActive(false);
        }
        selectedItem = this;
        if (DailyTaskUI.singleton != null)
        {
            DailyTaskUI.singleton.rewardType = 1;
            DailyTaskUI.singleton.SetTaskSelected(taskID);
        }
    }

    void OnClick()
    {
        SetSelected(true);
    }
}
