/*
 * Loads a grid map from a binary resource into static state. LoadTerrainInfo reads a header and
 * two ushort layers, then copies the height layer into a column-major bitmap. IsBlock, Data and
 * the world/cell conversions all read that bitmap afterward. Before a successful load the bitmap
 * has zero size, so IsBlock reports every position as blocked.
 */
using UnityEngine;
using System;
using System.Net;

//地图~~

public static class Terrain
{
    public const int SIZE = 32; //一个格子大小
    public const float WORLD_SIZE = 1/12.0f; //世界坐标中的一个格子大小
    public const float SLICE_SIZE = 256; //切片大小

    static ushort[,] terrainLayer; //表面层
    static ushort[,] highLayer;    //高度层

    public static int mapId = -1;

    public static bool LoadTerrainInfo(string path)
    {
        TextAsset bytesAsset = Resources.Load(path) as TextAsset;
        if (bytesAsset == null)
            return false;

        byte[] buf = bytesAsset.bytes;
        int offset = 0;

        // 检查 tag 是否正确
        uint tag = GETU32(buf, ref offset);                  // 存档 tag

        // Only these two tag values are accepted; the tag is read in machine byte order, while the
        // three ints after it are read as big-endian.
        if (tag != 1229804357 && tag != 1246581573)
            throw new Exception(path + "不是有效的地形文件");

        mapId = GET32(buf, ref offset);                       // 地图ID
        width = GET32(buf, ref offset);                       // 图幅宽带的格子数
        height = GET32(buf, ref offset);                      // 图幅高度的格子数

        // Both layers are stored row by row, height layer first, each cell a ushort in machine
        // byte order; a file shorter than 16 + 4·width·height bytes makes BitConverter throw.
        terrainLayer = new ushort[height, width];
        highLayer = new ushort[height, width];

        ushort terrain = 0;
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                terrain = BitConverter.ToUInt16(buf, offset);
                offset += 2;

                highLayer[y, x] = terrain;
            }
        }
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                terrain = BitConverter.ToUInt16(buf, offset);
                offset += 2;

                terrainLayer[y, x] = terrain;
            }
        }

        // The bitmap is indexed [x, y], the transpose of the [y, x] layers, and only the height
        // layer goes into it, so blocking depends on heights alone.
        bitmap = new Bitmap(width, height);
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                bitmap[x, y] = highLayer[y, x];
            }
        }

        Debug.Log("地图大小为：" + width + "X" + height);
        return true;
    }

    //世界坐标转换为地图坐标
    public static LogicPos WorldToTerrainPos(Vector3 worldPos)
    {
        // leftupPos is the world centre of cell (0,0), with cell y growing downward; the added
        // half unit lets the truncating Round return the containing cell. With scale 1, world x
        // 0.05 gives 0.05·12 = 0.6, cell 0.
        float unit = WORLD_SIZE / Map.scale;
        Vector2 leftupPos = new Vector2(unit / 2, unit / 2 + unit * (bitmap.height - 1));
        float lx = (worldPos.x - leftupPos.x + unit / 2) / unit;
        float ly = (leftupPos.y - worldPos.y + unit / 2) / unit;

        var pos = new LogicPos(lx, ly);
        return pos.Round;
    }

    //地图坐标转换为世界坐标
    public static Vector3 TerrainToWorldPos(LogicPos logicPos)
    {
        float unit = WORLD_SIZE / Map.scale;
        Vector2 leftupPos = new Vector2(unit / 2, unit / 2 + unit * (bitmap.height - 1));
        // Returns the cell centre, so converting back with WorldToTerrainPos lands on the same
        // cell.
        float worldX = logicPos.x * unit + leftupPos.x;
        float worldY = leftupPos.y - logicPos.y * unit;

        return new Vector3(worldX, worldY, 0);
    }

    //判断位置是否可通过
    public static bool IsBlock(LogicPos pos)
    {
        float x = pos.x;
        float y = pos.y;

        // Off-map coordinates count as blocked, and fractional ones are truncated to their cell.
        if (x < 0 || x >= bitmap.width) return true;
        if (y < 0 || y >= bitmap.height) return true;

        return bitmap[(int)x, (int)y] != 0;
    }


	
    static uint GETU32(byte[] buf, ref int offset)
    {
        uint i = BitConverter.ToUInt32(buf, offset);
        offset += 4;
        return i;
    }

    static int GET32(byte[] buff, ref int offset)
    {
        int i = BitConverter.ToInt32(buff, offset);
        i = IPAddress.NetworkToHostOrder(i); //从网络编码转换
        offset += 4;
        return i;
    }

    public static int width; //地图宽度
    public static int height; //地图高度

    public static ushort[,] Data {
        get {
            return bitmap.data;
        }
    }

    private struct Bitmap
    {

        public int width;										//	宽度
        public int height;										//	高度
        public ushort[,] data;
        
        public Bitmap(int width,int height)
        {
            this.width = width;
            this.height = height;

            data = new ushort[width, height];
        }
        
        public ushort this[int x, int y]
        {
			get { return data[x, y]; }
            set { data[x, y] = value; }
        }

        public ushort this[LogicPos pos]
        {
            get { return data[(int)pos.x, (int)pos.y]; }
            set { data[(int)pos.x, (int)pos.y] = value; }
        }
    }

    static Bitmap bitmap;
}
