/*
 * Returns a fighter to standing after being hit or acting. A coroutine hides the weapon trail and
 * stops early for a dead or no-animation fighter. When isDamage is set, it plays the model's
 * damage_back animation and waits for it to finish, then picks an idle animation by current and
 * max hp. When close-up info holds step 8, it waits for step 7, applies any fade speed and plays
 * step 8 before ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic.LPC;

/// <summary>
/// 站立，受击结束，该冻结或者随机动作
/// </summary>
public class StandAction : IAction
{
	private bool isDamage = false;
	private int  effectID;
	/// <summary>
	/// Idle animation passed to IdleAni; it stays empty unless a damage animation row supplies one.
	/// </summary>
	public string animationName = string.Empty;
	
	public StandAction()
	{
	}
	
	public override string GetName()
	{
		return "normal";
	}
	
	public static StandAction New(bool isDamage, int effectID)
	{
		StandAction act = new StandAction();
		act.isDamage = isDamage;
		act.effectID = effectID;
		return act;
	}
	
	public override void Play()
	{
		// Without a source there is no fighter to reset, so the action ends at once.
		if (source == null) {
			state = STATE_END;
			return;
		}
		
		state = STATE_PLAYING;
		Coroutine.DispatchService(_Play(), null, delegate { state = STATE_END; }, string.Empty);
	}
	
	public override void Abort()
	{
	}
	
	private IEnumerator _Play()
	{
		if (BattleField.FindFighterGameObject(source.GetRid()) == null)
		{
			state = STATE_END;
			yield break;
		}
		BattleField.FindFighterGameObject(source.GetRid()).GetComponent<TrailAniCtr>().Hide();
		
		if (source.Query<int>("action/die") == 1 || CombatStatusM.IsNoAnimation(source))
		{
			App.log.Trace("StandAction.cs", "已经死亡或冻结，不播放随机动作");
			state = STATE_END;
			yield break;
		}
		
		GameObject ob = BattleField.FindFighterGameObject(source.GetRid());
		AnimationPlay ap = ob.GetComponent<AnimationPlay>();

		if (isDamage)
		{
			IRow row = ModelM.GetModelInfo(CombatUtil.GetFighterModel(source));
			if (row != null)
			{
				string backAni = row.Query<string>("damage_back");
				if (ap.Exist(backAni))
				{
					ap.Play(backAni, 0f, 1f);
					float startTime = Time.time;
					while (!U3DUtil.IsAniEnd(ob, backAni, startTime, 1f))
					{
						yield return null;
					}
				}
			}
		}
		
		//播放随机动作（受击或技能的随机动作，优先受击）
		int model = ModelM.GetModelID(source.GetRid());
		// Only damage with a positive effect ID picks an hp-dependent idle; the damage_ani of the
		// first effect info row names the set.
		if (isDamage && effectID > 0)
		{
			string damageAni = EffectM.GetEffectInfo(effectID)[0].Query<string>("damage_ani");
			IRow damageAniRow = DamageAniM.GetAniByHp(DamageAniM.GetAniId(model, damageAni), 
				source.QueryAttrib("hp"), 
				source.QueryAttrib("max_hp"));
			if (damageAniRow != null)
			{
				animationName = damageAniRow.Query<string>("idle");
			}
		}
		
		// A nonzero damage_action_count leaves the current animation in place.
		if (source.dbase.Query("damage_action_count", 0) == 0)
		{
			CombatStatusM.IdleAni(source, animationName, 0);
		}
		
		if (closeUpInfo != null && closeUpInfo.ContainsKey("8")) 
		{
			//等待掌心雷走完才播放
			while (!CloseUpStep7.IsEnd) { yield return null; }
			
			Dictionary<string, object> data = closeUpInfo["8"] as Dictionary<string, object>;
			if (data.ContainsKey("para"))
			{
				LPCMapping mapping = (data["para"] as LPCValue).AsMapping;
				if (mapping.ContainsKey("fade"))
				{
					CloseUpStep8.instance.fadeSpeed = mapping["fade"].AsFloat;
				}
			}
			
			CloseUpStep8.Play((closeUpInfo["sources"] as List<string>).ToArray(), (closeUpInfo["targets"] as List<string>).ToArray());
			while (!CloseUpStep8.IsEnd) { yield return null; }
		}
		
		state = STATE_END;
	}
}
