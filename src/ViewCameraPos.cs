/*
 * Each frame, in edit mode too, shifts root by a fraction of camera ca's offset from (512, 384).
 * That fraction is 1 at width 1024 and 0 at the map width Terrain.width·SIZE; map 2048, width
 * 1536, camera x 712 gives 0.5·200 = 100.
 */
using UnityEngine;

[ExecuteInEditMode]
class ViewCameraPos : MonoBehaviour
{
    public Camera ca;
    public float width, height;
    public Transform root;

    void Update()
    {
		Scheduler.Call(() =>{
        if (camera == null)
            return;
		
        float wMapWidth = Terrain.width * Terrain.SIZE;
        float hMapWidth = Terrain.height * Terrain.SIZE;
		
        float fx = (1 - (width - 1024) / (wMapWidth - 1024)) * (ca.transform.localPosition.x - 512);
        float fy = (1 - (height - 768) / (hMapWidth - 768)) * (ca.transform.localPosition.y - 384);
		
        root.localPosition = new Vector3(fx, fy, root.localPosition.z);
		});	
    }
}
