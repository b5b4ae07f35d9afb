/*
 * Displays one battle record string in a list slot and tracks which slot is selected through a
 * static field shared by all slots. Awake finds its labels, icon and highlight by child name;
 * SetData splits the record into a 16-character time prefix and the description that follows.
 */
using UnityEngine;

public class GodRecordItem : MonoBehaviour
{
    //描述文本显示
    public UILabel desc;
    //时间文本显示
    public UILabel online;

    public UISprite icon;

    public GameObject selectOb;

    public Logic.LPC.LPCValue data;
	
    public static GodRecordItem selectedItem;

    void Awake()
    {
        Scheduler.Call(() =>
        {
            this.desc = U3DUtil.FindChild(gameObject, "Desc").GetComponent<UILabel>();
            this.online = U3DUtil.FindChild(gameObject, "OnLine").GetComponent<UILabel>();
            this.icon = U3DUtil.FindChild(gameObject, "Icon").GetComponent<UISprite>();
            this.selectOb = U3DUtil.FindChild(gameObject, "SelectOb");
            this.selectOb.SetActive(false);
        });
    }
    
    /// <summary>
    /// 点击处理函数
    /// </summary>
    void OnClick()
    {
        // Clicking the already selected slot does nothing; otherwise the previous one is cleared
        // first.
        if (selectedItem == this)
            return;

        if (selectedItem != null)
        {
            selectedItem.SetSelected(false);
        }
        
        SetSelected(true);
    }
    
    public void SetSelected(bool selected)
    {
        if(selectOb != null)
            selectOb.SetActive(selected);
        
        if (selected){
            selectedItem = this;
        }
    }
    
	
    public void SetData(Logic.LPC.LPCValue data)
    {
        // A null record blanks the slot, as ShowGroup does for slots past the end of the list.
        if (data == null)
        {
            if(this.icon != null)
                this.icon.gameObject.SetActive(false);
            if (this.desc != null)
            {
                this.desc.text = string.Empty;
            }
            if (this.online != null)
            {
                this.online.text = string.Empty;
            }
            return;

        }

        if (this.icon != null)
            this.icon.gameObject.SetActive(true);

        string v = data.AsString;
        if (string.IsNullOrEmpty(v))
        {
            return;
        }

        // For a record text of 20 characters, the first 16 go to the time label and the last 4 to
        // the description.
        string time = v.Substring(0, 16);
        string res = v.Remove(0, 16);

        if (this.desc != null)
        {
            this.desc.text = res;
        }

        if (this.online != null)
        {
            this.online.text = time;
        }
    }
}
