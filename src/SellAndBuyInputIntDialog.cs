/*
 * Quantity input dialog for buying or selling. Start caches child objects by name, builds a
 * centered text field style and positions an IMGUI field over the inputIntField object. It then
 * reads the defaults from the current menu through Show. On each GUI pass, OnGUI reads the typed
 * number, clamps it to maxNumber and refreshes the total price. The confirm and cancel buttons
 * call the optional handlers and hide the menu.
 */
using UnityEngine;



using Logic.LPC;

using Logic;




public class SellAndBuyInputIntDialog : MonoBehaviour{
	
	public delegate void Confirm(int num);
	public delegate void Cancel();
	
	public Confirm ConfirmHandler;
	public Cancel CancelHandler;
	
	GameObject totalPriceText;
	GameObject confirmButton;
	GameObject cancelButton;
	GameObject inputIntField;
	
	StyledText contentTextOb;
	StyledText totalPriceOb;
	StyledText confirmButtonTextOb;
	StyledText cancelButtonTextOb;
	
	/// <summary>
	/// Null while the field is empty; confirm then reports 0.
	/// </summary>
	int? number = null;

	public Material clickedMat;
	public GUISkin intFieldSkin;
	GUIStyle intFieldStyle;
	Rect textFieldRect;
	/// <summary>
	/// Last screen size, used to notice resolution changes and recompute the field rect.
	/// </summary>
	float screenHeight;
	float screenWidth;

	int maxNumber;
	int price;

	void Start() {
		Scheduler.Call(() => {
		totalPriceText = transform.FindChild("totalPriceText").gameObject;
		confirmButton = transform.FindChild("confirmButton").gameObject;
		cancelButton = transform.FindChild("cancelButton").gameObject;
		inputIntField = transform.FindChild("inputIntField").gameObject;
		contentTextOb = transform.FindChild("contentText").gameObject.GetComponent<StyledText>();
		totalPriceOb = transform.FindChild("totalPrice").gameObject.GetComponent<StyledText>();
		confirmButtonTextOb = confirmButton.transform.FindChild("text").gameObject.GetComponent<StyledText>();
		cancelButtonTextOb = cancelButton.transform.FindChild("text").gameObject.GetComponent<StyledText>();

		screenWidth = Screen.width;
		screenHeight = Screen.height;
		intFieldStyle = new GUIStyle(intFieldSkin.textField);
		intFieldStyle.alignment = TextAnchor.MiddleCenter;
		textFieldRect = GetTextFieldRect(inputIntField);

		CButton _confirmButton = confirmButton.GetComponent<CButton>();
		_confirmButton.ClickHandler += ConfirmClickHandler;
		_confirmButton.PressHandler += PressHandler;
		
		CButton _cancelButton = cancelButton.GetComponent<CButton>();
		_cancelButton.ClickHandler += CancelClickHandler;
		_cancelButton.PressHandler += PressHandler;
		

		Show();
	});
	}
	
	void OnGUI() {
		// The rect is projected from world bounds, so it must be recomputed whenever the
		// resolution changes.
		if (Screen.height != screenHeight || Screen.width != screenWidth) {
			textFieldRect = GetTextFieldRect(inputIntField);
			screenWidth = Screen.width;
			screenHeight = Screen.height;
		}
		
		number = InputText.GetInputNumber(textFieldRect, number, 10, intFieldStyle);
		
		if (!number.HasValue) {
			if (price >= 0)
				totalPriceOb.refreshText("#1" + (0 * price).ToString() + "G");
			return;
		}
		
		// Typed values above maxNumber are pulled back, so 150 with a max of 99 becomes 99.
		if (number > maxNumber)
			number = maxNumber;
		if (price > 0) {
			// The total is number times price: 3 at a price of 50 shows 150.
			totalPriceOb.refreshText("#1" + (number.Value * price).ToString() + "G");
		}
	}

	public void Show() {
		number = MenuM.CurrMenu.AsMapping["number"].AsInt;
		maxNumber = MenuM.CurrMenu.AsMapping["maxNumber"].AsInt;
		string content = MenuM.CurrMenu.AsMapping["content"].AsString;
		price = MenuM.CurrMenu.AsMapping["price"].AsInt;
		contentTextOb.refreshText(content);
		// A negative price removes both price objects and returns before ShowItems; the price
		// checks in OnGUI keep it from writing to the removed label.
		if(price < 0 )
		{
			Destroy(totalPriceText);
			Destroy(totalPriceOb.gameObject);
		    return;
		}
		totalPriceOb.refreshText("#1" + (number.Value * price).ToString() + "G");
		ShowItems();
	}

	void ShowItems() {
		confirmButtonTextOb.refreshText("#8" + confirmButtonTextOb.getText());
		cancelButtonTextOb.refreshText("#8" + cancelButtonTextOb.getText());
	}

	void PressHandler(GameObject button, bool pressed) {
		// Pressing appends clickedMat as a second material; releasing keeps only the first.
		button.renderer.materials = pressed ?
			new Material[2]{ button.renderer.material, clickedMat } :
				new Material[1]{ button.renderer.materials[0] };
	}

	void ConfirmClickHandler(GameObject button) {
		int amount = 0;
		if (number.HasValue)
			amount = number.Value;
		if (ConfirmHandler != null)
			ConfirmHandler(amount);
		MenuFactory.HideMenu();
	}
	void CancelClickHandler(GameObject button) {
		if (CancelHandler != null)
			CancelHandler();
		MenuFactory.HideMenu();
	}

	/// <summary>
	/// Takes two opposite corners of the renderer bounds at the camera's height, projects them to
	/// screen space and flips y, because GUI rects start at the top-left while screen points start
	/// at the bottom-left.
	/// </summary>
	Rect GetTextFieldRect(GameObject fieldBg) {
		Vector3 center = fieldBg.renderer.bounds.center;
		Vector3 extents = fieldBg.renderer.bounds.extents;
		Vector3 startPos = new Vector3(center.x + extents.x, Camera.main.transform.position.y, center.z - extents.z);
		Vector3 endPos = new Vector3(center.x - extents.x, Camera.main.transform.position.y, center.z + extents.z);

		Vector3 startScreenPoint = Camera.main.WorldToScreenPoint(startPos);
		Vector3 endScreenPoint = Camera.main.WorldToScreenPoint(endPos);
		return new Rect(startScreenPoint.x, Screen.height - startScreenPoint.y, Mathf.Abs(endScreenPoint.x - startScreenPoint.x), Mathf.Abs(endScreenPoint.y - startScreenPoint.y));
	}
}
