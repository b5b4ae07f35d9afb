// Stand-in for NGUI: UIPanel, the owner of a group of widgets: their common alpha and clipping window.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] float mAlpha = 1f;
	/// <summary>The clipping window: centre x, centre y, width, height (local units).</summary>
	[SerializeField] Vector4 mClipRange = Vector4.zero;

	public float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public Vector4 clipRange
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}
}
