using UnityEngine;


public class InstanceBg : MonoBehaviour {
    Camera mapCamera;
    float xMin = float.MinValue;
    float xMax = float.MaxValue;
    float lastX = float.MinValue;
    void Start () {
        Scheduler.Call(() => {
            Init();
        });
    }

    void Init() {
        if(!Client.TerrainController.readyForWork) {
            return;
        }

        mapCamera = GameObject.Find("MapCamera").camera;

        Vector3 center = Client.TerrainController.center;
        float extent = Client.TerrainController.extentX;
        // Half the camera width at a 4:3 aspect is orthographicSize*4/3; the limits keep the view
        // inside the terrain.
        float newhalfCamWidth = mapCamera.orthographicSize * 4 / 3;
        xMin = center.x - extent + newhalfCamWidth;
        xMax = center.x + extent - newhalfCamWidth;
    }

    // Update is called once per frame
    void Update () {
        Scheduler.Call(() => {
            if (mapCamera == null)
            {
                Init();
                return;
            }
            if (lastX == mapCamera.transform.position.x)
            {
                return;
            }
            lastX = mapCamera.transform.position.x;
            // k is the camera's offset from the midpoint of the limits relative to half their
            // range, and the background moves against it for parallax.
            float k = (lastX - (xMax + xMin) / 2) / ((xMax - xMin) / 2);
           
            float pos_move = this.renderer.bounds.extents.x - mapCamera.orthographicSize * 4 / 3;
            this.transform.localPosition = new Vector3(-k * pos_move, this.transform.localPosition.y, this.transform.localPosition.z);
        });
    }
}
