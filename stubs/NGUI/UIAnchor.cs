// Stand-in for NGUI: UIAnchor, keeps its object at a fixed depth (z) in front of the UI camera.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	/// <summary>The object's local z, kept every frame.</summary>
	public float z = 0f;

	void Update()
	{
		Vector3 p = transform.localPosition;
		if (p.z != z) transform.localPosition = new Vector3(p.x, p.y, z);
	}
}
