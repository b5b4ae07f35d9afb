/*
 * Scales to cover the screen from a 960×640 base. Example: 1920×1080 gives w 1137 and h 640 in
 * integer division, so a scale of 1141×643.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FullScreenTexture : MonoBehaviour {
  void Update() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
    {
      if ( Screen.height == 0 || Screen.width == 0 )
        return;
      int w = Mathf.Max( 960, 640 * Screen.width / Screen.height );
      int h = Mathf.Max( 640, 960 * Screen.height / Screen.width );

      transform.localScale = new Vector3( w + 4, h + 3, 0 );
    })); }
}
