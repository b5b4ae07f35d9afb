/*
 * Combat flee button, usable only when combat allows fleeing and the current input is for a User.
 * Otherwise it shows disableTexture, skips the press highlight and ignores clicks.
 */
using UnityEngine;

public class FleeButton : MonoBehaviour {
	public Material pressMt;
	public Texture disableTexture;
	Texture normalTexture;
	
	void OnEnable()
	{
		Scheduler.Call(delegate {
			renderer.material.mainTexture = !IsFleeEnable()?disableTexture:normalTexture;
		});
	}
	
	void Awake()
	{
		// The texture at Awake is kept as the usable look that OnEnable restores.
		normalTexture = renderer.material.mainTexture;
	}
	
	void OnPress(bool pressed)
	{
		if (Logic.CombatM.IsFleeEnable() && Logic.CombatM.GetInputFor() is Logic.User)
			renderer.materials = pressed?new Material[]{renderer.material,pressMt}:new Material[]{renderer.material};
	}
	
	void OnClick()
	{
		if (!Logic.CombatM.IsFleeEnable() || !(Logic.CombatM.GetInputFor() is Logic.User))
			return;
		FighterController fc = FighterController.FindController(Logic.ME.user);
		fc.Flee();
	}
	
	bool IsFleeEnable()
	{
		if (!Logic.CombatM.IsFleeEnable() || !(Logic.CombatM.GetInputFor() is Logic.User))
			return false;
		return true;
	}
}
