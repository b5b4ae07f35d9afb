using UnityEngine;

public class MainCityLoader : MonoBehaviour
{
    public string mapName = "980";

    static Scheduler.SafeCallFunc cof;
    // Use this for initialization
    void Awake()
    {
        // The terrain file has to be loaded before Map.Init, which uses it; mapName picks the
        // file, e.g. "980" gives etc/Terrains/map_980.
        Scheduler.Call(() =>
        {
            Terrain.LoadTerrainInfo("etc/Terrains/map_" + mapName);
            Map.Init();
        });
    }

    // Update is called once per frame
    void Update()
    {
        // Map.Update is routed through the scheduler once per frame.
        Scheduler.Call(() =>
        {
            Map.Update();
        });
    }
}
