/*
 * Attaches a pointing guide to a clickable UI object and removes it after the object's button is
 * clicked. The static SetNewArrow overloads fill in defaults: unit scale, the "model" layer, and
 * LeftDown or RightDown chosen from a bool. They add one NewbieArrow component per object.
 * AddArrow downloads the guide prefab, moves the object, its button and its panels to the new
 * layer, and hooks the button. HideNewArrow restores the layer saved in Awake and destroys the
 * component, whose OnDestroy then destroys the guide.
 */
using UnityEngine;

public class NewbieArrow : MonoBehaviour
{
	public OnClickHandle onClickHandle;
	/// <summary>
	/// Captured in Awake, which runs during AddComponent and so before AddArrow changes the layer.
	/// </summary>
	int layer;
	GameObject guide;
	
	void Awake()
	{
		layer = gameObject.layer;
	}
	
	void OnDestroy()
	{
		if (guide != null)
			DestroyObject(guide);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, bool left)
	{
		SetNewArrow(go, offset, left, null);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, Vector3 scale, bool left)
	{
		SetNewArrow(go, offset, scale, left, null);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, bool left, OnClickHandle onClick)
	{
		SetNewArrow(go, offset, Vector3.one, left, onClick);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, Vector3 scale, bool left, OnClickHandle onClick)
	{
		SetNewArrow(go, offset, scale, LayerMask.NameToLayer("model"), left, onClick);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, Vector3 scale,int newLayer, bool left, OnClickHandle onClick)
	{
		if (go == null) return;
		// An object that already has a guide only gains the extra click handler; its offset, scale
		// and direction stay as first set.
		if (go.GetComponent<NewbieArrow>() != null)
		{
			go.GetComponent<NewbieArrow>().onClickHandle += onClick;
			return;
		}
		GuideUI.DIRS dir;
		if (left) dir = GuideUI.DIRS.LeftDown;
		else dir = GuideUI.DIRS.RightDown;
		go.AddComponent<NewbieArrow>().AddArrow(offset, scale,newLayer, dir, onClick);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, GuideUI.DIRS dir)
	{
		SetNewArrow(go, offset, dir, null);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, Vector3 scale, GuideUI.DIRS dir)
	{
		SetNewArrow(go, offset, scale, dir, null);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, GuideUI.DIRS dir, OnClickHandle onClick)
	{
		SetNewArrow(go, offset, Vector3.one, dir, onClick);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, Vector3 scale, GuideUI.DIRS dir, OnClickHandle onClick)
	{
		SetNewArrow(go, offset, scale, LayerMask.NameToLayer("model"), dir, onClick);
	}
	
	public static void SetNewArrow(GameObject go, Vector3 offset, Vector3 scale, int newLayer, GuideUI.DIRS dir, OnClickHandle onClick)
	{
		if (go == null) return;
		if (go.GetComponent<NewbieArrow>() != null)
		{
			go.GetComponent<NewbieArrow>().onClickHandle += onClick;
			return;
		}
		go.AddComponent<NewbieArrow>().AddArrow(offset, scale, newLayer, dir, onClick);
	}
	
	public static void HideNewArrow(GameObject go)
	{
		// Unlike SetNewArrow, this requires go to be non-null.
		NewbieArrow newArrow = go.GetComponent<NewbieArrow>();
		if (newArrow != null)
		{
			newArrow.HideArrow();
			// Deactivating and then reactivating runs OnDisable and OnEnable on the object's
			// components after the layer is restored.
			go.SetActive(false);
			go.SetActive(true);
			DestroyObject(newArrow);
		}
	}
	
	private void HideArrow()
	{
		gameObject.layer = layer;
		CButton btn = gameObject.GetComponentInChildren<CButton>();
		if (btn != null)
		{
			btn.gameObject.layer = layer;
		}
		UIPanel[] panels = gameObject.GetComponentsInChildren<UIPanel>();
		foreach (UIPanel panel in panels)
		{
			panel.gameObject.layer = layer;
		}
	}
	
	private void AddArrow(Vector3 offset, Vector3 scale, int newLayer, GuideUI.DIRS dir, OnClickHandle onClick)
	{
		// If the object has no UIPanel, one is added while the object is inactive.
		gameObject.SetActive(false);
		if (gameObject.GetComponent<UIPanel>() == null)
		{
			gameObject.AddComponent<UIPanel>();
		}
		
		onClickHandle = onClick;
		gameObject.SetActive(true);
		ResourceCtr.DownLoad("prefabs/MainMenu/ui_Guide", delegate(UnityEngine.Object prefab)
		{
			// If the component was destroyed before the download finished, the handler still runs,
			// with a null sender.
			if (this == null || gameObject == null)
			{ 
				if (onClickHandle != null) onClickHandle(null);
				return;
			}
			gameObject.layer = newLayer;
			guide = GameObjectLoader.InstantiateLayer(prefab as GameObject, gameObject.transform);
			guide.transform.localPosition = offset;
			guide.transform.localScale = scale;
			guide.GetComponent<GuideUI>().Dir = dir;
			
			CButton btn = gameObject.GetComponentInChildren<CButton>();
			if (btn != null)
			{
				btn.gameObject.layer = newLayer;
				// After the handler runs, the arrow hides itself and destroys this component, so
				// the this == null check makes later clicks do nothing here.
				btn.ClickHandler += delegate(GameObject sender)
				{
					if (this == null) return;
					if (onClickHandle != null)
					{
						onClickHandle(sender);
					}
						
					if (this != null && gameObject != null)
					{
						NewbieArrow.HideNewArrow(gameObject);
					}
				};
			}
			else
			{
				Debug.Log("NewbieArrow:按钮不存在");
				// Without a button, the handler fires at once with a null sender.
				if (onClickHandle != null) onClickHandle(null);
			}
			UIPanel[] panels = gameObject.GetComponentsInChildren<UIPanel>();
			foreach (UIPanel panel in panels)
			{
				panel.gameObject.layer = newLayer;
			}
		}, ResourceCtr.PRIORITY.HIGHT, 300);
	}
	
	public delegate void OnClickHandle(GameObject sender);
}
