/*
 * Picks a portrait for the current menu and loads it asynchronously into this object's UITexture.
 * A numeric "icon" key selects a monster half icon directly. Otherwise the object at
 * "target_address" or "who" is resolved: a User gets its player texture by "style", and anything
 * else gets its half icon by "class_id". Each failed download falls back through
 * GetNotPlayerTexture, which retries with icon 1 itself, so a failed lookup still ends on a
 * default image.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class DialogTexture : MonoBehaviour
{
    public void ShowTexture()
    {
        string targetDomainAddress = string.Empty;

        // Unlike the name label, a forbid_style menu keeps the portrait visible and leaves
        // whatever texture it already had.
        if (MenuM.CurrMenu.AsMapping.ContainsKey("forbid_style"))
        {
            if (!this.gameObject.activeInHierarchy)
            {
                this.gameObject.SetActive(true);
            }
            return;
        }

        if (MenuM.CurrMenu.AsMapping.ContainsKey("icon"))
        {
            GetNotPlayerTexture(MenuM.CurrMenu.AsMapping["icon"].AsInt.ToString());
        }
        else if(MenuM.CurrMenu.AsMapping.ContainsKey("target_address")||
                MenuM.CurrMenu.AsMapping.ContainsKey("who"))
        {
            if (MenuM.CurrMenu.AsMapping.ContainsKey("target_address"))
            {
                targetDomainAddress = MenuM.CurrMenu.AsMapping["target_address"].AsString;
            }
            else if (MenuM.CurrMenu.AsMapping.ContainsKey("who"))
            {
                targetDomainAddress = MenuM.CurrMenu.AsMapping["who"].AsString;
            }
                
            // The cast is to Property, so both users and other characters pass it. If the cast
            // fails, nothing is loaded, but the object is still shown below.
            Property targetOb = DomainAddress.FindObjectByDomainAddress(targetDomainAddress) as Property;
            if (targetOb != null)
            {
                if (targetOb is User)
                {
                    ResourceCtr.DownLoad(TextureLoader.GetPlayerAttribTexture(targetOb.Query <int>("style")), (Object texture) => {
                        // Unity's overloaded == reports a destroyed component as null, so a dialog
                        // that closes before the download finishes ignores the result.
                        if (this == null)
                        {
                            return;
                        }
                        gameObject.GetComponent<UITexture>().mainTexture = texture as Texture;
                        gameObject.GetComponent<UITexture>().alpha = 1;
                    }, (Object texture) => {
                        if (this == null)
                        {
                            return;
                        }
                        // On failure the portrait falls back to the class_id half icon, or to icon
                        // 1 when the target is not a Char or has class_id 0.
                        GetNotPlayerTexture(GetNotPlayerTextureName(targetDomainAddress));
                    });
                }
                else
                {
                    ResourceCtr.DownLoad(TextureLoader.GetMonsterHalfIconbyClassId(targetOb.Query<int>("class_id")), (Object texture) => {
                        if (this == null)
                        {
                            return;
                        }
                        gameObject.GetComponent<UITexture>().mainTexture = texture as Texture;
                        gameObject.GetComponent<UITexture>().alpha = 1;
                    }, (Object texture) => {
                        if (this == null)
                        {
                            return;
                        }
                        GetNotPlayerTexture(GetNotPlayerTextureName(targetDomainAddress));
                    });
                }
            }
        }
        else
        {
            this.gameObject.SetActive(false);
            return;
        }

        // Reached in both the icon case and the target case, whether or not any download has
        // completed yet.
        if (!this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }
    }



    /// <summary>
    /// Returns the class_id as text, or empty when the address names no Char or its class_id is 0;
    /// the caller then turns empty into icon 1.
    /// </summary>
    private string GetNotPlayerTextureName(string targetDomainAddress)
    {
        Char targetOb = DomainAddress.FindObjectByDomainAddress(targetDomainAddress) as Char;
        if (targetOb == null)
        {
            return string.Empty;
        }

        string classId = targetOb.Query<int>("class_id").ToString();
        if (classId == "0")
        {
            return string.Empty;
        }
        return classId;
    }

    private void GetNotPlayerTexture(string textureName)
    {
        if (textureName == string.Empty)
            textureName = "1";
        string resString =
            "Textures/monsterHalfIcon/monsterhalficon_" + textureName;

        // The success callback makes the texture fully opaque. The failure callback loads icon 1
        // instead, so a missing monsterhalficon_57, for example, ends up showing
        // monsterhalficon_1.
        ResourceCtr.DownLoad(resString, (Object texture) =>
        {
            if (this == null||this.gameObject == null)
            {
                return;
            }
            gameObject.GetComponent<UITexture>().mainTexture = texture as Texture;
            gameObject.GetComponent<UITexture>().alpha = 1;
        }, (Object texture) =>
        {
            string errorString =
                "Textures/monsterHalfIcon/monsterhalficon_1";
            ResourceCtr.DownLoad(errorString, (Object o) => {
                if (this == null || this.gameObject == null)
                {
                    return;
                }
                gameObject.GetComponent<UITexture>().mainTexture = o as Texture;
                gameObject.GetComponent<UITexture>().alpha = 1;
            });
        });
    }
}
