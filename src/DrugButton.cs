/*
 * Combat item button, greyed and inert unless the user's carry page 1 holds an item whose apply
 * value has the 2 bit set. When such an item exists it shows a press highlight, and a click makes
 * the player's fighter apply.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrugButton : MonoBehaviour {
	public Material pressMt;
	public Texture disableTexture;
	Texture normalTexture;
	
	void Awake()
	{
		normalTexture = renderer.material.mainTexture;
	}
	
	void OnEnable()
	{
		Scheduler.Call(delegate {
			// Re-checked on each enable, so the look follows the current baggage.
			renderer.material.mainTexture = !HasDrug()?disableTexture:normalTexture;
		});
	}
	
	void OnPress(bool pressed)
	{
		if (!HasDrug())
			return;
		renderer.materials = pressed?new Material[]{renderer.material,pressMt}:new Material[]{renderer.material};
	}
	
	void OnClick()
	{
		if (!HasDrug())
			return;
		FighterController fc = FighterController.FindController(Logic.ME.user);
		fc.Apply();
	}
	
	public static string rid;
	bool HasDrug()
	{
		Dictionary<string,Logic.Property> pc = Logic.ME.user.baggage.GetPageCarry(1);
		foreach(string key in pc.Keys)
		{
			Logic.Property p = pc[key];
			// An apply value of 3 or 6 qualifies; 4 does not.
			if ((p.Query<int>("apply")&2)==0) continue;
			return true;
		}
		return false;
	}
}
