using UnityEngine;

/// <summary>
/// One entry of a scrolled list (ChatScrollableContainer, ScrollableUI): index is its place in the
/// list, itemGameObject the row built for it. Appear fills the row (subclasses say with what),
/// Hide/Show take the row out of view and back, Disappear drops it.
/// </summary>
public class ScrollableItem
{
	public int index;
	public GameObject itemGameObject;

	/// <summary>
	/// False while the entry has no row yet.
	/// </summary>
	public virtual bool Appear()
	{
		return itemGameObject != null;
	}

	/// <summary>
	/// The row goes inactive; its child "&lt;instance id&gt;yOb" stays as the mark the containers
	/// measure a hidden row by.
	/// </summary>
	public void Hide()
	{
		if (itemGameObject == null)
		{
			return;
		}
		string mark = itemGameObject.GetInstanceID() + "yOb";
		if (itemGameObject.transform.FindChild(mark) == null)
		{
			GameObject o = new GameObject(mark);
			o.transform.parent = itemGameObject.transform;
			o.transform.localPosition = Vector3.zero;
		}
		itemGameObject.SetActive(false);
	}

	public void Show()
	{
		if (itemGameObject != null)
		{
			itemGameObject.SetActive(true);
		}
	}

	public void Disappear()
	{
		if (itemGameObject != null)
		{
			Object.Destroy(itemGameObject);
			itemGameObject = null;
		}
	}
}
