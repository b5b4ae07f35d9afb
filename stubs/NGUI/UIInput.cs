// Stand-in for NGUI: UIInput, a text field shown by a child UILabel. It takes the characters of the
// OnInput messages that UICamera sends while it is selected; a line break submits it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate void OnSubmit(string inputString);
	public delegate void OnChanged(string inputString);

	/// <summary>The label that shows the text; the first child label when not set.</summary>
	public UILabel label;
	/// <summary>Most characters the field takes; 0 means no limit.</summary>
	public int maxChars = 0;
	/// <summary>The label's colour while the field is selected.</summary>
	public Color activeColor = Color.white;
	/// <summary>Called with the text when a line break is typed.</summary>
	public OnSubmit onSubmit;
	/// <summary>Called with the text after typing changed it.</summary>
	public OnChanged onChanged;

	string mText = "";
	string mDefaultText;
	Color mDefaultColor;
	bool mInitialized;

	/// <summary>The typed text. While it is empty and the field not selected, the label shows the label's first text.</summary>
	public string text
	{
		get
		{
			Init();
			return mText;
		}
		set
		{
			Init();
			mText = value ?? "";
			UpdateLabel();
		}
	}

	public bool selected
	{
		get { return UICamera.selectedObject == gameObject; }
		set
		{
			if (!value && UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
			else if (value) UICamera.selectedObject = gameObject;
		}
	}

	/// <summary>Finds the label on first use and keeps its text and colour as the defaults.</summary>
	void Init()
	{
		if (mInitialized) return;
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label == null) return;
		mInitialized = true;
		mDefaultText = label.text;
		mDefaultColor = label.color;
	}

	void UpdateLabel()
	{
		if (!mInitialized) return;
		bool sel = selected;
		label.text = (mText.Length == 0 && !sel) ? mDefaultText : mText;
		label.color = sel ? activeColor : mDefaultColor;
	}

	void OnSelect(bool isSelected)
	{
		Init();
		UpdateLabel();
	}

	void OnInput(string input)
	{
		if (!selected || !enabled) return;
		Init();
		string before = mText;
		foreach (char c in input)
		{
			if (c == '\b')
			{
				if (mText.Length > 0) mText = mText.Substring(0, mText.Length - 1);
			}
			else if (c == '\r' || c == '\n')
			{
				Changed(before);
				before = mText;
				Submit();
			}
			else if (c >= ' ' && (maxChars <= 0 || mText.Length < maxChars))
			{
				mText += c;
			}
		}
		Changed(before);
	}

	void Changed(string before)
	{
		if (mText == before) return;
		UpdateLabel();
		if (onChanged != null) onChanged(mText);
	}

	/// <summary>Calls onSubmit and sends OnSubmit(text) to the field's object.</summary>
	void Submit()
	{
		if (onSubmit != null) onSubmit(mText);
		if (this != null) gameObject.SendMessage("OnSubmit", mText, SendMessageOptions.DontRequireReceiver);
	}
}
