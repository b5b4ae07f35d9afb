using UnityEngine;
using Logic;

/// <summary>
/// One activity tier of the DailyTaskUI bar: shows the activity points it needs and the level or
/// VIP that opens it, and a mark once its bonus is fetched; clicking it selects the tier in
/// DailyTaskUI. A slot with no row has id 0 and is hidden.
/// </summary>
public class DailyTaskDetailItem : MonoBehaviour
{
    public static DailyTaskDetailItem selectedItem;

    public UILabel activityLab;
    public UILabel levelLab;
    public GameObject completedOb;
    public GameObject selectedOb;
    public int id;

    public void SetData(IRow row)
    {
        if (row == null)
        {
            id = 0;
            gameObject.SetActive(false);
            return;
        }
        id = row.Query<int>("id");
        gameObject.SetActive(true);
        if (activityLab != null)
        {
            activityLab.text = row.Query<int>("activity").ToString();
        }
        if (levelLab != null)
        {
            levelLab.text = DailyTaskM.IsActivityLight(id) ? string.Empty : DailyTaskM.GetActivityLevel(row);
        }
    }

    public void SetCompleted(bool completed)
    {
        if (completedOb != null)
        {
            completedOb.SetActive(completed);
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
            DailyTaskUI.singleton.rewardType = 2;
            DailyTaskUI.singleton.SetActivitySelected(id);
        }
    }

    void OnClick()
    {
        if (id == 0)
        {
            return;
        }
        SetSelected(true);
    }
}
