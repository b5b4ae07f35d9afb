// Stand-in for NGUI: UIButtonMessage, which a prefab puts on a button to call a method by name: a
// click sends functionName, with the button as its argument, to target (the button when none).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && !string.IsNullOrEmpty(functionName))
			(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
