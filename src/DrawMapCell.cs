/*
 * When cellDraw is on and a map is loaded, it draws the terrain grid in gray each frame with
 * Debug.DrawLine, and marks each blocked cell with a red diagonal through its world position. It
 * runs in edit mode too, and the lines are redrawn every Update.
 */
using UnityEngine;



[ExecuteInEditMode]
class DrawMapCell : MonoBehaviour
{
    public bool cellDraw = false;

    void Update()
    {
		Scheduler.Call(delegate(){
        if (!cellDraw || Terrain.mapId == -1) return;
        // Cell size in world units, 1/12, used for both the grid spacing and the marker size.
        float cell = 0.083333336f;

        // Draw lines
        for (int i = 0; i < Terrain.width; ++i)
        {
            Debug.DrawLine(new Vector3(i * cell, Terrain.height * cell, 0),
                           new Vector3(i * cell, 0, 0),
                           Color.gray);
        }
        for (int j = 0; j < Terrain.height; ++j)
        {
            Debug.DrawLine(new Vector3(0, j * cell, 0),
                           new Vector3(Terrain.width * cell, j * cell, 0),
              Color.gray);
        }

        //Draw block (red line)
        for (int i = 0; i < Terrain.width; ++i)
        {
            for (int j = 0; j < Terrain.height; ++j)
            {
                LogicPos logicPos = new LogicPos(i, j);
                if (Terrain.IsBlock(logicPos))
                {
                    Vector3 worldPos = Terrain.TerrainToWorldPos(logicPos);
                    // The diagonal spans half a cell each way from the cell's world position,
                    // corner to corner.
                    Debug.DrawLine(
                        new Vector3(worldPos.x + cell / 2, worldPos.y + cell / 2, 0),
                        new Vector3(worldPos.x - cell / 2, worldPos.y - cell / 2, 0),
                        Color.red);
                }
            }
        }
		});
    }
}
