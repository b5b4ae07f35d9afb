/*
 * One reward cell in an activity panel. SetItem stores the tier data and loads its icon and frame.
 * A click forwards the item to the itemSelected delegate, and the Set methods toggle optional
 * child objects and the number label.
 */
using Logic;
using Logic.LPC;
using UnityEngine;

public class ActivityItem : MonoBehaviour
{
    public UITexture icon;
    public GameObject clickOb;
    public GameObject killedOb;
    public GameObject completedOb;
    public UISprite frame;
    public UILabel numLabel;
    public ActivityItem.ItemSelected itemSelected;
    public LPCValue data;

    public void SetItem(LPCValue v)
    {
        this.data = v;
        string iconName = this.data.AsMapping["icon"].AsString;
        if ((UnityEngine.Object) this.icon == (UnityEngine.Object) null)
            return;
        string url = TextureLoader.GetItemIconTexture(iconName);
        // The icon stays hidden until the download callback assigns the texture. For "pet"
        // entries, "icon" is read as an int class id and the monster icon path is used instead.
        this.icon.gameObject.SetActive(false);
        if (this.data.AsMapping["type"] != null && this.data.AsMapping["type"].IsString && this.data.AsMapping["type"].AsString == "pet")
            url = TextureLoader.GetMonsterIconbyClassId(this.data.AsMapping["icon"].AsInt);
        ResourceCtr.DownLoad(url, (ResourceCtr.DownLoadHook) (ob =>
        {
            // The cell may be destroyed before the download finishes; Unity's null comparison on a
            // destroyed object catches that case.
            if ((UnityEngine.Object) this.icon == (UnityEngine.Object) null)
                return;
            this.icon.mainTexture = ob as Texture;
            this.icon.gameObject.SetActive(true);
        }), ResourceCtr.PRIORITY.NORMAL, 0);
        // The frame is shown only when data has a "color" key and a frame sprite is assigned; its
        // sprite name is built from that color string.
        if (!this.data.AsMapping.ContainsKey("color") || !((UnityEngine.Object) this.frame != (UnityEngine.Object) null))
            return;
        this.frame.gameObject.SetActive(true);
        this.frame.spriteName = string.Format("图标（{0}）", this.data.AsMapping["color"].AsString);
    }

    private void OnClick()
    {
        if (this.itemSelected != null)
            this.itemSelected(this);
        SoundPlay.Play("ef_btn_011", false, false);
    }

    public void SetKilled(bool killed)
    {
        // Each of these setters does nothing when its child object is unassigned.
        if (!((UnityEngine.Object) this.killedOb != (UnityEngine.Object) null))
            return;
        this.killedOb.SetActive(killed);
    }

    public void SetSelected(bool selected)
    {
        if (!((UnityEngine.Object) this.clickOb != (UnityEngine.Object) null))
            return;
        this.clickOb.SetActive(selected);
    }

    public void SetCompleted(bool completed)
    {
        if (!((UnityEngine.Object) this.completedOb != (UnityEngine.Object) null))
            return;
        this.completedOb.SetActive(completed);
    }

    public void SetNum(int num)
    {
        if (!((UnityEngine.Object) this.numLabel != (UnityEngine.Object) null))
            return;
        this.numLabel.text = num.ToString();
    }

    public void SetNum(string text)
    {
        if (!((UnityEngine.Object) this.numLabel != (UnityEngine.Object) null))
            return;
        this.numLabel.text = text;
    }

    public delegate void ItemSelected(ActivityItem item);
}
