/*
 * Loads a UITexture's image from path on demand. Show starts a download and a retry coroutine,
 * ShowLow downloads once with different loader options, and Hide clears the image. x, y, w and h
 * are the centre and size read by InstanceRoom's edit-mode bounds.
 */
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;

[RequireComponent(typeof(UITexture))]
public class InstanceTextureLoader : MonoBehaviour
{
    public float x;
    public float y;
    public float w;
    public float h;

    public string path = string.Empty;

    /// <summary>
    /// Every 1000 ms the loop stops if an image is assigned; otherwise it requests the download
    /// again, so the load keeps retrying while the object stays active.
    /// </summary>
    IEnumerator Check()
    {
        while (true)
        {
            yield return new WaitForMSeconds(1000);
            if (GetComponent<UITexture>().mainTexture != null)
            {
                yield break;
            }
            ResourceCtr.DownLoad(path, delegate(Object texture)
            {
                if (this == null || !gameObject.activeInHierarchy)
                {
                    return;
                }
                GetComponent<UITexture>().mainTexture = texture as Texture;
            }, ResourceCtr.PRIORITY.NORMAL, 0);
        }
    }

    public void Show()
    {
        // Stopping earlier coroutines keeps repeated Show calls from stacking retry loops.
        StopAllCoroutines();
        if (this.gameObject.activeInHierarchy)
        {
            Coroutine.DispatchService(Check(), this.gameObject);
        }
        if (GetComponent<UITexture>().mainTexture != null)
        {
            return;
        }
        ResourceCtr.DownLoad(path, delegate(Object texture)
        {
            if (this == null)
            {
                return;
            }
            GetComponent<UITexture>().mainTexture = texture as Texture;
        }, ResourceCtr.PRIORITY.NORMAL, 0);
    }

    public void ShowLow()
    {
        if (GetComponent<UITexture>().mainTexture != null)
        {
            return;
        }
        ResourceCtr.DownLoad(path, delegate(Object texture)
        {
            if (this == null)
            {
                return;
            }
            GetComponent<UITexture>().mainTexture = texture as Texture;
        }, null, ResourceCtr.PRIORITY.NORMAL, true, 0);
    }

    public void Hide()
    {
        GetComponent<UITexture>().mainTexture = null;
    }
}
