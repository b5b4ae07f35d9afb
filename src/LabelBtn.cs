/*
 * Relays NGUI press, click and select messages to C# events and then to virtual hooks for
 * subclasses, in that order, each with this GameObject as sender. pressMat shows while pressed if
 * canPress is set and while selected if canSelected is set. A click switches it on only when both
 * flags are off, and in that case nothing here switches it off again.
 */
using UnityEngine;

public class LabelBtn : MonoBehaviour
{
	public UnityEngine.GameObject pressMat;
	public UILabel label;

	public bool canPress = false;
	public bool canSelected = false;

	public delegate void Click(GameObject sender);

	public event Click ClickHandler;

	public delegate void Press(GameObject sender, bool pressed);

	public event Press PressHandler;

	public delegate void Select(GameObject sender, bool selected);

	public event Select SelectHandler;

	void OnPress(bool pressed)
	{
		if (pressMat != null && canPress)
		{
			pressMat.SetActive (pressed);
		}
		
		if (this.PressHandler != null)
		{
			this.PressHandler(this.gameObject, pressed);
		}
		
		this.OnPressEventHandler(pressed);
	}
	
	void OnClick()
	{
		if (pressMat != null && !canSelected && !canPress)
		{
			pressMat.SetActive (true);	
		}
		
		if (this.ClickHandler != null)
		{
			this.ClickHandler(this.gameObject);
		}
		
		this.OnClickEventHandler();
	}

	void OnSelect(bool selected)
	{
		if (pressMat != null && canSelected)
		{
			pressMat.SetActive (selected);
		}
		
		if (this.SelectHandler != null)
		{
			this.SelectHandler(this.gameObject, selected);
		}
		
		this.OnSelectEventHandler(selected);
	}

	protected virtual void OnPressEventHandler(bool pressed)
	{
		
	}
	
	protected virtual void OnClickEventHandler()
	{
		
	}

	protected virtual void OnSelectEventHandler(bool selected)
	{

	}

}
