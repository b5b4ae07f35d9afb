/*
 * Hands opening and closing of this map to PlanesWar.
 */
using UnityEngine;

public class WorldMapPlanes : WorldMap {

    public override void OpenMap()
    {
        PlanesWar.Show(transform);
    }

    public override void CloseMap()
    {
        PlanesWar.Close();
    }

}
