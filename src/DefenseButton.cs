/*
 * Adds pressMt as a second material while pressed; a click makes the player's fighter defend.
 */
using UnityEngine;

public class DefenseButton : MonoBehaviour {
	public Material pressMt;
	
	void OnPress(bool pressed)
	{
		renderer.materials = pressed?new Material[]{renderer.material,pressMt}:new Material[]{renderer.material};
	}
	
	void OnClick()
	{
		FighterController fc = FighterController.FindController(Logic.ME.user);
		fc.Defense();
	}
}
