/*
 * Shows the name, level and portrait of the member who is fighting now. A click sends their name,
 * level and arena score to the fight screen's info panel. Awake caches the child widgets, so
 * SetFighter needs Awake to have run first.
 */
using UnityEngine;
using Logic.LPC;
using System.Collections.Generic;

public class CrossWarFighter : MonoBehaviour {

    UITexture icon;
    UILabel fighterName;
    UILabel level;
    LPCValue data;

    void Awake()
    {
        icon = U3DUtil.FindChild(gameObject , "Icon").GetComponent<UITexture>();
        fighterName = U3DUtil.FindChild(gameObject , "Name").GetComponent<UILabel>();
        level = U3DUtil.FindChild(gameObject , "Level").GetComponent<UILabel>();
    }

    public void SetFighter(LPCValue data)
    {
        this.data = data;

        fighterName.text = data.AsMapping["name"].AsString;
        level.text = data.AsMapping["level"].AsInt.ToString();

        int style = data.AsMapping["style"].AsInt;

        string url = TextureLoader.GetPlayerBigIcon(style);

        // A portrait_id that is a positive int, or a string other than "0", replaces the
        // style-based big icon. Otherwise the style icon is kept.
        if(data.AsMapping["portrait_id"].IsInt && data.AsMapping["portrait_id"].AsInt >0)
        {
            url = TextureLoader.GetPlayerPortraitIcon(data.AsMapping["portrait_id"].AsInt);
        }
        else if(data.AsMapping["portrait_id"].IsString && data.AsMapping["portrait_id"].AsString != "0")
        {
            url = TextureLoader.GetPlayerPortraitIcon(data.AsMapping["portrait_id"].AsString);
        }

        // The texture arrives asynchronously, so several calls in a row can each start a download
        // for this one icon.
        ResourceCtr.DownLoad(url, (o) =>
            {
                // If this component was destroyed before the download finished, Unity's overloaded
                // null check is true and the texture is dropped.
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
