/*
 * Fills one tournament participant card from an LPC mapping with level, a coloured name, rank,
 * win/loss and chop counts, a portrait, a killed marker with a greyed icon, an HP bar, a pray
 * counter and an optional burst effect. Awake caches the child widgets, the icon's default texture
 * and the HP bar's starting scale, so it must run before SetData. SetData with null blanks the
 * card. Otherwise it fills the labels and calls SetStyle to choose and download the portrait. The
 * iconRequest counter is shared by both methods so that only the latest portrait download may set
 * the texture.
 */
using UnityEngine;
using Logic;
using static Logic.Operation;
using Logic.LPC;

public class TournamentPlayer : MonoBehaviour
{
    UILabel		    levelLabel;
    UILabel		    nameLabel;
    UILabel		    rankLabel;
    UILabel		    scoreLabel;
    UILabel         chopLabel;
    UITexture		icon;
    GameObject      killed;
    GameObject      effect;

    GameObject      praySprite;
    UILabel         prayLabel;

    Texture emptyIcon;
    UISprite damaged;
    Vector3 scale;
    /// <summary>
    /// Incremented on every SetStyle call and whenever the card is cleared; each download callback
    /// compares the value it captured, so a late reply for an earlier player or for a cleared card
    /// is ignored.
    /// </summary>
    int iconRequest;

    void Awake()
    {
        levelLabel = U3DUtil.FindChildDeep(gameObject, "Level").GetComponent<UILabel>();
        nameLabel = U3DUtil.FindChildDeep(gameObject, "Name").GetComponent<UILabel>();
        rankLabel = U3DUtil.FindChild(gameObject, "Rank").GetComponent<UILabel>();
        scoreLabel = U3DUtil.FindChild(gameObject, "Score").GetComponent<UILabel>();
        chopLabel = U3DUtil.FindChild(gameObject, "Chop").GetComponent<UILabel>();
		damaged = U3DUtil.FindChild(gameObject, "Damaged").GetComponent<UISprite>();
		icon = U3DUtil.FindChildDeep(gameObject, "Icon").GetComponent<UITexture>();
        killed = U3DUtil.FindChildDeep(gameObject, "Killed");
        praySprite = U3DUtil.FindChildDeep(gameObject, "PraySprite");
        prayLabel = U3DUtil.FindChildDeep(gameObject, "PrayLabel").GetComponent<UILabel>();

        emptyIcon = icon.mainTexture;
        // The starting X scale stands for a full 100% bar; the bar width is always computed from
        // this saved value, so repeated SetData calls never compound.
        scale = damaged.transform.localScale;
    }

    public void SetData(LPCValue v)
    {
        if (v == null)
        {
			levelLabel.text = string.Empty;
			nameLabel.text = string.Empty;
			rankLabel.text = string.Empty;
			scoreLabel.text = string.Empty;
            chopLabel.text = string.Empty;
            // Bumping the counter invalidates any portrait download still in flight, so it cannot
            // overwrite the empty icon set below.
            iconRequest++;
            icon.mainTexture	= emptyIcon;
            killed.SetActive(false);
            GrayCtr.StopGray(icon.gameObject);
            damaged.gameObject.SetActive( false );
			praySprite.SetActive(false);
			prayLabel.gameObject.SetActive(false);
            if (effect != null)
                DestroyObject(effect);
        }
        else
        {
            levelLabel.text = v.AsMapping["level"].AsString;
            if (v.AsMapping["rid"].AsString == ME.GetRid())
            {
                nameLabel.text = "[ffc75a]" + v.AsMapping["name"].AsString;
            }
            else
            {
                nameLabel.text = "[b6ff83]" + v.AsMapping["name"].AsString;
            }
            // Each localized format string from L receives the numbers, and a colour tag is
            // prepended in front of it.
            rankLabel.text = string.Format("[ffc75a]" + L.TournamentFight_15, v.AsMapping["ranking"].AsInt);
            scoreLabel.text = string.Format("[d9d9d9]" + L.TournamentFight_16, v.AsMapping["won_count"].AsInt, v.AsMapping["lost_count"].AsInt);
            chopLabel.text = string.Format("[b6ff83]" + L.TournamentFight_17, v.AsMapping["chop_count"].AsInt);
            // A whole-number percentage; it becomes a fraction only when the bar is scaled below.
            int hp_per = v.AsMapping["remain_hp_per"].AsInt;

            SetStyle(v);

            // Only an integer combat_result of 0 marks the player as killed; any other value, or a
            // non-integer one, is treated as alive.
            if (v.AsMapping["combat_result"].IsInt && v.AsMapping["combat_result"].AsInt == 0)
            {
                killed.SetActive(true);
                GrayCtr.StartGray(icon.gameObject);
                if (hp_per == 100)
                    hp_per = 0;     // 死亡时，服务端返回的血量为100%
            }
            else
            {
                killed.SetActive(false);
                GrayCtr.StopGray(icon.gameObject);
            }
			
			damaged.gameObject.SetActive( true );
            
			// The thresholds pick the bar sprite; for example 65 gives "黄绿" and 19 gives "红".
			if (hp_per >= 80)
				damaged.spriteName = "绿";
            else if (hp_per >= 50)
				damaged.spriteName = "黄绿";
            else if (hp_per >= 20)
				damaged.spriteName = "黄";
			else
				damaged.spriteName = "红";
			
			damaged.MakePixelPerfect();
			// For example, a saved X scale of 200 with hp_per 35 gives a width of 70, and a killed
			// player whose HP was forced to 0 gets a width of 0.
			damaged.transform.localScale = new Vector3(scale.x * ((float)hp_per * 0.01f), scale.y, scale.z);

			// ContainsKey is checked first because pray_count may be absent from the mapping.
			if (v.AsMapping.ContainsKey("pray_count") && v.AsMapping["pray_count"].AsInt > 0)
			{
				praySprite.SetActive(true);
				prayLabel.gameObject.SetActive(true);
				prayLabel.text = v.AsMapping["pray_count"].AsInt.ToString();
			}
			else
			{
				praySprite.SetActive(false);
				prayLabel.gameObject.SetActive(false);
			}

            // 存在预览者被爆的情况
            if (v.AsMapping["burst"].AsInt == 1 && effect == null)
            {
                // The callback rechecks effect because two SetData calls can both start a download
                // before either finishes. The this == null check covers a card that was destroyed
                // while loading. The effect is kept at the icon's x and y with a fixed z of -15.
                ResourceCtr.DownLoad(
                    "EffectPrefabs/ep_ef_ui_035a",
                    delegate( UnityEngine.Object ob )
                    {
                        if (this == null || effect != null)
                            return;

                        effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transform);
                        effect.transform.localPosition = new Vector3(icon.transform.localPosition.x, icon.transform.localPosition.y, -15);
                    },
                    ResourceCtr.PRIORITY.HIGHT,
                    300);
            }
            else if (v.AsMapping["burst"].AsInt == 0 && effect != null)
            {
                // A burst of 0 removes an existing effect; values other than 0 or 1 leave it as it
                // is.
                DestroyObject(effect);
            }
        }
    }

	public void SetStyle(LPCValue info)
	{
		// Starts with the big icon for style, and portrait_id overrides it. For the local player's
		// own rid, the id comes from PortraitM, and 0 falls back to the user's own style
		// attribute. For others, an int above 0 or a string other than "0" selects the portrait.
		string path = TextureLoader.GetPlayerBigIcon(info.AsMapping["style"].AsInt);
		if (info.AsMapping["portrait_id"] != null)
		{
			if (info.AsMapping["rid"] != null && info.AsMapping["rid"].AsString == ME.GetRid())
			{
				int portraitId = PortraitM.GetMyId();
				if (portraitId == 0)
				{
					path = TextureLoader.GetPlayerBigIcon(ME.user.QueryAttrib("style"));
				}
				else
				{
					path = TextureLoader.GetPlayerPortraitIcon(portraitId);
				}
			}
			else if (info.AsMapping["portrait_id"].IsInt && info.AsMapping["portrait_id"].AsInt > 0)
			{
				path = TextureLoader.GetPlayerPortraitIcon(info.AsMapping["portrait_id"].AsInt);
			}
			else if (info.AsMapping["portrait_id"].IsString && info.AsMapping["portrait_id"].AsString != "0")
			{
				path = TextureLoader.GetPlayerPortraitIcon(info.AsMapping["portrait_id"].AsString);
			}
		}
		// Captures this request's number for the staleness check in the callback.
		int request = ++iconRequest;
		ResourceCtr.DownLoad
		(	path,
		 	delegate(UnityEngine.Object texture)
			{
                // may be called after this has been destroyed
				if (icon != null && request == iconRequest)
					icon.mainTexture = texture as Texture;
			}
		);
	}
}
