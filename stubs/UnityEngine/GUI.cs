// Stand-in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin,
// GUIUtility). Nothing is drawn: the GUI text buttons, labels, text fields and titled windows that
// OnGUI draws in a frame are kept (Host.GuiDrawn, by the object whose OnGUI drew them); a button
// pressed with Host.PressGui answers true, and a field given a text with Host.PressGui gives it, in
// the next OnGUI; otherwise buttons (GUILayout's always) answer false and fields give back the text
// they were handed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public sealed class GUIStyle
	{
		public GUIStyle()
		{
		}

		/// <summary>
		/// Only the alignment is copied, whereas Unity's copy constructor copies every setting of
		/// the style.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			if (other != null)
				alignment = other.alignment;
		}

		public TextAnchor alignment { get; set; }
	}

	public sealed class GUISkin : ScriptableObject
	{
		public GUIStyle textField { get; set; } = new GUIStyle();
	}

	public sealed class GUILayoutOption
	{
		internal GUILayoutOption()
		{
		}
	}

	// A control OnGUI drew: its kind (Button, Label, TextField, Window with a title), the object
	// whose OnGUI drew it, its name (a text field's is "field" and its number among that object's fields, from 1;
	// the others' is their text) and its text.
	public sealed class GuiControl
	{
		public string kind;
		public GameObject owner;
		public string name;
		public string text;
	}

	public class GUI
	{
		public delegate void WindowFunction(int id);

		static List<GuiControl> drawing = new List<GuiControl>();
		internal static List<GuiControl> drawn = new List<GuiControl>();
		internal static GuiControl press;

		internal static void EndFrame()
		{
			drawn = drawing;
			drawing = new List<GuiControl>();
			press = null;
		}

		static GuiControl Draw(string kind, string text)
		{
			GuiControl c = new GuiControl { kind = kind, owner = Host.RunningObject, text = text ?? string.Empty, name = text ?? string.Empty };
			if (kind == "TextField")
				c.name = "field" + (drawing.FindAll(d => d.owner == c.owner && d.kind == kind).Count + 1);
			drawing.Add(c);
			return c;
		}

		// True once for the control that was pressed (or filled) before this frame.
		static bool Pressed(GuiControl c)
		{
			// A press is answered whatever GUI.enabled holds, whereas Unity's disabled controls
			// take no input.
			if (press == null || press.owner != c.owner || press.kind != c.kind || press.name != c.name)
				return false;
			if (c.kind == "TextField")
				c.text = press.text;
			press = null;
			return true;
		}

		static string Field(string text)
		{
			GuiControl c = Draw("TextField", text);
			Pressed(c);
			return c.text;
		}

		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		/// <summary>
		/// No control here ever sets this, even when a press or a given text changes one, whereas
		/// Unity sets it when input changes a control.
		/// </summary>
		public static bool changed { get; set; }
		public static bool enabled { get; set; } = true;
		public static int depth { get; set; }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static GUISkin skin { get; set; } = new GUISkin();

		public static void Label(Rect position, string text) { Draw("Label", text); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", text); }
		public static void Label(Rect position, Texture image) { }
		public static void Box(Rect position, string text) { }
		public static void Box(Rect position, string text, GUIStyle style) { }
		public static void Box(Rect position, Texture image) { }
		public static bool Button(Rect position, string text) { return Pressed(Draw("Button", text)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(Draw("Button", text)); }
		public static bool Button(Rect position, Texture image) { return false; }
		public static void DrawTexture(Rect position, Texture image) { }
		/// <summary>
		/// Dragging does nothing here, so Window always returns the rectangle it was given, whereas
		/// in Unity a dragged window comes back moved.
		/// </summary>
		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }
		public static string TextField(Rect position, string text) { return Field(text); }
		public static string TextField(Rect position, string text, int maxLength) { return Field(text); }
		public static string TextField(Rect position, string text, GUIStyle style) { return Field(text); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return Field(text); }
		/// <summary>
		/// Text areas, toggles and selection grids always give back what they were handed, and
		/// Host.PressGui cannot reach them, unlike Unity, where input changes their value.
		/// </summary>
		public static string TextArea(Rect position, string text) { return text; }
		public static string TextArea(Rect position, string text, GUIStyle style) { return text; }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return value; }
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) { return selected; }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { if (!string.IsNullOrEmpty(text)) Draw("Window", text); func(id); return clientRect; }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return Window(id, clientRect, func, text); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public class GUILayout
	{
		static GUILayoutOption Option() { return new GUILayoutOption(); }

		/// <summary>
		/// These options carry no size, unlike Unity's, which hold the width or height asked for.
		/// </summary>
		public static GUILayoutOption Width(float width) { return Option(); }
		public static GUILayoutOption Height(float height) { return Option(); }
		public static GUILayoutOption ExpandHeight(bool expand) { return Option(); }

		public static void BeginArea(Rect screenRect) { }
		public static void BeginArea(Rect screenRect, string text) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static void Box(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return false; }
		public static string TextField(string text, params GUILayoutOption[] options) { return text; }
		public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
		public static void Space(float pixels) { }
	}

	public class GUIUtility
	{

		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Matrix4x4 m = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one);
			GUI.matrix = m * GUI.matrix;
		}

		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Matrix4x4 m = Matrix4x4.TRS(pivotPoint, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one);
			GUI.matrix = m * GUI.matrix;
		}
	}
}
