// Stand-in for NGUI: UIScrollBar, a bar with a value from 0 to 1 and the size of its thumb.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public delegate void OnScrollBarChange(UIScrollBar sb);
	public delegate void OnDragFinished();

	[SerializeField] float mScroll = 0f;
	[SerializeField] float mSize = 1f;

	/// <summary>Called when scrollValue or barSize changes.</summary>
	public OnScrollBarChange onChange;
	/// <summary>Called when a press on the bar ends.</summary>
	public OnDragFinished onDragFinished;

	public float scrollValue
	{
		get { return mScroll; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mScroll != val)
			{
				mScroll = val;
				if (onChange != null) onChange(this);
			}
		}
	}

	/// <summary>The visible part of the content, 0 to 1.</summary>
	public float barSize
	{
		get { return mSize; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mSize != val)
			{
				mSize = val;
				if (onChange != null) onChange(this);
			}
		}
	}

	void OnPress(bool pressed)
	{
		if (!pressed && onDragFinished != null) onDragFinished();
	}
}
