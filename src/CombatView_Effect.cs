/*
 * Holds an effect ID and combo count; the last instance to wake becomes instance.
 */
using UnityEngine;
using Logic;

public class CombatView_Effect : MonoBehaviour
{
	public static CombatView_Effect instance;
	public int effectID;
	public int combo = 1;
	
	void Awake() {
		instance = this;
	}
}
