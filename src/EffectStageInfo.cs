/*
 * Holds one named stage of a skill's effects. It keeps a fixed stage name, a settable animation
 * name, a mutable list of EffectInfo and a play count that defaults to 1. SkillEffectInfo creates
 * one of these per stage.
 */
using System.Collections.Generic;

public class EffectStageInfo {
	private string _stage_name = string.Empty;
	private string animation_name = string.Empty;
	private List<EffectInfo> _effectsInfo = new List<EffectInfo>();
	private int _playCount = 1;

	public EffectStageInfo(string stage_name){		
		_stage_name = stage_name;
	}

	public string StageName {
		get{ return _stage_name;}
	}

	public string AnimationName{
		get {	return animation_name;	}
		set {	animation_name = value; }
	}

	public List<EffectInfo> EffectsInfo {
		get { return _effectsInfo;  }
	}

	public int PlayCount {
		get { return _playCount; }
		set { _playCount = value; }
	}

	/// <summary>
	/// True when no non-null effect has IsDecideEnd set. An empty list, or one holding only nulls,
	/// also gives true.
	/// </summary>
	public bool IsNoEffectDecideEnd() {
		foreach (EffectInfo effect in _effectsInfo) {
			if(effect == null) {
				continue;
			}
			
			if(effect.IsDecideEnd) {
				return false;
			}
		}
		
		return true;		
	}
}
