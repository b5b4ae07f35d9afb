// Stand-in for NGUI: UIWidget, the base of labels, sprites and textures (colour, alpha, pivot).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.TopLeft;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; color = c; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	// Nothing is drawn, so there is nothing to redraw.
	public virtual void MarkAsChanged() { }

	/// <summary>Scales the widget to the pixel size of what it shows (see the subclasses).</summary>
	public virtual void MakePixelPerfect()
	{
		Transform t = transform;
		Vector3 pos = t.localPosition;
		t.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
		Vector3 size = PixelSize();
		if (size.x > 0f && size.y > 0f) t.localScale = new Vector3(size.x, size.y, 1f);
	}

	/// <summary>The natural size in pixels of the content, zero when unknown.</summary>
	protected virtual Vector3 PixelSize() { return Vector3.zero; }

	/// <summary>Offset of the pivot in units of the widget's size: (0,0) top-left, (1,-1) bottom-right.</summary>
	internal Vector2 pivotOffset
	{
		get
		{
			int i = (int)mPivot;
			return new Vector2((i % 3) * 0.5f, -(i / 3) * 0.5f);
		}
	}
}
