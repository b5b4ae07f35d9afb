/*
 * Groups a skill's seven effect stages. Each EffectStageInfo is created once with its own name,
 * and can be reached by name or through an ordered array.
 */
using UnityEngine;

public class SkillEffectInfo {
	private EffectStageInfo _prepare = new EffectStageInfo("prepare");
	private EffectStageInfo _before_attack = new EffectStageInfo("before_attack");
	private EffectStageInfo _attack = new EffectStageInfo("attack");
	private EffectStageInfo _hit_and_after_attack = new EffectStageInfo("hit_and_after_attack");
	private EffectStageInfo _attack_back = new EffectStageInfo("attack_back");
	private EffectStageInfo _after_back = new EffectStageInfo("after_back");
	private EffectStageInfo _normal = new EffectStageInfo("normal");
	
	/// <summary>
	/// The case strings equal the names given to the constructors, so the returned stage's
	/// StageName matches the argument. Unknown names give null.
	/// </summary>
	public EffectStageInfo GetEffectStageInfoByName(string stage_name) {
		switch(stage_name){
		case "prepare":
			return _prepare;
		case "before_attack":
			return _before_attack;
		case "attack":
			return _attack;
		case "hit_and_after_attack":
			return _hit_and_after_attack;
		case "attack_back":
			return _attack_back;
		case "after_back":
			return _after_back;
		case "normal":
			return _normal;
		default:
			return null;
		}
	}

	/// <summary>
	/// A new array is built on each read, in order from prepare to normal. It holds the same stage
	/// objects, so editing its elements changes this instance.
	/// </summary>
	public EffectStageInfo[] Stages {
		get{
			return new EffectStageInfo[]{_prepare, _before_attack, _attack, _hit_and_after_attack, _attack_back, _after_back, _normal};
		}
	}
}
