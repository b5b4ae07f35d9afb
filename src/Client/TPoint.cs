using UnityEngine;

namespace Client
{
	/// <summary>
	/// A point of the terrain grid or of the ground plane (x, and z as y), with the arithmetic
	/// TerrainController maps between the two with.
	/// </summary>
	public struct TPoint
	{
		public float x;
		public float y;

		public TPoint(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static TPoint Zero
		{
			get { return new TPoint(0, 0); }
		}

		/// <summary>
		/// The nearest whole cell.
		/// </summary>
		public TPoint Round
		{
			get { return new TPoint(Mathf.Round(x), Mathf.Round(y)); }
		}

		public static TPoint operator +(TPoint a, TPoint b)
		{
			return new TPoint(a.x + b.x, a.y + b.y);
		}

		public static TPoint operator -(TPoint a, TPoint b)
		{
			return new TPoint(a.x - b.x, a.y - b.y);
		}

		/// <summary>
		/// Component-wise, as a scale per axis.
		/// </summary>
		public static TPoint operator *(TPoint a, TPoint b)
		{
			return new TPoint(a.x * b.x, a.y * b.y);
		}

		public static TPoint operator /(TPoint a, TPoint b)
		{
			return new TPoint(a.x / b.x, a.y / b.y);
		}

		public override string ToString()
		{
			return string.Format("({0}, {1})", x, y);
		}
	}
}
