using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The information panel at the side of many screens: a scrolling description (scrollText), a
/// row of the player's attributes with their icons (money, gem, ...) and a column of buttons, each
/// a texture that calls back with its index. Buttons are counted from 0 in the order they were
/// added; removing one moves the later ones up.
/// </summary>
public class ScrollInfoPanel : MonoBehaviour
{
	public delegate void ButtonClickCallBack(int index);

	public UIScrollTextList scrollText;
	public Transform buttonRoot;
	public Transform attribRoot;
	public Vector3 buttonSpacing = new Vector3(0f, -100f, 0f);
	public Vector3 attribSpacing = new Vector3(160f, 0f, 0f);

	List<GameObject> buttons = new List<GameObject>();
	List<ButtonClickCallBack> callbacks = new List<ButtonClickCallBack>();
	List<KeyValuePair<string, UILabel>> attribs = new List<KeyValuePair<string, UILabel>>();
	List<GameObject> attribObs = new List<GameObject>();

	void Update()
	{
		// The attribute row follows the player's values.
		if (attribs.Count == 0 || Logic.ME.user == null)
		{
			return;
		}
		foreach (KeyValuePair<string, UILabel> pair in attribs)
		{
			if (pair.Value != null)
			{
				pair.Value.text = Logic.ME.user.QueryAttrib(pair.Key).ToString();
			}
		}
	}

	public void UpdateText(string text)
	{
		scrollText.UpdateText(text);
	}

	public void UpdateText(List<string> texts)
	{
		scrollText.UpdateText(texts);
	}

	/// <summary>Adds lines after the text already shown.</summary>
	public void AddString(string text)
	{
		scrollText.AddText(text);
	}

	public void AddString(List<string> texts)
	{
		foreach (string s in texts)
		{
			scrollText.AddText(s);
		}
	}

	/// <summary>Clears the description text.</summary>
	public void Clear()
	{
		scrollText.Clear();
	}

	/// <summary>Adds the player's attribute (e.g. "gem") with its icon to the attribute row.</summary>
	public void AddAttribInfo(string attrib, Texture icon)
	{
		Transform root = attribRoot != null ? attribRoot : transform;
		GameObject ob = NewChild(root, attrib, attribSpacing * attribObs.Count);
		GameObject iconOb = NewChild(ob.transform, "Icon", Vector3.zero);
		iconOb.AddComponent<UITexture>().mainTexture = icon;
		GameObject numOb = NewChild(ob.transform, "Num", new Vector3(40f, 0f, 0f));
		UILabel numLabel = numOb.AddComponent<UILabel>();
		numLabel.text = Logic.ME.user != null ? Logic.ME.user.QueryAttrib(attrib).ToString() : "0";
		attribs.Add(new KeyValuePair<string, UILabel>(attrib, numLabel));
		attribObs.Add(ob);
	}

	public void ClearAttrib()
	{
		foreach (GameObject ob in attribObs)
		{
			if (ob != null)
			{
				DestroyImmediate(ob);
			}
		}
		attribObs.Clear();
		attribs.Clear();
	}

	/// <summary>
	/// Adds a button showing the texture at the end of the column; a click on it calls back with
	/// the button's index at the time of the click.
	/// </summary>
	public GameObject AddButton(Texture tex, ButtonClickCallBack callBack)
	{
		Transform root = buttonRoot != null ? buttonRoot : transform;
		GameObject btn = NewChild(root, "Button", Vector3.zero);
		UITexture image = NewChild(btn.transform, "icon", Vector3.zero).AddComponent<UITexture>();
		image.mainTexture = tex;
		BoxCollider box = btn.AddComponent<BoxCollider>();
		if (tex != null)
		{
			box.size = new Vector3(tex.width, tex.height, 0f);
		}
		NewChild(btn.transform, "Label", Vector3.zero).AddComponent<UILabel>();
		GameObject cost = NewChild(btn.transform, "cost", new Vector3(0f, -30f, 0f));
		NewChild(cost.transform, "Icon", new Vector3(-30f, 0f, 0f)).AddComponent<UITexture>();
		NewChild(cost.transform, "Num", Vector3.zero).AddComponent<UILabel>();
		cost.SetActive(false);
		NewChild(btn.transform, "Free", new Vector3(0f, -30f, 0f)).SetActive(false);

		btn.AddComponent<CButton>().ClickHandler += delegate(GameObject sender)
		{
			int index = buttons.IndexOf(sender);
			if (index >= 0 && callbacks[index] != null)
			{
				callbacks[index](index);
			}
		};

		buttons.Add(btn);
		callbacks.Add(callBack);
		Reposition();
		return btn;
	}

	public bool isExsitButton(int index)
	{
		return index >= 0 && index < buttons.Count && buttons[index] != null;
	}

	public GameObject GetButton(int index)
	{
		return isExsitButton(index) ? buttons[index] : null;
	}

	/// <summary>Removes every button.</summary>
	public void ClearButton()
	{
		for (int i = buttons.Count - 1; i >= 0; --i)
		{
			ClearButton(i);
		}
	}

	/// <summary>Removes the button at index; the later ones move up.</summary>
	public void ClearButton(int index)
	{
		if (index < 0 || index >= buttons.Count)
		{
			return;
		}
		GameObject btn = buttons[index];
		buttons.RemoveAt(index);
		callbacks.RemoveAt(index);
		if (btn != null)
		{
			GrayCtr.StopGray(btn);
			DestroyImmediate(btn);
		}
		Reposition();
	}

	public void DestroyButton(int index)
	{
		ClearButton(index);
	}

	public void ShowButton(int index, bool show)
	{
		if (isExsitButton(index))
		{
			buttons[index].SetActive(show);
		}
	}

	/// <summary>
	/// Lets the button take clicks or not; a disabled button looks grey unless gray is false.
	/// </summary>
	public void EnableButton(int index, bool enable, bool gray = true)
	{
		if (!isExsitButton(index))
		{
			return;
		}
		GameObject btn = buttons[index];
		btn.GetComponent<BoxCollider>().enabled = enable;
		if (enable || !gray)
		{
			GrayCtr.StopGray(btn);
		}
		else
		{
			GrayCtr.StartGray(btn);
		}
	}

	public string GetButtonTextureName(int index)
	{
		if (!isExsitButton(index))
		{
			return null;
		}
		Texture tex = Part<UITexture>(index, "icon").mainTexture;
		return tex != null ? tex.name : null;
	}

	public void SetButtonString(int index, string text)
	{
		if (isExsitButton(index))
		{
			Part<UILabel>(index, "Label").text = text;
		}
	}

	/// <summary>Shows the price of the button's action under it: the amount and the icon.</summary>
	public void SetButtonCost(int index, int cost, Texture icon)
	{
		if (!isExsitButton(index))
		{
			return;
		}
		Transform costOb = buttons[index].transform.Find("cost");
		costOb.Find("Num").GetComponent<UILabel>().text = cost.ToString();
		costOb.Find("Icon").GetComponent<UITexture>().mainTexture = icon;
		costOb.gameObject.SetActive(true);
		buttons[index].transform.Find("Free").gameObject.SetActive(false);
	}

	/// <summary>Shows the button's action as free instead of its price.</summary>
	public void SetButtonShowFree(int index)
	{
		if (!isExsitButton(index))
		{
			return;
		}
		buttons[index].transform.Find("cost").gameObject.SetActive(false);
		buttons[index].transform.Find("Free").gameObject.SetActive(true);
	}

	public void ClearButtonCost(int index)
	{
		if (!isExsitButton(index))
		{
			return;
		}
		buttons[index].transform.Find("cost").gameObject.SetActive(false);
		buttons[index].transform.Find("Free").gameObject.SetActive(false);
	}

	T Part<T>(int index, string path) where T : Component
	{
		return buttons[index].transform.Find(path).GetComponent<T>();
	}

	void Reposition()
	{
		for (int i = 0; i < buttons.Count; ++i)
		{
			if (buttons[i] != null)
			{
				buttons[i].name = "Button" + i;
				buttons[i].transform.localPosition = buttonSpacing * i;
			}
		}
	}

	GameObject NewChild(Transform parent, string name, Vector3 pos)
	{
		GameObject ob = new GameObject(name);
		ob.layer = gameObject.layer;
		ob.transform.parent = parent;
		ob.transform.localPosition = pos;
		ob.transform.localRotation = Quaternion.identity;
		ob.transform.localScale = Vector3.one;
		return ob;
	}
}
