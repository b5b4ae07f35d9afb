/// <summary>
/// Mutable settings for one effect: each private field has a get/set property, the strings default
/// to empty and both flags to false. EffectStageInfo.IsNoEffectDecideEnd reads IsDecideEnd across a
/// stage's effects.
/// </summary>
public class EffectInfo {
	private string name = string.Empty;
	private string hungPoint = string.Empty;
	private string hungStyle = string.Empty;
	private bool needRotato = false;
	private string animationName = string.Empty;
	private bool isDecideEnd = false;

	public string Name {
		get { return name;	}
		set { name = value;	}
	}
	
	public string HungPoint {
		get { return hungPoint;	}
		set { hungPoint = value;	}
	}
	
	public string HungStyle {
		get { return hungStyle;	}
		set { hungStyle = value;	}
	}
	
	public bool NeedRotato {
		get { return needRotato;	}
		set { needRotato = value;	}
	}
	
	public string AnimationName {
		get { return animationName;	}
		set { animationName = value;	}
	}

	public bool IsDecideEnd {
		get { return isDecideEnd;	}
		set { isDecideEnd = value;	}
	}
}
