/*
 * Like the full-screen version but half as wide. Example: 1920×1080 gives 1137/2 + 8 = 576 wide
 * and 646 high.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HalfScreenTexture : MonoBehaviour {
  void Update() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
    {
      if ( Screen.height == 0 || Screen.width == 0 )
        return;
      int w = Mathf.Max( 960, 640 * Screen.width / Screen.height );
      int h = Mathf.Max( 640, 960 * Screen.height / Screen.width );

      transform.localScale = new Vector3( w / 2 + 8, h + 6, 0 );
    })); }
}
