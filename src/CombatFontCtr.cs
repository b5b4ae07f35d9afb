using UnityEngine;

/// <summary>
/// Combat words (abort, immune, invalid) popped over a fighter: the word's prefab,
/// prefabs/combat/ui/combat_&lt;type&gt;, is loaded and hung on the fighter's model, where it plays
/// itself out.
/// </summary>
public static class CombatFontCtr
{
	/// <summary>
	/// Nothing is shown for a fighter without a model on the battlefield.
	/// </summary>
	public static void Show(string type, string rid)
	{
		GameObject hung = BattleField.FindFighterGameObject(rid);
		if (hung == null)
		{
			return;
		}
		ResourceCtr.DownLoad("prefabs/combat/ui/combat_" + type, hung, ResourceCtr.PRIORITY.HIGHT);
	}
}
