/*
 * Shows one player entry in the friend search list and handles selecting it. Init stores the
 * player mapping and its rid, then fills the icon, name and level. A click moves the selection
 * mask from the item held in the static lastItem to this one. It then writes a detail list into
 * FriendUI's shared description panel and raises the static click event, which QueryControl uses
 * to enable its add button.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class FriendQueryItem : MonoBehaviour
{
    public delegate void OnClickHandler(FriendQueryItem sender);
    /// <summary>
    /// Static, so one subscriber list serves every item; QueryControl subscribes in OpenPanel and
    /// unsubscribes in ClosePanel.
    /// </summary>
    public static event OnClickHandler OnClickEventHandler;

    public UITexture friendIcon;
    public UILabel friendLv;
    public UILabel friendName;
    public GameObject mask;

    /// <summary>
    /// The one selected item across all instances; QueryControl reads its rid to send a request and
    /// nulls it when the panel closes.
    /// </summary>
    public static FriendQueryItem lastItem;

    public LPCValue data;
    public string rid;

    /// <summary>
    /// The previous mask is cleared before this one is shown, so at most one item looks selected;
    /// lastItem is updated before the event fires, so handlers see this item as selected.
    /// </summary>
    void OnClick()
    {
        
        if (lastItem != null)
        {
            lastItem.SetSelectedMask(false);
        }

        SetSelectedMask(true);
        SetDesc();
        lastItem = this;
      
        OnClickEventHandler(this);

    }

    public void Init(LPCValue v)
    {
        data = v;

        if (data == null)
        {
            return;
        }

		rid = data.AsMapping["rid"].AsString;

        SetIcon();
        SetName();
        SetLv();
    }


    public void SetIcon()
    {
		if(data != null && data != null)
		{
	       // The style-based small icon is the default; a portrait_id that is a positive int or a
	       // string other than "0" replaces it, while a missing, zero or "0" portrait keeps the
	       // default.
	       string url = TextureLoader.GetPlayerSmallIcon(data.AsMapping["style"].AsInt);
			if (data.AsMapping["portrait_id"] != null)
			{
	            if (data.AsMapping["portrait_id"].IsInt && data.AsMapping["portrait_id"].AsInt > 0)
	            {
	                url = TextureLoader.GetPlayerPortraitIcon(data.AsMapping["portrait_id"].AsInt);
	            }
	            else if (data.AsMapping["portrait_id"].IsString && data.AsMapping["portrait_id"].AsString != "0")
	            {
	                url = TextureLoader.GetPlayerPortraitIcon(data.AsMapping["portrait_id"].AsString);
	            }
			}
			ResourceCtr.DownLoad(url, delegate(UnityEngine.Object texture) {
	            // Nothing is assigned if friendIcon has been destroyed or unset by the time the
	            // download callback runs.
	            if (friendIcon == null)
	            {
	                return;
	            }
	            friendIcon.mainTexture = texture as Texture;

	        });
		}
    }

    public void SetName()
    {
        if (data != null)
        {
            friendName.text = data.AsMapping["name"].AsString;
        }
    }


    public void SetLv()
    {
        if (data != null)
        {
            friendLv.text = string.Format("LV.{0}", data.AsMapping["level"].AsString);
        }
    }
    public void SetSelectedMask(bool isShow)
    {
        mask.SetActive(isShow);
    }

    public void SetDesc()
    {
        if (data == null)
        {
            return;
        }
		
        // Win rate as a whole percentage by integer division, e.g. 7 wins in 9 challenges gives
        // 700 / 9 = 77; zero challenges leaves 0 and skips the division.
        int cs = 0;
        if (data.AsMapping["challenge_times"].AsInt != 0)
            cs = data.AsMapping["win_times"].AsInt*100 / data.AsMapping["challenge_times"].AsInt;

        List<string> list;
        list = new List<string>{ 
                      string.Format("{0}{1}{2}", "[ffc75a]", data.AsMapping["name"].AsString, "[d9d9d9]"),
                      string.Format(L.FriendQueryItem_1, data.AsMapping["level"].AsString),
                      string.Format(L.FriendQueryItem_2, data.AsMapping["ladder_rank"].AsInt),
                      string.Format(L.FriendQueryItem_3, cs),
                      string.Format(L.FriendQueryItem_4, data.AsMapping["arena_score"].AsString),
        };

        // A mapping with no online key counts as online; otherwise the last logout time is shown
        // through FriendUI.GetDate.
        if (!data.AsMapping.ContainsKey("online") || data.AsMapping["online"].AsInt == 1)
        {
            list.Add(string.Format(L.FriendQueryItem_5, "[d9d9d9]"));
        }
        else
        {
            list.Add(string.Format(L.FriendQueryItem_6, "[8e8e8e]", FriendUI.GetDate(data.AsMapping["last_logout_time"].AsString)));
        }
    	

		FriendUI.descPanel.UpdateText(list);

    }
    /// <summary>
    /// Clears rid, labels and mask but keeps data and the loaded icon until the next Init.
    /// </summary>
    public void Reset()
    {

        rid = string.Empty;
        friendLv.text = string.Empty;            
        friendName.text = string.Empty;     
        SetSelectedMask(false);
    }
}
