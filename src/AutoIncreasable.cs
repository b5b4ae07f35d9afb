using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolled list whose rows a container builds (ChatScrollableContainer, ScrollableUI): resetScrollable
/// asks for the rows (InitScrollHandler) and goes back to the top; each frame a row that leaves the view
/// of scrollableOb, above (top) or below, is handed to HideItemHandler and one that comes back to
/// ShowItemHandler. slider, when set, follows the scroll position.
/// </summary>
public class AutoIncreasable : MonoBehaviour
{
	public delegate void HideItem(Transform t, bool isTop);
	public delegate void ShowItem(Transform t, bool isTop);
	public delegate void InitScroll();

	public HideItem HideItemHandler;
	public ShowItem ShowItemHandler;
	public InitScroll InitScrollHandler;

	public ScrollableOb scrollableOb;
	public CSlider slider;

	Dictionary<Transform, bool> hidden = new Dictionary<Transform, bool>();

	public void resetScrollable()
	{
		hidden.Clear();
		scrollableOb.Progress = 0f;
		if (InitScrollHandler != null)
		{
			InitScrollHandler();
		}
		UpdateSlider();
	}

	public void UpdateSlider()
	{
		if (slider != null)
		{
			slider.sliderValue = scrollableOb.Progress;
		}
	}

	public void SetScrollDown()
	{
		scrollableOb.Progress = 1f;
		UpdateSlider();
	}

	void Update()
	{
		Scheduler.Call(delegate()
		{
			if (scrollableOb == null)
			{
				return;
			}
			// Rows are measured from the first one, along z relative to the dragged object, so the
			// view is the stretch of viewLength that begins where the scroll has got to.
			float first = float.MaxValue;
			foreach (Transform row in transform)
			{
				first = Mathf.Min(first, row.position.z - scrollableOb.transform.position.z);
			}
			float top = first + scrollableOb.Progress * scrollableOb.Range;
			float bottom = top + scrollableOb.viewLength;
			foreach (Transform row in transform)
			{
				float z = row.position.z - scrollableOb.transform.position.z;
				bool isTop = z < top;
				bool outside = isTop || z > bottom;
				bool wasHidden = hidden.ContainsKey(row) && hidden[row];
				if (outside && !wasHidden)
				{
					hidden[row] = true;
					if (HideItemHandler != null) HideItemHandler(row, isTop);
				}
				else if (!outside && wasHidden)
				{
					hidden[row] = false;
					if (ShowItemHandler != null) ShowItemHandler(row, isTop);
				}
			}
			UpdateSlider();
		});
	}
}
