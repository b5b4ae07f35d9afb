/*
 * Scales the object to cover the screen from a minWidth × minHeight base, only when the resolution
 * changes, and sets UIRoot.manualHeight to the screen height.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FullScreenScaleTexture : MonoBehaviour {
  public int minWidth = 960;
  public int minHeight = 640;

  float scale = 0;
  int width = 0, height = 0;
  void Update() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
    {
      if ( Screen.height == height && Screen.width == width )
        return;
      height = Screen.height;
      width = Screen.width;
      float scale = 1.0f;
      // Example: 1920×1080 against 960×640 gives scale max(1, 2, 1.6875) = 2 and a size of
      // 1920×1280.
      scale = Mathf.Max( scale, (float) width / (float) minWidth );
      scale = Mathf.Max( scale, (float) height / (float) minHeight );

      UIRoot uiRoot = NGUITools.FindInParents<UIRoot>( gameObject );
      if ( uiRoot != null )
      {
        uiRoot.manualHeight = height;
      }

      // This local scale shadows the field; the transform is written only when the factor changes.
      if ( this.scale == scale )
        return;
      this.scale = scale;
      transform.localScale = new Vector3( minWidth * scale, minHeight * scale, 0 );
    })); }
}
