/*
 * A click makes the player's fighter attack physically, if it has a controller.
 */
using UnityEngine;

public class PhysicsButton : MonoBehaviour {
	void OnClick()
	{
		FighterController fc = FighterController.FindController(Logic.ME.user);
		if (fc!=null)
			fc.PhysicsAttack();
	}
}
