using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scrolled list of entries kept in order (the list form of ChatScrollableContainer): subclasses
/// fill scrollableItems in Open and make the entry type in CreateScrollableItem. When the
/// AutoIncreasable asks (InitScroll), a row of item_prefab is built under parent for each entry
/// (init_count is not read), each z_offset further along z than the one before; rows scrolled out
/// of view are hidden and shown again through the entries.
/// </summary>
public class ScrollableUI
{
	public List<ScrollableItem> scrollableItems = new List<ScrollableItem>();

	private Dictionary<Transform, ScrollableItem> rows = new Dictionary<Transform, ScrollableItem>();
	private GameObject itemPrefab;
	private AutoIncreasable aiOb;
	private float zOffset;
	private Transform parent;

	public ScrollableUI(GameObject item_prefab, AutoIncreasable ai_ob, float z_offset, int init_count, Transform parent)
	{
		itemPrefab = item_prefab;
		aiOb = ai_ob;
		zOffset = z_offset;
		this.parent = parent;

		aiOb.InitScrollHandler += new AutoIncreasable.InitScroll(InitScroll);
		aiOb.ShowItemHandler += new AutoIncreasable.ShowItem(ShowItem);
		aiOb.HideItemHandler += new AutoIncreasable.HideItem(HideItem);
	}

	/// <summary>
	/// Returns how many entries were made.
	/// </summary>
	public virtual int Open()
	{
		return 0;
	}

	public virtual ScrollableItem CreateScrollableItem(int index)
	{
		return new ScrollableItem { index = index };
	}

	public void Close()
	{
		aiOb.InitScrollHandler -= new AutoIncreasable.InitScroll(InitScroll);
		aiOb.ShowItemHandler -= new AutoIncreasable.ShowItem(ShowItem);
		aiOb.HideItemHandler -= new AutoIncreasable.HideItem(HideItem);
		ClearRows();
		scrollableItems.Clear();
	}

	void ClearRows()
	{
		foreach (KeyValuePair<Transform, ScrollableItem> kv in rows)
		{
			if (kv.Value != null)
			{
				kv.Value.Disappear();
			}
			else if (kv.Key != null)
			{
				GameObject.Destroy(kv.Key.gameObject);
			}
		}
		rows.Clear();
	}

	void InitScroll()
	{
		ClearRows();
		if (scrollableItems.Count == 0)
		{
			return;
		}
		int count = scrollableItems.Count;
		Vector3 pos = Vector3.zero;
		for (int i = 0; i < count; ++i)
		{
			ScrollableItem item = scrollableItems[i];
			GameObject rowObj = GameObjectLoader.Instantiate(itemPrefab, parent);
			if (i == 0)
			{
				pos = rowObj.transform.position;
			}
			else
			{
				pos.z += zOffset;
				rowObj.transform.position = pos;
			}
			rowObj.name = item.index.ToString();
			rows[rowObj.transform] = item;
			item.itemGameObject = rowObj;
			item.Appear();
		}
		aiOb.scrollableOb.bounds = GetBounds();
	}

	void ShowItem(Transform t, bool isTop)
	{
		ScrollableItem item;
		if (t != null && rows.TryGetValue(t, out item))
		{
			item.Show();
		}
	}

	void HideItem(Transform t, bool isTop)
	{
		ScrollableItem item;
		if (t != null && rows.TryGetValue(t, out item))
		{
			item.Hide();
		}
	}

	Bounds GetBounds()
	{
		Bounds bounds = new Bounds();
		foreach (Transform child in parent)
		{
			if (child.collider == null)
			{
				continue;
			}
			if (bounds.extents == Vector3.zero)
			{
				bounds = child.collider.bounds;
			}
			else
			{
				bounds.Encapsulate(child.collider.bounds);
			}
		}
		return bounds;
	}
}
