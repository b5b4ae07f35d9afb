/*
 * Shows stacked reward popups that slide in, pause and slide out. Show downloads the prefab,
 * instantiates it under a named root object and bumps the static count of live popups. The count
 * staggers each popup's start delay and depth. SetReward fills the icon and label for the bonus
 * type, then starts StartMove. StartMove waits, plays the "in" MoveLine, then the effect
 * animation. After stopTime it plays "out" and destroys the popup, and OnDestroy decrements count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;

using UnityEngine;
using Logic.LPC;

public class InstanceReward : MonoBehaviour
{
	public UITexture icon;
	public UILabel itemInfo;
	float delay = 0.0f;
	public GameObject effect;
	Animation anim;
    public float stopTime = 2;
	
	static int count = 0;
	public static bool IsShowing { get { return count > 0; } }
	public static void Show(LPCValue reward)
	{
		ResourceCtr.DownLoad("prefabs/dialog/InstanceReward",
		                     delegate(UnityEngine.Object prefab)
		                     {
			// Returns before count is raised, so a missing root adds no popup.
			GameObject parent = GameObject.Find("新界面");
			if (parent == null)
				return;
			GameObject o = GameObjectLoader.InstantiateLayer(prefab as GameObject, parent.transform);
            count++;
			InstanceReward ir = o.GetComponentInChildren<InstanceReward>();
			// With count 1 the delay is 0.5 s, and with count 3 it is 2.5 s.
			ir.delay = (count - 1) * 1.0f + 0.5f;
            // Each later popup gets a smaller z: 900, 800, 700 for counts 1 to 3.
            o.GetComponent<UIAnchor>().z = 1000f - 100 * count;
			ir.SetReward(reward);
		},
		ResourceCtr.PRIORITY.NORMAL
		);
	}

    void OnDestroy()
    {
        // Keeps count equal to live popups, so IsShowing turns false after the last one is
        // destroyed.
        count--;
    }

    void Awake()
    {
        effect.SetActive(false);
    }

    IEnumerator StartMove()
	{
		yield return new WaitForMSeconds(delay * 1000);

        if (InstanceM.IsInInstance())
        {
            // Inside an instance, the slide waits until InstanceMap reports it is initialized.
            while (!InstanceMap.bInit)
            {
                yield return null;
            }
        }

        if (effect != null && effect.activeInHierarchy)
        {
            // anim is set only if the effect is active at this moment; otherwise the later effect
            // animation is skipped.
            anim = effect.GetComponent<Animation>();
            if (anim != null && anim.isPlaying)
            {
                anim.Stop();
            }
        }
		
		MoveLine ml = null;
		// Uses the first MoveLine child flagged "in" and waits until it reports isEnd.
		foreach (MoveLine i in GetComponentsInChildren<MoveLine>())
		{
			if (i.flag == "in")
			{
				i.Play();
				ml = i;
				break;
			}
		}
		while (! ml.isEnd)
		{
			yield return null;
		}

        if (anim != null)
        {
            anim.Play();
        }

		// stopTime is in seconds (default 2), so it is converted to milliseconds.
		yield return new WaitForMSeconds(stopTime * 1000);
		
		foreach (MoveLine i in GetComponentsInChildren<MoveLine>())
		{
			if (i.flag == "out")
			{
				i.Play();
				ml = i;
				break;
			}
		}
		while (! ml.isEnd)
		{
			yield return null;
		}
		
		Destroy(transform.gameObject);
	}

	void SetReward(LPCValue reward)
	{
		// An empty or non-mapping reward leaves the popup unfilled and StartMove unstarted.
		if (! reward.IsMapping || reward.AsMapping.Count == 0)
			return;

		string bonusType = reward.AsMapping["bonus_type"].AsString;
		if (bonusType == "item")
		{
            int classId = reward.AsMapping["class_id"].AsInt;
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(classId), 
			                     delegate(UnityEngine.Object texture) 
			                     {
				if (icon != null)
				{
					icon.mainTexture = texture as Texture;
				}
			}, 
			                     ResourceCtr.PRIORITY.NORMAL
			                     );
            // This local count shadows the static popup count. Amount defaults to 1 when missing.
            int count = 0;
            if (reward.AsMapping.ContainsKey("amount"))
                count = reward.AsMapping["amount"].AsInt;
            else 
                count = 1;
            // Gray tag by default; an item with a color property gets that color as an NGUI
            // prefix.
            string color = "[d9d9d9]";
            if (Logic.PropertyM.BasicQuery(classId, "color") != null)
            {
                color = ColorLPC.GetNGUIColor(
                    ColorLPC.GetColorString(
                    Logic.PropertyM.BasicQuery(classId, "color").AsInt));
            }
            // Amount 3 gives "name x3", while amount 1 shows the name alone.
            if (count > 1)
                itemInfo.text = color + ItemM.GetItemName(classId) + " x" + count.ToString();
            else
                itemInfo.text = color + ItemM.GetItemName(classId);
		}
        else if (bonusType == "ac_ins_chip")
        {
            string icon_name = string.Empty;
            // Only ChristmasDay uses christmas_chip, and the other listed festival types use
            // national_chip. An unlisted type leaves icon_name empty.
            if (ActivityM.curFestivalType == ActivityM.FestivalType.None)
            {// 国庆
                icon_name = "national_chip";
            }
            else if (ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
            {// 春节
                icon_name = "national_chip";
            }
            else if (ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
            {// 圣诞
                icon_name = "christmas_chip";
            }
            else if (ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
            {// 周年
                icon_name = "national_chip";
            }

            ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(icon_name),
                                 delegate(UnityEngine.Object texture)
                                 {
                                     if (icon != null)
                                     {
                                         icon.mainTexture = texture as Texture;
                                     }
                                 },
                                 ResourceCtr.PRIORITY.NORMAL
                                 );
            int count = 0;
            string name_use = ActivityM.GetActivityChipCn();

            // Without an amount key, count stays 0 and only the name is shown.
            if (reward.AsMapping.ContainsKey("amount"))
            { count = reward.AsMapping["amount"].AsInt; }

            if (count > 1)
                itemInfo.text = "[ffc75a]" + name_use + " x" + count.ToString();
            else
                itemInfo.text = "[ffc75a]" + name_use;



        }
		else
		{
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(RewardM.GetIconName(bonusType)), 
			                     delegate(UnityEngine.Object texture) 
			                     {
				if (icon != null)
				{
					icon.mainTexture = texture as Texture;
				}
			}, 
			                     ResourceCtr.PRIORITY.NORMAL
			                     );
			// This branch reads "amount" directly, giving a label such as "name +50".
			itemInfo.text = RewardM.GetTargetName(bonusType) + " +" + reward.AsMapping["amount"].AsInt;
		}

		// Movement starts only after the icon download is requested and the label is set.
		Coroutine.DispatchService(StartMove(), gameObject);
	}
}
