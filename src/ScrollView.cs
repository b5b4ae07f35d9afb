/// <summary>
/// Both handlers take no arguments, so subscribers read scroll state from the view itself.
/// </summary>
public delegate void ScrollInitEventHandler();
public delegate void ScrollPositionChangedEventHandler();

/// <summary>
/// A vertical list of item objects (LineageUI): items are kept in the order added, laid out one
/// under another by Redraw, and ShowItem moves the list so that the item stands at its top.
/// </summary>
public class ScrollView : UnityEngine.MonoBehaviour
{
	/// <summary>Distance between the tops of two items.</summary>
	public float itemSpace = 100f;

	System.Collections.Generic.List<UnityEngine.GameObject> items = new System.Collections.Generic.List<UnityEngine.GameObject>();

	public void Clear()
	{
		foreach (UnityEngine.GameObject item in items)
			if (item != null)
				Destroy(item);
		items.Clear();
	}

	public int GetCount()
	{
		return items.Count;
	}

	public UnityEngine.GameObject GetItem(int index)
	{
		return items[index];
	}

	public void AddItem(UnityEngine.GameObject item)
	{
		items.Add(item);
	}

	public void Redraw()
	{
		for (int i = 0; i < items.Count; i++)
			items[i].transform.localPosition = new UnityEngine.Vector3(0f, -i * itemSpace, 0f);
	}

	public void ShowItem(int index)
	{
		UnityEngine.Vector3 p = transform.localPosition;
		p.y = index * itemSpace;
		transform.localPosition = p;
	}
}
