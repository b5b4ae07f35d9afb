// Stand-in for NGUI: UIDraggablePanel, a clipped UIPanel whose content is moved by dragging and by
// the scroll wheel; the clipping window stays where it is on screen.
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>The axes the content moves on: (0,1,0) scrolls vertically only.</summary>
	public Vector3 scale = new Vector3(0f, 1f, 0f);
	/// <summary>How far one unit of the scroll wheel moves the content, in local units.</summary>
	public int scrollWheelFactor = 0;

	Vector3 mStartPos;
	Vector4 mStartClip;
	bool mStarted;
	bool mPressed;

	void Start() { Remember(); }

	void Remember()
	{
		if (mStarted) return;
		mStarted = true;
		mStartPos = transform.localPosition;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) mStartClip = panel.clipRange;
	}

	/// <summary>A press on the content starts (true) or ends (false) a drag.</summary>
	public void Press(bool pressed)
	{
		Remember();
		mPressed = pressed;
	}

	/// <summary>Moves the content by the current touch's delta while pressed.</summary>
	public void Drag()
	{
		if (!mPressed || UICamera.currentTouch == null) return;
		Vector2 d = UICamera.currentTouch.delta;
		MoveRelative(new Vector3(d.x, d.y, 0f));
	}

	/// <summary>Moves the content by delta times scrollWheelFactor along its axes.</summary>
	public void Scroll(float delta)
	{
		MoveRelative(new Vector3(delta * scrollWheelFactor, delta * scrollWheelFactor, 0f));
	}

	/// <summary>Puts the content back where it started.</summary>
	public void ResetPosition()
	{
		Remember();
		transform.localPosition = mStartPos;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipRange = mStartClip;
	}

	void MoveRelative(Vector3 offset)
	{
		Remember();
		offset = Vector3.Scale(offset, scale);
		transform.localPosition += offset;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector4 cr = panel.clipRange;
			cr.x -= offset.x;
			cr.y -= offset.y;
			panel.clipRange = cr;
		}
	}
}
