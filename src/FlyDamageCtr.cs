/*
 * Plays a knock-up sequence on a battle fighter and reports when it has finished. `Play` replaces
 * any running sequence on the target with a fresh component, whose coroutine steps through the
 * "up", "up_stop", "down", "down_stop" and, for survivors, "back" clips that `WindFlyM` starts.
 * `IsEnd` and `CheckFly` poll the result: a surviving fighter loses the component when done, while
 * a dying one keeps it with `bPlaying` cleared.
 */
using UnityEngine;
using System.Collections;
public class FlyDamageCtr : MonoBehaviour {
	
	private bool bPlaying = false;
	public static void Play(GameObject target,string damageAni,bool isDie)
	{
		// A sequence already running is cut off: its animation and coroutines are stopped and the
		// component is removed before a new one is added.
		FlyDamageCtr ctr = target.GetComponent<FlyDamageCtr>();
		if (ctr != null)
		{
			target.GetComponent<AnimationPlay>().Stop();
			ctr.StopAllCoroutines();
			DestroyImmediate(ctr);
		}
		ctr = target.AddComponent<FlyDamageCtr>();
		ctr.StartPlay(damageAni, isDie);
	}
	
	public static bool IsEnd(GameObject target)
	{
		// A missing target or missing component both count as finished.
		if (target == null) return true;
		FlyDamageCtr ctr = target.GetComponent<FlyDamageCtr>();
		if (ctr == null) return true;
		return ctr.bPlaying == false;
	}

	public static bool CheckFly(Logic.Char fighter)
	{
		GameObject go = BattleField.FindFighterGameObject(fighter.GetRid());
		return !IsEnd(go);
	}
	
	void StartPlay(string damageAni,bool isDie)
	{
		bPlaying = true;
		StartCoroutine(_Play(damageAni, isDie));
	}
	IEnumerator _Play(string damageAni, bool isDie)
	{
		try
		{
			IRow key = WindFlyM.GetAniInfo(damageAni);
			AnimationPlay ap = GetComponent<AnimationPlay>();
			float startPlayTime = Time.time;
			float aniDuration = WindFlyM.Play(gameObject, "up", key);
			// Waits while the clip plays and fewer than `aniDuration` seconds have passed; a
			// duration of -1 skips the wait. For example, 0.5 ends the loop about half a second
			// after the start.
			while (ap.IsPlaying && (aniDuration != -1 && Time.time - startPlayTime < aniDuration))
			{
				yield return null;
			}
			// stop for a while
			startPlayTime = Time.time;
			aniDuration = WindFlyM.Play(gameObject, "up_stop", key);
			// A positive duration is a fixed pause, a negative one waits for the clip to end, and
			// zero goes straight on.
			if (aniDuration > 0)
			{
				yield return new WaitForSeconds(aniDuration);
			}
			if (aniDuration < 0)
			{
				while (ap.IsPlaying && !U3DUtil.IsAniEnd(gameObject, null, startPlayTime))
				{
					yield return null;
				}
			}
			// down
			startPlayTime = Time.time;
			aniDuration = WindFlyM.Play(gameObject, "down", key);
			while (ap.IsPlaying && (aniDuration != -1 && Time.time - startPlayTime < aniDuration))
			{
				yield return null;
			}
			startPlayTime = Time.time;
			aniDuration = WindFlyM.Play(gameObject, "down_stop", key);
			if (aniDuration > 0)
			{
				yield return new WaitForSeconds(aniDuration);
			}
			if (aniDuration < 0)
			{
				while (ap.IsPlaying && !U3DUtil.IsAniEnd(gameObject, null, startPlayTime))
				{
					yield return null;
				}
			}
			// die don't return
			if (isDie == false)
			{
				startPlayTime = Time.time;
				aniDuration = WindFlyM.Play(gameObject, "back", key);
				while (ap.IsPlaying && (aniDuration != -1 && Time.time - startPlayTime < aniDuration))
				{
					yield return null;
				}
			}
		}
		finally
		{
			// A dying fighter keeps the component, so `IsEnd` reads `bPlaying`; otherwise the
			// component is removed and `IsEnd` sees none.
			if (isDie)
			{
				bPlaying = false;
			}
			else
			{
				DestroyImmediate(this);
			}
		}
	}
}
