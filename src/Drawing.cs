/*
 * Draws a GUI line as a single 1×1 texture that is stretched and rotated with the GUI matrix. The
 * overloads fill in GUI.contentColor and a width of 1, then funnel into the four-argument Vector2
 * version.
 */
using UnityEngine;

public class Drawing
{
	public static Texture2D lineTex;

	public static void DrawLine(Rect rect)
	{
		DrawLine(rect, GUI.contentColor, 1f);
	}

	public static void DrawLine(Rect rect, Color color)
	{
		DrawLine(rect, color, 1f);
	}

	public static void DrawLine(Rect rect, float width)
	{
		DrawLine(rect, GUI.contentColor, width);
	}

	/// <summary>
	/// Treats the rect as a segment from its top-left corner to its bottom-right corner.
	/// </summary>
	public static void DrawLine(Rect rect, Color color, float width)
	{
		DrawLine(new Vector2(rect.x, rect.y), new Vector2(rect.x + rect.width, rect.y + rect.height), color, width);
	}

	public static void DrawLine(Vector2 pointA, Vector2 pointB)
	{
		DrawLine(pointA, pointB, GUI.contentColor, 1f);
	}

	public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color)
	{
		DrawLine(pointA, pointB, color, 1f);
	}

	public static void DrawLine(Vector2 pointA, Vector2 pointB, float width)
	{
		DrawLine(pointA, pointB, GUI.contentColor, width);
	}

	public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width)
	{
		Matrix4x4 matrix = GUI.matrix;
		if (!(bool)lineTex)
		{
			lineTex = new Texture2D(1, 1);
		}
		Color savedColor = GUI.color;
		GUI.color = color;
		// Vector3.Angle is unsigned (0–180). It is negated when B is above A, because GUI y grows
		// downward; for example A(0,0) and B(10,-10) give 45, then -45.
		float angle = Vector3.Angle(pointB - pointA, Vector2.right);
		if (pointA.y > pointB.y)
		{
			angle = 0f - angle;
		}
		// Stretches the unit rect to the segment's length and the given width, then rotates it
		// about A. The original matrix and colour are restored afterwards so later GUI calls are
		// unaffected.
		GUIUtility.ScaleAroundPivot(new Vector2((pointB - pointA).magnitude, width), new Vector2(pointA.x, pointA.y + 0.5f));
		GUIUtility.RotateAroundPivot(angle, pointA);
		GUI.DrawTexture(new Rect(pointA.x, pointA.y, 1f, 1f), lineTex);
		GUI.matrix = matrix;
		GUI.color = savedColor;
	}
}
