// Stand-in for NGUI: UICamera, the event system of the UI. It sends OnPress, OnSelect, OnClick,
// OnDrag, OnDrop and OnInput to the object under the pointer with SendMessage, with currentTouch and
// lastHit set while the message runs. There is no screen here: the host points at an object with
// Click, Drag or Type (see README.md, "NGUI stand-in").
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	/// <summary>The state of the pointer during one press.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public Vector2 totalDelta;
		/// <summary>The object under the pointer.</summary>
		public GameObject current;
		/// <summary>The object the press began on.</summary>
		public GameObject pressed;
		public GameObject dragged;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	/// <summary>A press that moved further than this (in pixels) is no click when the notification is BasedOnDelta.</summary>
	const float clickDragThreshold = 10f;

	static List<UICamera> mList = new List<UICamera>();
	static GameObject mSel;

	/// <summary>The pointer of the event being sent, null between events.</summary>
	public static MouseOrTouch currentTouch;
	/// <summary>Where the last event hit its object.</summary>
	public static RaycastHit lastHit;
	public static Vector2 lastTouchPosition = Vector2.zero;
	public static Camera currentCamera;

	/// <summary>The object that has the focus (gets OnInput); setting it sends OnSelect(false) to the old one and OnSelect(true) to the new one.</summary>
	public static GameObject selectedObject
	{
		get { return mSel; }
		set
		{
			if (mSel == value) return;
			GameObject old = mSel;
			mSel = null;
			if (old != null) Notify(old, "OnSelect", false);
			mSel = value;
			if (value != null) Notify(value, "OnSelect", true);
		}
	}

	void OnEnable() { if (!mList.Contains(this)) mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	/// <summary>Sends a message to the object if it is active in the scene.</summary>
	static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
		{
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>Clicks the object: OnPress(true), OnSelect(true), OnPress(false), OnClick; an object whose collider is off is not hit.</summary>
	public static void Click(GameObject go)
	{
		Collider c = go != null ? go.GetComponent<Collider>() : null;
		if (c != null && !c.enabled) return;
		Press(go);
		Release(go, go);
	}

	/// <summary>
	/// Presses the object, drags it by delta (OnDrag) and lets go over dropOn (OnDrop(go) to dropOn
	/// when it is another object, OnClick only when it is the same and the touch allows it).
	/// </summary>
	public static void Drag(GameObject go, Vector2 delta, GameObject dropOn)
	{
		Press(go);
		currentTouch.delta = delta;
		currentTouch.totalDelta += delta;
		currentTouch.pos += delta;
		currentTouch.dragged = go;
		Notify(go, "OnDrag", delta);
		Release(go, dropOn);
	}

	/// <summary>
	/// Clicks the object's UIInput to select it, clears it, types the text into it (OnInput) and
	/// submits it with a line break.
	/// </summary>
	public static void Type(GameObject go, string text)
	{
		UIInput input = go.GetComponent<UIInput>();
		if (input == null) throw new System.ArgumentException("no UIInput on " + go.name);
		Click(go);
		input.text = "";
		Notify(go, "OnInput", text);
		Notify(go, "OnInput", "\n");
	}

	static void Press(GameObject go)
	{
		Host.Press();
		Touch(go);
		currentTouch.pressed = go;
		Notify(go, "OnPress", true);
		selectedObject = go;
	}

	static void Release(GameObject go, GameObject over)
	{
		if (over != null && over != go) Hit(over);
		currentTouch.current = over;
		Notify(go, "OnPress", false);
		if (over == go)
		{
			ClickNotification n = currentTouch.clickNotification;
			if (n == ClickNotification.Always ||
				(n == ClickNotification.BasedOnDelta && currentTouch.totalDelta.magnitude < clickDragThreshold))
			{
				Notify(go, "OnClick", null);
			}
		}
		else if (over != null && currentTouch.dragged == go)
		{
			Notify(over, "OnDrop", go);
		}
		currentTouch = null;
	}

	/// <summary>Points at the object: a new touch on it, lastHit on its collider at its position.</summary>
	static void Touch(GameObject go)
	{
		currentCamera = null;
		foreach (UICamera c in mList)
		{
			if (c != null && c.GetComponent<Camera>() != null) { currentCamera = c.GetComponent<Camera>(); break; }
		}
		if (currentCamera == null) currentCamera = Camera.main;
		currentTouch = new MouseOrTouch();
		currentTouch.current = go;
		Hit(go);
		currentTouch.pos = lastTouchPosition;
	}

	static void Hit(GameObject go)
	{
		Vector3 world = go.transform.position;
		RaycastHit hit = new RaycastHit();
		hit.point = world;
		hit.collider = go.GetComponent<Collider>();
		lastHit = hit;
		if (currentCamera != null)
		{
			Vector3 screen = currentCamera.WorldToScreenPoint(world);
			lastTouchPosition = new Vector2(screen.x, screen.y);
		}
	}
}
