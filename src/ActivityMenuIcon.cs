/*
 * Loads the texture for an activity menu icon, either from a bundled resource chosen by iconID or
 * from a web URL. If the web load fails, it falls back to the bundled icon 10002.
 */
using Logic;
using System.Collections;
using UnityEngine;

public class ActivityMenuIcon : MonoBehaviour
{
    public int iconID = -1;
    public UITexture texIcon;
    public UILabel nameLab;

    private void Awake()
    {
        this.nameLab = U3DUtil.FindChildDeep(this.gameObject, "Label").GetComponent<UILabel>();
    }

    private void Start()
    {
        Scheduler.Call((Scheduler.SafeCallFunc) (() => this.LoadIcon()));
    }

    private void LoadIcon()
    {
        // Does nothing until iconID is set and a texture target exists. Id 10005 is loaded as
        // 10006.
        if (this.iconID == -1 || !((Object) this.texIcon != (Object) null))
            return;
        if (WebUrlM.platform2 == "kongregate" && this.iconID == 10005)
            this.iconID = 10006;
        if (this.iconID == 10005)
            this.iconID = 10006;
        ResourceCtr.DownLoad("Textures/ActivityIcon/ActivityMenuIcon_" + this.iconID.ToString(), (ResourceCtr.DownLoadHook) (ob =>
        {
            if ((Object) this.texIcon == (Object) null)
                return;
            this.texIcon.mainTexture = ob as Texture;
        }), ResourceCtr.PRIORITY.NORMAL, 0);
    }

    public void LoadIcon(string url)
    {
        Coroutine.DispatchService(this.WWWLoadIcon(url), this.gameObject, (CoroutineErrorCallback) null, string.Empty);
    }

    private IEnumerator WWWLoadIcon(string url)
    {
        WWW www = new WWW(url);
        // Polls the request once per frame until it is done.
        while (www != null && !www.isDone)
            yield return null;
        if ((Object) this.texIcon != (Object) null)
        {
            if (string.IsNullOrEmpty(www.error) && (Object) www.texture != (Object) null)
            {
                this.texIcon.mainTexture = (Texture) www.texture;
            }
            else
            {
                // On an error or a missing texture, the icon falls back to resource id 10002. If
                // texIcon is gone by then, nothing happens.
                this.iconID = 10002;
                this.LoadIcon();
            }
        }
    }
}
