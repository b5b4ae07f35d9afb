/*
 * Shows a floating skill-name banner in combat. Play reads the effect's first row and skips names
 * with either of the two checked suffixes. It then picks one of three anchor slots from how many
 * banners each slot spawned in the last 0.1 seconds, computes a start delay, and loads the banner
 * prefab into that slot asynchronously. Each banner stamps its spawn time in Awake for
 * GetCurrAmount, then waits, slides in, holds for stopTime, slides out and destroys itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CombatSkillInfo : MonoBehaviour
{
	public UISprite icon;

	public UILabel label;

	public UISprite background;

	public float stopTime = 1f;

	/// <summary>
	/// Time.time when this banner woke; GetCurrAmount counts banners younger than 0.1 s as part of
	/// the same burst.
	/// </summary>
	private float showTime;

	private const float deltaTime = 0.4f;

	private void Awake()
	{
		this.showTime = Time.time;
	}

	public static void Play(int effectID, int actorType)
	{
		IRow[] effectInfo = EffectM.GetEffectInfo(effectID);
		if (effectInfo == null || effectInfo.Length == 0)
		{
			return;
		}
		IRow row = effectInfo[0];
		string text = row.Query<string>("skill_name");
		if (text.EndsWith("效果") || text.EndsWith("触发"))
		{
			return;
		}
		int currAmount = CombatSkillInfo.GetCurrAmount(GameObject.Find("新界面/技能名字/anchor/1"));
		int currAmount2 = CombatSkillInfo.GetCurrAmount(GameObject.Find("新界面/技能名字/anchor/2"));
		int currAmount3 = CombatSkillInfo.GetCurrAmount(GameObject.Find("新界面/技能名字/anchor/3"));
		float delay = 0f;
		GameObject slot;
		// With no recent banners, the first slot without children wins, falling back to slot 3
		// even if occupied. The other branches delay by 0.4 s per recent banner over all slots;
		// for example, counts 2,1,1 pick slot 2 with a 1.6 s delay.
		if (currAmount == 0 && currAmount2 == 0 && currAmount3 == 0)
		{
			slot = GameObject.Find("新界面/技能名字/anchor/1");
			if (slot.transform.childCount > 0)
			{
				slot = GameObject.Find("新界面/技能名字/anchor/2");
				if (slot.transform.childCount > 0)
				{
					slot = GameObject.Find("新界面/技能名字/anchor/3");
				}
			}
		}
		else if (currAmount > currAmount2 && currAmount3 >= currAmount2)
		{
			slot = GameObject.Find("新界面/技能名字/anchor/2");
			delay = 0.4f * (float)(currAmount + currAmount2 + currAmount3);
		}
		else if (currAmount2 >= currAmount3 && currAmount > currAmount3)
		{
			slot = GameObject.Find("新界面/技能名字/anchor/3");
			delay = 0.4f * (float)(currAmount + currAmount2 + currAmount3);
		}
		else
		{
			slot = GameObject.Find("新界面/技能名字/anchor/1");
			delay = 0.4f * (float)(currAmount + currAmount2 + currAmount3);
		}
		// name_delay is in milliseconds, so 250 adds 0.25 s.
		delay += (float)row.Query<int>("name_delay") / 1000f;
		ResourceCtr.DownLoad("prefabs/combat/ui/combat_skillInfo", delegate(UnityEngine.Object prefab)
		{
			// The slot is checked again because it may be destroyed before the download completes.
			if (slot == null)
			{
				return;
			}
			GameObject infoObject = GameObjectLoader.InstantiateLayer(prefab as GameObject, slot.transform);
			CombatSkillInfo info = infoObject.GetComponent<CombatSkillInfo>();
			info.Redraw(text, actorType, delay);
			// xuetong takes precedence over miracle; a row with neither gets the normal sprites.
			if (row.Query<int>("xuetong") != 0)
			{
				info.icon.spriteName = "lineage";
				info.icon.MakePixelPerfect();
				info.background.spriteName = "skill_lineage";
			}
			else if (row.Query<string>("miracle").Length > 0)
			{
				info.icon.spriteName = "deity";
				info.icon.MakePixelPerfect();
				info.background.spriteName = "skill_miracle";
			}
			else
			{
				info.icon.spriteName = "color";
				info.icon.MakePixelPerfect();
				info.background.spriteName = "skill_normal";
			}
		});
	}

	private void Redraw(string skillName, int actorType, float delay)
	{
		Coroutine.DispatchService(this._CrossFade(skillName, actorType, delay), base.gameObject, null, string.Empty);
	}

	private IEnumerator _CrossFade(string skillName, int actorType, float delay)
	{
		// Parks the banner far off screen so it is not seen while waiting out the delay.
		base.transform.localPosition = new Vector3(0f, -1E+07f, 0f);
		if (delay > 0f)
		{
			yield return new WaitForMSeconds(delay * 1000f);
		}
		this.label.text = skillName;
		base.GetComponent<NGUI_Fade>().Play();
		base.GetComponentInChildren<NGUI_Fade>().Play();
		MoveLine move = null;
		foreach (MoveLine line in base.GetComponents<MoveLine>())
		{
			if (line.flag == "in")
			{
				move = line;
				break;
			}
		}
		move.Play();
		while (!move.isEnd)
		{
			yield return null;
		}
		// stopTime is in seconds and is converted to milliseconds for WaitForMSeconds.
		yield return new WaitForMSeconds(this.stopTime * 1000f);
		foreach (MoveLine line in base.GetComponents<MoveLine>())
		{
			if (line.flag == "out")
			{
				move = line;
				break;
			}
		}
		move.Play();
		while (!move.isEnd)
		{
			yield return null;
		}
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	/// <summary>
	/// Every child of the slot is expected to carry a CombatSkillInfo.
	/// </summary>
	private static int GetCurrAmount(GameObject parent)
	{
		int recentCount = 0;
		foreach (Transform transform in parent.transform)
		{
			CombatSkillInfo info = transform.GetComponent<CombatSkillInfo>();
			if (Time.time - info.showTime < 0.1f)
			{
				recentCount++;
			}
		}
		return recentCount;
	}
}
