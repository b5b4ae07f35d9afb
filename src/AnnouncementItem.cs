/*
 * Shows one announcement. Awake finds the Title, Content and Image children and makes the image
 * clickable. SetData fills the labels and starts downloading the "image" URL, and a click on the
 * image opens "url" when it is present.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnnouncementItem : MonoBehaviour {

    private UILabel title;
    private UILabel content;
    private UITexture image;

    private Dictionary<string, string> data;
    void Awake()
    {
        title = U3DUtil.FindChild(this.gameObject, "Title").GetComponent<UILabel>();
        content = U3DUtil.FindChild(this.gameObject, "Content").GetComponent<UILabel>();
        image = U3DUtil.FindChild(this.gameObject, "Image").GetComponent<UITexture>();

        this.image.gameObject.AddComponent<CButton>().ClickHandler += ImageClicked;
    }
    /// <summary>
    /// Needs "title" and "content" keys, since the dictionary indexer throws on a missing key; it
    /// must be called after Awake.
    /// </summary>
    public void SetData(Dictionary<string, string> dic)
    {
        data = dic;
        this.title.text = dic["title"];
        this.content.text = dic["content"];
        StartCoroutine(DownLoadImage());
    }

    /// <summary>
    /// Polls the request once per frame until it is done. With no "image" key it stops at once, and
    /// a null texture leaves the current image in place.
    /// </summary>
    IEnumerator DownLoadImage ()
    {
        if (!data.ContainsKey("image")) yield break;

        WWW www = new WWW(data["image"]);

        while (!www.isDone) 
        {
            yield return null;
        }

        if (www.texture != null)
        {
            image.mainTexture = www.texture;
        }
    }

    /// <summary>
    /// Without a "url" key the click does nothing.
    /// </summary>
    private void ImageClicked(GameObject sender)
    {
        if (!data.ContainsKey("url")) return;
        Application.OpenURL(data["url"]);
    }
}
