using System.Collections.Generic;
using UnityEngine;
using Logic;

/// <summary>
/// Sits on each fighter slot beside FighterController. While a target is being chosen
/// (StartSelect), a slot is disabled when the command in hand, set by FighterController.DefaultTarget
/// as type and para, cannot be used on its fighter: a physical attack needs a living enemy, a skill
/// (para = skill id) follows CombatM.CheckApplySkill and a drug (para = item rid) ItemM.CheckApply,
/// both for the fighter whose input is awaited. EndSelect enables every slot again.
/// </summary>
public class DisableSelect : MonoBehaviour
{
	public static string type = string.Empty;
	public static object para = null;

	static List<DisableSelect> all = new List<DisableSelect>();

	public bool IsDisable = false;

	void Awake()
	{
		all.Add(this);
	}

	void OnDestroy()
	{
		all.Remove(this);
	}

	public static void StartSelect()
	{
		foreach (DisableSelect ds in all)
		{
			if (ds == null) continue;
			ds.IsDisable = !ds.CanSelect();
		}
	}

	public static void EndSelect()
	{
		foreach (DisableSelect ds in all)
		{
			if (ds == null) continue;
			ds.IsDisable = false;
		}
	}

	bool CanSelect()
	{
		FighterController fc = GetComponent<FighterController>();
		Logic.Char fighter = fc == null ? null : FighterController.FindFighter(fc);
		if (fighter == null) return false;
		Property source = CombatM.GetInputFor();
		switch (type)
		{
		case "physic":
			return source != null && !CombatM.IsAlly(source, fighter) && !fighter.status.CheckStatus("DIED");
		case "skill":
			return source != null && CombatM.CheckApplySkill((int)para, source, fighter);
		case "drug":
			Property drug = Rid.FindObjectByRid(para as string);
			return drug != null && ItemM.CheckApply(drug.GetClassID(), source, fighter);
		}
		return true;
	}
}
