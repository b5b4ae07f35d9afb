/*
 * Reads a binary terrain resource and can turn its height grid into a Bitmap. LoadTerrainFile
 * checks a 4-byte tag, reads the map id, width and height as big-endian ints, then reads two
 * row-major grids of 16-bit values, heights first and surface codes second. Unless useReal is set,
 * height 1000 is stored as 0 and surface code 1 as ushort.MaxValue. ToBitmap needs LoadTerrainFile
 * to have run first.
 */
using System;
using UnityEngine;


namespace Client
{
	public class TerrainFile
	{
		public ushort[,] mTerrainLayer;
		public ushort[,] mHeightLayer;
		public int mWidthInGrid;
		public int mHeightInGrid;
		public int mMapId = -1;

		public TerrainFile()
		{
		}

		public void LoadTerrainFile(string filePath, bool useReal)
		{
			// If the resource is missing or is not a TextAsset, asset is null and reading bytes
			// throws.
			TextAsset asset = Resources.Load(filePath) as TextAsset;
			byte[] buf = asset.bytes;
			int offset = 0;

			// GETU32 reads the tag in host order with no byte swap, unlike the three header ints.
			uint dwTag = this.GETU32(buf, ref offset);
			if ((dwTag != 0x494D5345) && (dwTag != 0x4A4D5345))
			{
				throw new Exception(filePath + "不是有效的地形文件");
			}

			this.mMapId = this.GET32(buf, ref offset);
			this.mWidthInGrid = this.GET32(buf, ref offset);
			this.mHeightInGrid = this.GET32(buf, ref offset);

			this.mHeightLayer = new ushort[this.mHeightInGrid, this.mWidthInGrid];
			this.mTerrainLayer = new ushort[this.mHeightInGrid, this.mWidthInGrid];

			ushort wValue = 0;

			// 高度层
			for (int y = 0; y < this.mHeightInGrid; y++)
			{
				for (int x = 0; x < this.mWidthInGrid; x++)
				{
					// A 10x8 grid needs 16 header bytes plus 160 per layer, 336 in all; a shorter
					// buffer makes BitConverter throw.
					wValue = System.BitConverter.ToUInt16(buf, offset); offset += sizeof(ushort);
					if (wValue == 1000 && useReal == false)
					{
						mHeightLayer[y, x] = 0;
					}
					else
					{
						this.mHeightLayer[y, x] = wValue;
					}
				}
			}

			// 地表层
			for (int y = 0; y < this.mHeightInGrid; y++)
			{
				for (int x = 0; x < this.mWidthInGrid; x++)
				{
					wValue = System.BitConverter.ToUInt16(buf, offset); offset += sizeof(ushort);
					if (wValue == 1 && useReal == false)
					{
						this.mTerrainLayer[y, x] = ushort.MaxValue;
					}
					else
					{
						this.mTerrainLayer[y, x] = wValue;
					}
				}
			}
		}

		public Bitmap ToBitmap()
		{
			int height = mHeightLayer.GetLength(0);
			int width = mHeightLayer.GetLength(1);

			Bitmap bitmap = new Bitmap(width, height);
			for (int x = 0; x < width; ++x)
			{
				for (int y = 0; y < height; ++y)
				{
					// The layer is indexed [row, column] and the bitmap [x, y], so the copy swaps
					// indices. Only the height layer is copied.
					bitmap[x, y] = mHeightLayer[y, x];
				}
			}

			return bitmap;
		}

		private uint GETU32(byte[] buf, ref int offset)
		{
			uint data = System.BitConverter.ToUInt32(buf, offset);
			offset += sizeof(uint);

			return data;
		}

		private int GET32(byte[] buf, ref int offset)
		{
			int data = System.BitConverter.ToInt32(buf, offset);
			// Bytes 00 00 01 00 read as 0x00010000 on a little-endian host and become 256 after
			// the swap.
			data = System.Net.IPAddress.NetworkToHostOrder(data);
			offset += sizeof(uint);

			return data;
		}
	}
}
