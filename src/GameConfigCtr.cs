/*
 * Keeps the object it is attached to alive across scene loads.
 */
using UnityEngine;

public class GameConfigCtr : MonoBehaviour {

	void Awake () {
		GameObject.DontDestroyOnLoad(gameObject);
	}
	
}
