using System;
using System.Collections.Generic;

/// <summary>
/// A cell of a found path.
/// </summary>
public class PathFinderNode
{
    public int X;
    public int Y;
    public float G;
    public float F;
    public PathFinderNode Parent;

    public PathFinderNode(int x, int y)
    {
        X = x;
        Y = y;
    }
}

/// <summary>
/// A* over a grid indexed [x, y] in which a cell that is not 0 blocks; steps go to the eight
/// neighbours, a diagonal one only past two free sides.
/// </summary>
public class PathFinder
{
    private static readonly int[] dx = { 1, -1, 0, 0, 1, 1, -1, -1 };
    private static readonly int[] dy = { 0, 0, 1, -1, 1, -1, 1, -1 };
    private const float DIAGONAL = 1.41421356f;

    private ushort[,] grid;

    public PathFinder(ushort[,] grid)
    {
        this.grid = grid;
    }

    private bool Free(int x, int y)
    {
        return x >= 0 && y >= 0 && x < grid.GetLength(0) && y < grid.GetLength(1) && grid[x, y] == 0;
    }

    /// <summary>
    /// The path from the goal (or the first cell within tolerance of it) back to the start, both
    /// included; null when none is found.
    /// </summary>
    public List<PathFinderNode> FindPath(LogicPos from, LogicPos to, float tolerance)
    {
        int sx = (int)from.x, sy = (int)from.y;
        int tx = (int)to.x, ty = (int)to.y;
        int w = grid.GetLength(0), h = grid.GetLength(1);
        if (sx < 0 || sy < 0 || sx >= w || sy >= h)
            return null;

        PathFinderNode[,] nodes = new PathFinderNode[w, h];
        bool[,] closed = new bool[w, h];
        List<PathFinderNode> open = new List<PathFinderNode>();
        PathFinderNode start = new PathFinderNode(sx, sy);
        start.F = Distance(sx, sy, tx, ty);
        nodes[sx, sy] = start;
        open.Add(start);

        while (open.Count > 0)
        {
            int best = 0;
            for (int i = 1; i < open.Count; i++)
            {
                if (open[i].F < open[best].F)
                    best = i;
            }
            PathFinderNode cur = open[best];
            open.RemoveAt(best);
            if (closed[cur.X, cur.Y])
                continue;
            closed[cur.X, cur.Y] = true;

            if (Distance(cur.X, cur.Y, tx, ty) <= tolerance)
            {
                List<PathFinderNode> path = new List<PathFinderNode>();
                for (PathFinderNode n = cur; n != null; n = n.Parent)
                    path.Add(n);
                return path;
            }

            for (int d = 0; d < 8; d++)
            {
                int nx = cur.X + dx[d], ny = cur.Y + dy[d];
                if (!Free(nx, ny) || closed[nx, ny])
                    continue;
                if (d >= 4 && (!Free(cur.X + dx[d], cur.Y) || !Free(cur.X, cur.Y + dy[d])))
                    continue;
                float g = cur.G + (d >= 4 ? DIAGONAL : 1f);
                PathFinderNode next = nodes[nx, ny];
                if (next != null && next.G <= g)
                    continue;
                next = new PathFinderNode(nx, ny);
                next.G = g;
                next.F = g + Distance(nx, ny, tx, ty);
                next.Parent = cur;
                nodes[nx, ny] = next;
                open.Add(next);
            }
        }
        return null;
    }

    private static float Distance(int x1, int y1, int x2, int y2)
    {
        int ax = Math.Abs(x1 - x2), ay = Math.Abs(y1 - y2);
        return Math.Max(ax, ay) + (DIAGONAL - 1f) * Math.Min(ax, ay);
    }
}
