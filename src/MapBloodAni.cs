/*
 * Animates a fighter's HP marker on the combat map. The static Play, PlayCure and PlayDie find the
 * fighter by rid and locate its MapFighterInfo by actor_type and the "at" position, acting only
 * when that object is active. A hit flashes the blood sprite for the new HP ratio white and red
 * five times, a cure sets that sprite directly, and a death fades x1 then x2 and redraws. currHp
 * keeps the last HP shown, so a hit that reports more HP than that is ignored.
 */
using UnityEngine;
using System.Collections;

public class MapBloodAni : MonoBehaviour {
	public GameObject x1;
	public GameObject x2;
	public UISprite blood;
	
	bool bPlaying = false;
	/// <summary>
	/// True from Play until _Play ends or Stop runs.
	/// </summary>
	public bool IsPlaying {
		get {
			return bPlaying;
		}
	}
	
	/// <summary>
	/// Half-period of the flash, in unscaled seconds.
	/// </summary>
	public float interval = 0.1f;
	int currHp = -1;
	
	public static void Play(string rid,int oldHp,int newHp)
	{
		Logic.Property f = Logic.CombatM.GetFighter(rid);
		if (f==null) return;
		int position = f.Query<int>("at");
		int actorType = f.Query<int>("actor_type");
		MapFighterInfo mfi = MapFighterInfo.GetMapFighterInfo(actorType,position);
		if (mfi==null||!mfi.gameObject.activeInHierarchy) return;
		mfi.GetComponent<MapBloodAni>().Play(oldHp,newHp);
	}
	
	public static void PlayCure(string rid,int newHp)
	{
		Logic.Property f = Logic.CombatM.GetFighter(rid);
		if (f==null) return;
		int position = f.Query<int>("at");
		int actorType = f.Query<int>("actor_type");
		MapFighterInfo mfi = MapFighterInfo.GetMapFighterInfo(actorType,position);
		if (mfi==null || !mfi.gameObject.activeInHierarchy) return;
		// Raising currHp here lets later hits below the cured value play.
		mfi.GetComponent<MapBloodAni>().currHp = newHp;
		int index = MapFighterInfo.GetTextureIndex((float)(newHp)/(float)(f.QueryAttrib("max_hp")));
		// An index of -1 leaves the sprite as it is.
		if (index!=-1){
			mfi.blood.spriteName = "w"+index;
			mfi.blood.color = Color.red;
		}
	}
	
	public static void PlayDie(string rid)
	{
		Logic.Property f = Logic.CombatM.GetFighter(rid);
		if (f==null) return;
		int position = f.Query<int>("at");
		int actorType = f.Query<int>("actor_type");
		MapFighterInfo mfi = MapFighterInfo.GetMapFighterInfo(actorType,position);
		if (mfi==null || !mfi.gameObject.activeInHierarchy) return;
		mfi.GetComponent<MapBloodAni>().Die();
	}

	public void Stop()
	{
		if (!gameObject.activeInHierarchy)
			return;
		// Ends the flash and any Reduce animation; skipped when inactive.
		StopAllCoroutines();
		foreach (Reduce r in GetComponents<Reduce>())
		{
			r.Stop();
		}
		bPlaying = false;
	}
	
	void Play(int oldHp,int newHp)
	{
		Logic.Property fighter = GetComponent<MapFighterInfo>().GetFighter();
		if (fighter==null)
			return;
		if (fighter.Query<int>("action/die")==1)//目标已死亡
		{
			GetComponent<MapFighterInfo>().Redraw();
			return;
		}
		// With currHp 40, a hit reporting 55 is dropped; the first hit, with currHp -1, always
		// plays.
		if (currHp>=0 && newHp>currHp)
			return;
		currHp = newHp;
		// Stops any running flash before the new one starts.
		Stop();
		bPlaying = true;
		StartCoroutine(_Play(oldHp,newHp));
	}
	
	void Die()
	{
		StopAllCoroutines();
		StartCoroutine(_Die());
	}
	
	IEnumerator _Die()
	{
		try{
			x1.gameObject.SetActive(true);
			x1.GetComponent<NGUI_Fade>().Play();
			// x2 starts only after x1's Reduce has ended.
			while (!x1.GetComponent<Reduce>().isEnd){
				yield return null;
			}
			x2.gameObject.SetActive(true);
			x2.GetComponent<NGUI_Fade>().Play();
			GetComponent<MapFighterInfo>().Redraw();
		}finally{
		}
	}
	
	IEnumerator _Play(int oldHp,int newHp)
	{
		try{
			Logic.Property fighter = GetComponent<MapFighterInfo>().GetFighter();
			if (fighter==null)
			{
				bPlaying = false;
				yield break;
			}
			if (fighter.Query<int>("action/die")==1)//目标已死亡
			{
				GetComponent<MapFighterInfo>().Redraw();
				yield break;
			}
			int index = MapFighterInfo.GetTextureIndex((float)(newHp)/(float)(fighter.QueryAttrib("max_hp")));
			if (index!=-1)
			{
				blood.gameObject.SetActive(true);
				blood.spriteName = "w"+index;
				blood.MakePixelPerfect();
				for(int i=0;i<5;i++)
				{
					blood.color = Color.white;
					// Dividing by timeScale keeps the real wait fixed: at timeScale 2 this waits
					// 0.05 scaled seconds, which is 0.1 real seconds.
					yield return new WaitForSeconds(interval/Time.timeScale);
					blood.color = Color.red;
					yield return new WaitForSeconds(interval/Time.timeScale);
				}
				// Holds 0.2 real seconds before bPlaying clears.
				yield return new WaitForSeconds(0.2f/Time.timeScale);
			}
			blood.color = Color.red;
		}finally{
			bPlaying = false;
		}
	}
	/// <summary>
	/// Plays the Reduce flagged "1" for 0.2 unscaled seconds, then plays the one flagged "2".
	/// </summary>
	IEnumerator _Scale()
	{
		try{
			Reduce reduce = null;
			foreach (Reduce candidate in GetComponents<Reduce>())
			{
				if (candidate.flag!="1") continue;
				reduce = candidate;
				break;
			}
			reduce.Play(true);
			float total = 0f;
			while (total<0.2f)
			{
				total += Time.deltaTime/Time.timeScale;
				yield return null;
			}
			reduce.Stop();
			foreach (Reduce candidate in GetComponents<Reduce>())
			{
				if (candidate.flag!="2") continue;
				reduce = candidate;
				break;
			}
			reduce.Play(true);
		}finally{
		}
	}
}
