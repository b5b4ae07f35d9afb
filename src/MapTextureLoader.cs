/*
 * Shows and hides a UITexture whose texture is loaded on demand from path. Show activates the
 * object at zero alpha and requests the texture. When the texture arrives it is applied with the
 * configured alpha. Hide drops the texture and deactivates the object.
 */
using System;
using UnityEngine;
using Logic;

[RequireComponent(typeof(UITexture))]
public class MapTextureLoader : MonoBehaviour
{
	public float x = 0;
	public float y = 0;
	public float w = 0;
	public float h = 0;

	public string path = string.Empty;
	public float alpha = 1;
	
	public void Show()
	{
        if (gameObject.activeInHierarchy)
        {
            return;
        }

        gameObject.SetActive(true);
        GetComponent<UITexture>().alpha = 0;
		ResourceCtr.DownLoad(path, (UnityEngine.Object texture) =>
		{
            // If Hide ran before the load finished, the arriving texture is discarded.
            if (null == this || !gameObject.activeInHierarchy)
            {
                return;
            }
            GetComponent<UITexture>().mainTexture = texture as Texture;
			GetComponent<UITexture>().alpha = alpha;
		}, ResourceCtr.PRIORITY.NORMAL);
	}

	public void Hide()
	{
        GetComponent<UITexture>().mainTexture = null;
		gameObject.SetActive(false);
	}
	
	public void Save()
	{
	}
}
