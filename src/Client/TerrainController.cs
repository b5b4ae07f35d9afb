/*
 * Maps world XZ positions to cells of a terrain Bitmap loaded from etc/Terrains, and back, and
 * finds paths across that bitmap. InitTerrainController loads the bitmap and sets the shared
 * static origin O and per-cell scale S. Every other method reads those statics or _bitmap, so it
 * must run first; readyForWork turns true once it has.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Client
{
	public class TerrainController
	{
		private const float terrainUnitToPixels = 32f;

		public TerrainController() { }

		public static bool readyForWork = false;
		private static TPoint S = TPoint.Zero;
		private static TPoint O = TPoint.Zero;

		private static Bitmap _bitmap;

		public static float extentX;
		public static float extentZ;
		public static Vector3 center;

		public static void InitTerrainController(string terrainFilePath)
		{
			terrainFilePath = "etc/Terrains/" + terrainFilePath;
			_bitmap = Bitmap.LoadFromFile(terrainFilePath);

			// A 768-pixel width with orthographic size 5 gives 768*32/768*5 = 160.
			extentX = _bitmap.Width * terrainUnitToPixels / 768f * Camera.main.orthographicSize; // map width
			extentZ = _bitmap.Height * terrainUnitToPixels / 768f * Camera.main.orthographicSize; // map height
			center = new Vector3(-extentX, 0, -extentZ); // map center

			TPoint delta = new TPoint(extentX / (float)_bitmap.Width, extentZ / (float)_bitmap.Height);
			// With extent 160 and delta 160/768≈0.208, X runs from -0.208 to -319.79, so
			// S.x≈-0.416 and world X is mirrored, while Z runs from -319.79 to -0.208, so
			// S.y≈+0.416.
			TPoint terrainMin = new TPoint(center.x + extentX - delta.x, center.z - extentZ + delta.y);
			TPoint terrainMax = new TPoint(center.x - extentX + delta.x, center.z + extentZ - delta.y);

			O.x = terrainMin.x;
			S.x = (terrainMax.x - terrainMin.x) / (float)_bitmap.Width;

			O.y = terrainMin.y;
			S.y = (terrainMax.y - terrainMin.y) / (float)_bitmap.Height;

			readyForWork = true;
		}

		public static TPoint WorldToTerrainPoint(Vector3 worldPoint)
		{
			TPoint p = new TPoint(worldPoint.x, worldPoint.z);
			// Inverts TerrainToWorldPoint's linear map, then applies Round.
			return ((p - O) / S).Round;
		}

		public static Vector3 TerrainToWorldPoint(TPoint terrainPoint, float depth)
		{
			TPoint p = terrainPoint * S + O;
			return new Vector3(p.x, depth, p.y);
		}

		public static List<TPoint> FindPath(Vector3 fromPos, Vector3 toPos)
		{
			List<TPoint> findPath = new List<TPoint>();
			TPoint fromPoint = WorldToTerrainPoint(fromPos);
			TPoint toPoint = WorldToTerrainPoint(toPos);

			TPoint[] path = Bitmap.Find(_bitmap, fromPoint, toPoint);
			if (path.Length == 0)
				return findPath;

			foreach (TPoint point in path)
			{
				findPath.Add(point);
			}
			return findPath;
		}

		public static void ReplaceTerrainInfo(int srcValue, int destValue)
		{
			// In an unchecked context the casts keep only the low 16 bits of each value.
			_bitmap.Replace((ushort)srcValue, (ushort)destValue);
		}

		public static Bitmap GetBitMap()
		{
			return _bitmap;
		}
	}
}
