using UnityEngine;

/// <summary>
/// The dragged part of an AutoIncreasable list (its scrollableOb): the rows lie one after another
/// along z (bounds, set by the list containers, holds them in world space), and a drag moves this
/// object along z, speed units per pixel, no further than the rows reach beyond the viewLength shown.
/// Rows get the drag through their CDrag (DragHandler, DragStartHandle, DragEndHandler).
/// </summary>
public class ScrollableOb : MonoBehaviour
{
	public Bounds bounds;
	public float viewLength = 4f;
	public float speed = 0.01f;

	Vector3 origin;
	bool hasOrigin = false;

	void Origin()
	{
		if (!hasOrigin)
		{
			origin = transform.position;
			hasOrigin = true;
		}
	}

	/// <summary>
	/// How far the rows reach beyond the view, the whole scroll range.
	/// </summary>
	public float Range
	{
		get { return Mathf.Max(0f, bounds.size.z - viewLength); }
	}

	/// <summary>
	/// 0 with the first row at the top of the view, 1 scrolled to the last.
	/// </summary>
	public float Progress
	{
		get
		{
			Origin();
			return Range <= 0f ? 0f : Mathf.Clamp01((origin.z - transform.position.z) / Range);
		}
		set
		{
			Origin();
			Vector3 p = transform.position;
			p.z = origin.z - Mathf.Clamp01(value) * Range;
			transform.position = p;
		}
	}

	public void DragStartHandle(GameObject sender)
	{
		Origin();
	}

	public void DragHandler(GameObject sender, Vector2 delta)
	{
		Origin();
		Vector3 p = transform.position;
		p.z = Mathf.Clamp(p.z + delta.y * speed, origin.z - Range, origin.z);
		transform.position = p;
	}

	public void DragEndHandler(GameObject sender)
	{
	}
}
