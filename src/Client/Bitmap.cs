using System.Collections.Generic;

namespace Client
{
	/// <summary>
	/// The height grid of a terrain file, indexed [x, y]; a cell that is not 0 blocks the way.
	/// </summary>
	public class Bitmap
	{
		private ushort[,] data;

		public Bitmap(int width, int height)
		{
			data = new ushort[width, height];
		}

		public int Width
		{
			get { return data.GetLength(0); }
		}

		public int Height
		{
			get { return data.GetLength(1); }
		}

		public ushort this[int x, int y]
		{
			get { return data[x, y]; }
			set { data[x, y] = value; }
		}

		/// <summary>
		/// The height layer of a terrain file under Resources.
		/// </summary>
		public static Bitmap LoadFromFile(string path)
		{
			TerrainFile file = new TerrainFile();
			file.LoadTerrainFile(path, false);
			return file.ToBitmap();
		}

		/// <summary>
		/// Every cell holding src holds dest afterwards (a gate opened or closed).
		/// </summary>
		public void Replace(ushort src, ushort dest)
		{
			for (int x = 0; x < Width; x++)
			{
				for (int y = 0; y < Height; y++)
				{
					if (data[x, y] == src)
						data[x, y] = dest;
				}
			}
		}

		/// <summary>
		/// The cells to walk from one cell to another, the start left out and the goal last;
		/// empty when there is no way.
		/// </summary>
		public static TPoint[] Find(Bitmap bitmap, TPoint from, TPoint to)
		{
			PathFinder finder = new PathFinder(bitmap.data);
			List<PathFinderNode> nodes = finder.FindPath(new LogicPos(from.x, from.y), new LogicPos(to.x, to.y), 0.01f);
			if (nodes == null)
				return new TPoint[0];
			// The nodes run from the goal back to the start.
			TPoint[] path = new TPoint[nodes.Count - 1];
			for (int i = 0; i < path.Length; i++)
			{
				PathFinderNode node = nodes[nodes.Count - 2 - i];
				path[i] = new TPoint(node.X, node.Y);
			}
			return path;
		}
	}
}
