/*
 * Three-tier skill choice by index: under 20 is tier 1, 20–29 tier 2 and 30–39 tier 3, with one
 * static selection per tier. Picking a tier clears the tiers above it and ungrays the next tier's
 * item. Each pick passes the three indexes (0 for none) to ShowDesc.
 */
using UnityEngine;
using System.Collections.Generic;

public class GodSetSkillItem : MonoBehaviour 
{
	public int index;
	public GameObject selectedOb;
	public static GodSetSkillItem selecteType1;
	public static GodSetSkillItem selecteType2;
	public static GodSetSkillItem selecteType3;

	void OnClick()
	{
		if (!CanClick())
		{
			return;
		}
		Seleted(true);
	}

	/// <summary>
	/// Blocks tier 3 while `items[2]` is grayed and tier 2 while `items[1]` is grayed.
	/// </summary>
	private bool CanClick()
	{
		List<GameObject> items = GodKingdomSetSkill.singleton.items;
		if (items != null && items.Count > 0)
		{
			if ((GrayCtr.IsGray(items[2]) && index >= 30) || (GrayCtr.IsGray(items[1]) && index >= 20))
			{
				return false;
			}
		}
		return true;
	}

	public void Seleted(bool isSelect)
	{
		if(isSelect)
		{
			// Tiers 2 and 3 are cleared only when a different tier-1 item was chosen, so
			// re-clicking the same one keeps them.
			if(index < 20)
			{
				if(selecteType1 != null && selecteType1 != this)
				{
					selecteType1.Seleted(false);
					if (selecteType2 != null)
					{
						selecteType2.Seleted(false);
						selecteType2 = null;
					}
					if(selecteType3 != null)
					{
						selecteType3.Seleted(false);
						selecteType3 = null;
					}
				}
				GodKingdomSetSkill.singleton.SwitchIcon(index);
				selecteType1 = this;
				GrayCtr.StopGray(GodKingdomSetSkill.singleton.items[1]);
			}
			else if(index < 30)
			{
				// Any existing tier-2 choice, even this one, is deselected and clears tier 3;
				// `selectedOb` is shown again at the end.
				if(selecteType2 != null)
				{
					selecteType2.Seleted(false);
					if(selecteType3 != null)
					{
						selecteType3.Seleted(false);
						selecteType3 = null;
					}
				}
				selecteType2 = this;
				GrayCtr.StopGray(GodKingdomSetSkill.singleton.items[2]);
			}
			else if(index < 40)
			{
				if(selecteType3 != null && selecteType3 != this)
				{
					selecteType3.Seleted(false);
				}
				selecteType3 = this;
			}
			// Example: tier 1 index 12 with nothing else chosen gives ShowDesc(12, 0, 0).
			int id1 = selecteType1 == null ? 0 : selecteType1.index;
			int id2 = selecteType2 == null ? 0 : selecteType2.index;
			int id3 = selecteType3 == null ? 0 : selecteType3.index;
			GodKingdomSetSkill.singleton.ShowDesc(id1, id2, id3);
		}
		selectedOb.SetActive(isSelect);
	}
}
