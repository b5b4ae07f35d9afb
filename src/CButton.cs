using UnityEngine;

/// <summary>
/// The project's button: NGUI sends OnClick, OnPress and OnHover to the object under the pointer,
/// and the button hands each on to its handlers with itself as the sender. A button greyed by
/// GrayCtr takes no click.
/// </summary>
public class CButton : MonoBehaviour
{
	public delegate void Click(GameObject sender);

	public event Click ClickHandler;

	public delegate void Press(GameObject sender, bool pressed);

	public event Press PressHandler;

	public delegate void Hover(GameObject sender, bool hovered);

	public event Hover HoverHandler;

	void OnClick()
	{
		if (GrayCtr.IsGray(gameObject))
		{
			return;
		}

		if (this.ClickHandler != null)
		{
			this.ClickHandler(this.gameObject);
		}
	}

	void OnPress(bool pressed)
	{
		if (this.PressHandler != null)
		{
			this.PressHandler(this.gameObject, pressed);
		}
	}

	void OnHover(bool hovered)
	{
		if (this.HoverHandler != null)
		{
			this.HoverHandler(this.gameObject, hovered);
		}
	}
}
