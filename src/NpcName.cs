/*
 * Shows an NPC name on a label, prefixed with a fixed NGUI colour tag.
 */
using UnityEngine;


public class NpcName : MonoBehaviour {
	public UILabel nameLable;
	
	public void SetName(string name) {
        nameLable.text = "[1414b4]" + name;
	}
}
