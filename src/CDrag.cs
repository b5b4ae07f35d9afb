using UnityEngine;

/// <summary>
/// Hands NGUI's drag of the object on: DragStartHandler when the press starts, DragHandler with
/// each move, DragEndHandler when the press ends.
/// </summary>
public class CDrag : MonoBehaviour
{
	public delegate void DragStart(GameObject sender);

	public event DragStart DragStartHandler;

	public delegate void Drag(GameObject sender, Vector2 delta);

	public event Drag DragHandler;

	public delegate void DragEnd(GameObject sender);

	public event DragEnd DragEndHandler;

	void OnPress(bool pressed)
	{
		if (pressed)
		{
			if (DragStartHandler != null)
			{
				DragStartHandler(gameObject);
			}
		}
		else
		{
			if (DragEndHandler != null)
			{
				DragEndHandler(gameObject);
			}
		}
	}

	void OnDrag(Vector2 delta)
	{
		if (DragHandler != null)
		{
			DragHandler(gameObject, delta);
		}
	}
}
