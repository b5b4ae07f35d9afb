/// <summary>
/// Integer codes for how an effect is shown: none, effect, or model change.
/// </summary>
public class EffectShowType {
	public const int NONE = 0;
	public const int EFFECT = 1;
	public const int CHANGE_MODEL = 2;
}
