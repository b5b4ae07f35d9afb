using UnityEngine;

/// <summary>
/// Holds a colour and alpha of 1 by default for the object it is on.
/// </summary>
public class InstancePcDark : MonoBehaviour {
    public Color color = Color.white;
    public float alpha = 1.0f;

	// Use this for initialization
	void Awake () {
	}
}
