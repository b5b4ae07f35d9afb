/*
 * Holds the shortcut array of the character being edited and keeps the bar slots in step with it.
 * SetOwner first sends pending edits for the previous owner. It then reads the new object's
 * "shortcuts" value, or six zeros when that value is missing, and pushes each entry to its slot.
 * Every edit marks the array as changed, and UpdateShortcut sends it with CmdSetShortcuts once and
 * clears the flag. Other scripts reach this component through the static singleton set in Start.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Operation;

/// <summary>
/// 快捷键总控制  处理快捷键设置
/// </summary>

public class ShortcutPanel : MonoBehaviour
{
    /// <summary>
    /// items and the shortcut array are indexed from 0 up to this count, so both need at least six
    /// entries.
    /// </summary>
    private const int MAX_SHORTCUT_NUM = 6;

    public static ShortcutPanel singleton;

    public ShortcutItem[] items; //快捷键前置栏控制
    private LPCValue shortcut = null;//快捷键设置
    private bool isChanged = false;//快捷键设置的标记

    private string rid = string.Empty;//当前对象的rid 编辑快捷
    
    void Start()
    {

        singleton = this;

    }

    public void SetOwner( string rid )
    {
        // Pending edits are sent before rid is replaced, so they go to the previous owner.
        UpdateShortcut();

        this.rid = rid;

        Logic.Property property = Logic.Rid.FindObjectByRid(rid);

        if (property != null)
        {
            shortcut = property.Query("shortcuts");

            //无快捷栏数据情况处理
            if (shortcut == null || shortcut.IsUndefined)
            {
                shortcut = CreateEmptyData();
            }

            SetShortcut();
        }
    }

    /// <summary>
    /// 更新快捷键栏设置 
    /// 退出时调用
    /// </summary>
    public void UpdateShortcut()
    {
        // Nothing is sent when there are no edits or no owner has been set yet.
        if (isChanged && rid != string.Empty)
        {
            isChanged = false;

            CmdSetShortcuts.Go(rid, shortcut);

        }

    }


    private void SetShortcut()
    {
        for (int i = 0; i < ShortcutPanel.MAX_SHORTCUT_NUM; i++)
        {
            LPCValue data = shortcut.AsArray[i];

            items[i].SetShortcut(data);
        }
    }

    /// <summary>
    /// Builds six integer 0 entries, each of which SetShortcut(data) and ShortcutItem read as an
    /// empty slot.
    /// </summary>
    private LPCValue CreateEmptyData()
    {
        LPCValue value = LPCValueFactory.CreateArray();

        for ( int i=0; i<MAX_SHORTCUT_NUM; i++ )
        {
            LPCValue cv = LPCValueFactory.Create( 0 );
            value.AsArray.Add(cv);
        }

        return value;
    }




    /// <summary>
    /// Places data in the first empty slot, where empty means a non-array value or an empty array;
    /// when all six are filled, slot 0 is overwritten. For example, with slots 0 and 1 filled and
    /// slot 2 holding 0, the data goes to slot 2.
    /// </summary>
    public void SetShortcut(LPCValue data)
    {
        for (int i = 0; i < ShortcutPanel.MAX_SHORTCUT_NUM; i++)
        {
            LPCValue tmpData = shortcut.AsArray[i];

            if (tmpData.IsArray)
            {
                if (tmpData.AsArray.Count == 0)
                {
                    SetShortcut(data, i);

                    return;
                }
            }
            else
            {
                SetShortcut(data, i);
                return;
            }

        }

        SetShortcut(data, 0);
    }

    /// <summary>
    /// Writes the array first and then refreshes the slot, if one is wired at that index.
    /// </summary>
    public void SetShortcut(LPCValue data, int index)
    {
        isChanged = true;

        shortcut.AsArray[index] = data;

        ShortcutItem si = items[index];
        if (si != null)
        {
            si.SetShortcut(data);
        }
    }

    /// <summary>
    /// Swaps two entries and refreshes both slots; when i equals j the data is unchanged but is
    /// still marked as changed.
    /// </summary>
    public void SwapShortcup( int i, int j )
    {
        LPCValue tmp;

        isChanged = true;

        tmp = shortcut.AsArray[i];
        shortcut.AsArray[i] = shortcut.AsArray[j];
        shortcut.AsArray[j] = tmp;

        items[i].SetShortcut(shortcut.AsArray[i]);
        items[j].SetShortcut(shortcut.AsArray[j]);
    }

}
