/*
 * Finds a walkable route between two logic cells on the current terrain and returns it as an array
 * of cells. When the target cell is blocked, it first searches square rings of growing distance
 * around it for any free cell, and gives up if none is found within nine rings. The ring distance
 * is then handed to PathFinder along with the map data. The resulting node list is turned into a
 * LogicPos array, and any exception along the way yields null.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AStar
{
    /// <summary>
    /// 寻找路径从from到to
    /// </summary>
    public static LogicPos[] FindPath(LogicPos _from, LogicPos _to)
    {
        try
        {
            // A mapId of -1 means no map is loaded, so there is nothing to search.
            if (Terrain.mapId == -1) return null;

            List<PathFinderNode> nodes;

            // offset stays 0 when the target is free, and otherwise becomes the distance of the
            // first ring that holds a free cell.
            int offset = 0;
            int toX = (int)_to.x;
            int toY = (int)_to.y;
            if (Terrain.IsBlock(_to))
            {
                offset = 1;
                bool found = false;

                for (; offset < 10; offset++)
                {
                    // Checks the top and bottom rows of the ring, corners included; e.g. offset 1
                    // covers x-1..x+1 at y+1 and y-1.
                    for (int i = -offset; i <= offset && !found; i++)
                    {
                        if (!Terrain.IsBlock(new LogicPos(toX + i, toY + offset))
                        || !Terrain.IsBlock(new LogicPos(toX + i, toY - offset))
                            )
                            found = true;
                    }
                    // Checks the left and right columns without their corners, which the row loop
                    // already covered.
                    for (int i = (-offset + 1); i < offset && !found; i++)
                    {
                        if (!Terrain.IsBlock(new LogicPos(toX - offset, toY + i))
                        || !Terrain.IsBlock(new LogicPos(toX + offset, toY + i))
                            )
                            found = true;
                    }
                    if (found)
                        break;
                }
                // No free cell within rings 1 to 9 means no path is attempted.
                if (!found)
                    return null;
            }

            PathFinder PF = new PathFinder(Terrain.Data);
            // The third argument is 0.01 plus the ring distance: 0.01 for a free target, or 2.01
            // when the nearest free cell lay on ring 2.
            nodes = PF.FindPath(_from, _to, 0.01f + offset);
            if (nodes == null)
            {
                UnityEngine.Debug.Log("无法找到路径");
                return null;
            }
            // The array holds one entry fewer than the list, so the list's last node is left out.
            // An empty list makes this size negative and throws, which the catch turns into null.
            LogicPos[] arr = new LogicPos[nodes.Count - 1];
            // Reverses order: with 4 nodes, nodes[0] goes to arr[2], nodes[1] to arr[1], nodes[2]
            // to arr[0].
            for (int i = nodes.Count - 1; i > 0; i--)
            {
                PathFinderNode node = nodes[nodes.Count - i - 1];
                arr[i - 1] = new LogicPos(node.X, node.Y);
            }
            return arr;
        }
        catch{
            return null;
        }
    }
}
