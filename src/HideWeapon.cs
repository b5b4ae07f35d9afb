/// <summary>
/// A battle action that hides the weapon on the target fighter's model at once in Play, so it never
/// reports playing and always counts as ended.
/// </summary>
public class HideWeapon : IAction
{
	public HideWeapon()
	{
	}
	
	public override string GetName()
	{
		return "hide_weapon";
	}
	
	public static HideWeapon New()
	{
		return new HideWeapon();
	}
	
	public override void Play()
	{
		UnityEngine.GameObject fighterObj = BattleField.FindFighterGameObject (target.GetRid());
		// A fighter with no object on the field is skipped.
		if (fighterObj != null)
		{
			EquipModelM.HideWeapon(fighterObj);
		}
	}
	
	public override void Abort()
	{
	}
	
	public override bool IsPlaying()
	{
		return false;
	}
	
	public override bool IsEnd()
	{
		return true;
	}
}
