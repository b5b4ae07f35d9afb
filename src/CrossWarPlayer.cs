/*
 * One team member slot. It shows the member's portrait and a dead marker. A click gives the same
 * name, level and arena score summary as the fighter panel.
 */
using UnityEngine;
using Logic.LPC;
using System.Collections.Generic;

public class CrossWarPlayer : MonoBehaviour {

    UITexture icon;
    GameObject dead;
    LPCValue data;

    void Awake()
    {
        icon = U3DUtil.FindChild(gameObject , "Icon").GetComponent<UITexture>();
        dead = U3DUtil.FindChild(gameObject , "Dead");
    }

    public void SetData(LPCValue data , bool isDead)
    {
        this.data = data;
        // The dead marker is set before the icon request starts, so it is correct at once while
        // the download is still pending.
        dead.gameObject.SetActive(isDead);
        
        int style = data.AsMapping["style"].AsInt;

        // Starts from the small style icon. The portrait_id override below follows the same rules
        // as CrossWarFighter.
        string url = TextureLoader.GetPlayerSmallIcon(style);

        if(data.AsMapping["portrait_id"].IsInt && data.AsMapping["portrait_id"].AsInt >0)
        {
            url = TextureLoader.GetPlayerPortraitIcon(data.AsMapping["portrait_id"].AsInt);
        }
        else if(data.AsMapping["portrait_id"].IsString && data.AsMapping["portrait_id"].AsString != "0")
        {
            url = TextureLoader.GetPlayerPortraitIcon(data.AsMapping["portrait_id"].AsString);
        }

        ResourceCtr.DownLoad(url, (o) =>
            {
                // Stops the callback from touching the icon after this slot has been destroyed.
                if (this == null)
                {
                    return;
                }

                icon.mainTexture = o as Texture;
            });
    }

    void OnClick()
    {
        //弹出提示
        List<string> t = new List<string>();
        t.Add("[ffc75a]" + data.AsMapping["name"].AsString);
        t.Add("[d9d9d9]" + string.Format(L.CrossWarFightTeam_2, data.AsMapping["level"].AsInt));
        t.Add("[d9d9d9]" + string.Format(L.CrossWarFightTeam_3, data.AsMapping["arena_score"].AsInt));

        CrossWarFight.singleton.infoPanel.UpdateText(t);
		
		CrossWar.singleton.isChat = false;
    }
}
