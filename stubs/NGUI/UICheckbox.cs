// Stand-in for NGUI: UICheckbox, a box that a click checks and unchecks.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	[SerializeField] bool mChecked = false;

	public bool isChecked
	{
		get { return mChecked; }
		set { mChecked = value; }
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}
}
