using UnityEngine;

public class SkillButton : MonoBehaviour {
	public static int skillID;

	static SkillButton()
	{
		// The cast button of the skill panel hands on the slot chosen there and ends the selection,
		// which lets the fighter's cast send it.
		CombateSkillUI.OnCastEvent += delegate(GameObject sender)
		{
			skillID = CombatSkillSlot.selectedSlot.skillID;
			FighterController.StartSelectFighter();
		};
	}
	
	void OnEnable()
	{
		Scheduler.Call(delegate {
			// Greys the button when the fighter now awaiting input has no active skills.
			if (!HasSkills()){
				GrayCtr.StartGray(gameObject);
			}
			else{
				GrayCtr.StopGray(gameObject);
			}
		});
	}
	
	void OnClick()
	{
		if (!HasSkills())
			return;
		FighterController fc = FighterController.FindController(Logic.ME.user);
		if (fc!=null)
			fc.Cast();
	}
	
	bool HasSkills()
	{
		// No fighter awaiting input counts as no skills.
		if (Logic.CombatM.GetInputFor()==null)
			return false;
		var list = Logic.SkillM.GetActivateSkills(Logic.CombatM.GetInputFor());
		return list.Count>0;
	}
}
