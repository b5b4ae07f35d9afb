/// <summary>
/// Immediate action that shows the weapon on the target fighter's game object, does nothing if that
/// object cannot be found, and reports itself ended at once.
/// </summary>
public class ShowWeapon : IAction
{
	public ShowWeapon()
	{
	}
	
	public override string GetName()
	{
		return "show_weapon";
	}
	
	public static ShowWeapon New()
	{
		ShowWeapon act = new ShowWeapon();
		return act;
	}
	
	public override void Play()
	{
		UnityEngine.GameObject fighterObj = BattleField.FindFighterGameObject (target.GetRid());
		if (fighterObj != null)
		{
			EquipModelM.ShowWeapon(fighterObj);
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
