using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;

/// <summary>
/// 受到伤害。New takes the first rc_receive_damage of a target and Combine appends the later hits of
/// the same action; each hit shows its numbers and the hit animation, the last one may knock the
/// target away. Consecutive hits are spaced by the effect's combo_delay (seconds), when given.
/// </summary>
public class DamageAction : IAction
{
	private const string actionName = "damage";
	private List<LPCValue> hits = new List<LPCValue>();

	/// <summary>
	/// The action node that caused this damage, when the message named its effect.
	/// </summary>
	public ActionNode actionNodeInfo;

	public DamageAction()
	{
	}

	public override string GetName()
	{
		return actionName;
	}

	public static DamageAction New(LPCValue para)
	{
		DamageAction act = new DamageAction();
		act.actionPara = para;
		act.hits.Add(para);
		return act;
	}

	public void Combine(ActionNode damageNode)
	{
		hits.Add(damageNode.para);
	}

	public override void Play()
	{
		state = STATE_PLAYING;
		if (target == null)
		{
			state = STATE_END;
			return;
		}
		target.dbase.Set("damage_action_count", target.dbase.Query("damage_action_count", 0) + 1);
		Coroutine.DispatchService(_Play(), null, delegate { End(); }, string.Empty);
	}

	public override void Abort()
	{
		End();
	}

	private void End()
	{
		if (state == STATE_END) return;
		state = STATE_END;
		if (target != null)
		{
			target.dbase.Set("damage_action_count", Mathf.Max(0, target.dbase.Query("damage_action_count", 0) - 1));
		}
	}

	/// <summary>
	/// The numbers of one rc_receive_damage or rc_receive_cure: one for each hp, mp or tp entry of
	/// its "points", drawn against that entry's new value (else the target's current one).
	/// </summary>
	internal static void DrawPoints(Logic.Char target, int actorType, LPCMapping m, LPCMapping newValue, int damageType, BloodController.BloodState state)
	{
		if (!m.ContainsKey("points") || !m["points"].IsMapping) return;
		LPCMapping points = m["points"].AsMapping;
		foreach (object key in points.Keys)
		{
			string name = key as string;
			BloodController.BloodType type;
			if (name == "hp") type = BloodController.BloodType.HP;
			else if (name == "mp") type = BloodController.BloodType.MP;
			else if (name == "tp") type = BloodController.BloodType.TP;
			else continue;
			BloodController blood = BloodController.New();
			if (blood == null) continue;
			int value = newValue != null && newValue.ContainsKey(name) ? newValue[name].AsInt : target.QueryAttrib(name);
			blood.Draw(target, points[name].AsInt, actorType, damageType, value, state, type, 0f);
		}
	}

	private IEnumerator _Play()
	{
		LPCMapping first = hits[0].AsMapping;
		LPCValue comboDelay = first.ContainsKey("combo_delay") ? first["combo_delay"] : null;
		int effectID = first.ContainsKey("effectID") ? first["effectID"].AsInt : 0;
		string effectAni = string.Empty;
		if (effectID > 0)
		{
			IRow[] infos = EffectM.GetEffectInfo(effectID);
			if (infos != null && infos.Length > 0) effectAni = infos[0].Query<string>("damage_ani");
		}
		int model = CombatUtil.GetFighterModel(target);
		GameObject ob = null;
		string lastAni = null;
		float startTime = 0f;

		for (int i = 0; i < hits.Count; ++i)
		{
			if (i > 0 && comboDelay != null && comboDelay.IsArray && comboDelay.AsArray.Count >= i)
			{
				yield return new WaitForMSeconds(comboDelay.AsArray[i - 1].AsFloat * 1000.0f);
			}
			if (state == STATE_END) yield break;

			LPCMapping m = hits[i].AsMapping;
			int damageType = m.ContainsKey("damage_type") ? m["damage_type"].AsInt : 0;
			LPCMapping newValue = m.ContainsKey("new_value") && m["new_value"].IsMapping ? m["new_value"].AsMapping : null;
			int newHp = newValue != null && newValue.ContainsKey("hp") ? newValue["hp"].AsInt : target.QueryAttrib("hp");

			// 跳字
			DrawPoints(target, targetActorType, m, newValue, damageType, BloodController.BloodState.DAMAGE);

			// 受击动作
			if (target.Query<int>("action/die") == 1 || CombatStatusM.IsNoAnimation(target)) continue;
			string ani = effectAni;
			IRow damageRow = DamageAniM.GetAniByHp(DamageAniM.GetAniId(model, ani), newHp, target.QueryAttrib("max_hp"));
			if (damageRow != null) ani = damageRow.Query<string>("damage");

			// 击飞只在最后一击
			if (i == hits.Count - 1 && !string.IsNullOrEmpty(ani) && FlyAwayM.IsFlyAwayAni(ani) && FlyAwayM.CheckPlay(target))
			{
				FlyAwayCtr.StartFly(target, FlyAwayM.GetAniInfo(ani), newHp <= 0);
				lastAni = null;
				continue;
			}

			ob = BattleField.FindFighterGameObject(target.GetRid());
			AnimationPlay ap = ob == null ? null : ob.GetComponent<AnimationPlay>();
			if (ap == null) continue;
			if (string.IsNullOrEmpty(ani) || !ap.Exist(ani))
			{
				IRow modelRow = ModelM.GetModelInfo(model);
				ani = modelRow == null ? null : modelRow.Query<string>("damage");
			}
			if (!string.IsNullOrEmpty(ani) && ap.Exist(ani))
			{
				ap.Play(ani, 0f, 1f);
				lastAni = ani;
				startTime = Time.time;
			}
		}

		// The target stays in its hit pose until the last hit animation ends.
		while (lastAni != null && ob != null && !U3DUtil.IsAniEnd(ob, lastAni, startTime, 1f))
		{
			yield return null;
		}
		End();
	}
}
