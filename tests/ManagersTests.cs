using System;
using System.IO;
using System.Net;
using Client;
using UnityEngine;
using Xunit;

public class ManagersTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "managerstests-" + Guid.NewGuid().ToString("N"));

	public ManagersTests()
	{
		Host.Reset();
		Host.ResourcesPath = dir;
		Directory.CreateDirectory(Path.Combine(dir, "etc", "Terrains"));
	}

	public void Dispose()
	{
		Host.Reset();
		Directory.Delete(dir, true);
	}

	// A terrain file as TerrainFile reads it: tag, then map id, width and height big-endian, then
	// the height layer and the surface layer row by row, 2 bytes a cell.
	void WriteTerrain(string name, ushort[,] heights)
	{
		int h = heights.GetLength(0), w = heights.GetLength(1);
		using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(dir, "etc", "Terrains", name + ".bytes"))))
		{
			bw.Write(0x494D5345u);
			bw.Write(IPAddress.HostToNetworkOrder(9));
			bw.Write(IPAddress.HostToNetworkOrder(w));
			bw.Write(IPAddress.HostToNetworkOrder(h));
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					bw.Write(heights[y, x]);
			for (int i = 0; i < w * h; i++)
				bw.Write((ushort)0);
		}
	}

	// The path finder walks round what blocks (a non-zero height; 1000 counts as free), finds
	// nothing behind a closed wall, and finds the way once the gate value is replaced.
	[Fact]
	public void TerrainPathGoesRoundBlocksAndThroughAnOpenedGate()
	{
		WriteTerrain("t1", new ushort[,] {
			{ 0, 0, 5, 0, 0 },
			{ 0, 0, 5, 0, 0 },
			{ 0, 1000, 7, 0, 0 },
		});
		Bitmap map = Bitmap.LoadFromFile("etc/Terrains/t1");
		Assert.Equal(5, map.Width);
		Assert.Equal(3, map.Height);

		Assert.Empty(Bitmap.Find(map, new TPoint(0, 0), new TPoint(4, 0)));

		map.Replace(7, 0);
		TPoint[] path = Bitmap.Find(map, new TPoint(0, 0), new TPoint(4, 0));
		Assert.NotEmpty(path);
		Assert.Equal(new TPoint(4, 0), path[path.Length - 1]);
		TPoint prev = new TPoint(0, 0);
		foreach (TPoint p in path)
		{
			Assert.True(Math.Abs(p.x - prev.x) <= 1 && Math.Abs(p.y - prev.y) <= 1);
			Assert.Equal(0, map[(int)p.x, (int)p.y]);
			prev = p;
		}
		Assert.Contains(new TPoint(2, 2), path);
	}
}
