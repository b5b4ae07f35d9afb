/*
 * Moves this object each frame to the target's x and z plus offsets, clamped so the view stays
 * inside the terrain; y stays. Init works out the limits once Client.TerrainController is ready.
 * Until then xMin stays float.MinValue, and Update keeps retrying.
 */
using UnityEngine;
using System;


class FollowController : MonoBehaviour
{
  public Transform target;

  public float xOffset;
  public float yOffset;

  private float xMin = float.MinValue;
  private float xMax = float.MaxValue;

  private float yMin = float.MinValue;
  private float yMax = float.MaxValue;

  private GameObject mapMask;
  void Update() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
    {
      // float.MinValue marks limits not yet computed; Init can return early while the target or
      // terrain is not ready.
      if ( xMin == float.MinValue )
      {
        Init();
      }

      if ( xMin == float.MinValue )
      {
        return;
      }

      if ( target == null )
      {
        return;
      }

      Vector3 cameraPos = transform.position;
      Vector3 heroPos = target.transform.position;
      Vector3 newCameraPos = new Vector3( LimitInRange( xMin, heroPos.x + xOffset, xMax ),
                                          cameraPos.y,
                                          LimitInRange( yMin, heroPos.z + yOffset, yMax ) );

      if ( mapMask != null )
      {
        // With zero offsets the mask moves by clamped minus target position: zero while following
        // freely, and by how far the camera is held back at an edge.
        mapMask.transform.localPosition = new Vector3( LimitInRange( xMin, heroPos.x + xOffset, xMax ) - heroPos.x + xOffset,
                                       LimitInRange( yMin, heroPos.z + yOffset, yMax ) - heroPos.z + yOffset,
                                       mapMask.transform.localPosition.z );
      }
      // Skips writing the transform when the clamped position is unchanged.
      if ( newCameraPos.Equals( cameraPos ) )
      {
        return;
      }

      transform.position = newCameraPos;
    })); }

  private void Init()
  {
    if ( target == null )
    {
      return;
    }

    if ( !Client.TerrainController.readyForWork )
    {
      return;
    }

    Vector3 center = Client.TerrainController.center;
    float extentX = Client.TerrainController.extentX;
    float extentZ = Client.TerrainController.extentZ;

    // orthographicSize is half the view height, and × 4/3 gives half the width of a 4:3 view.
    // Example: size 3 gives 4 and 3, pulling each limit in by that.
    var displayOffsetX = ( 4f * Camera.main.orthographicSize / 3f );
    var displayOffsetY = ( Camera.main.orthographicSize );

    xMin = center.x - extentX + displayOffsetX;
    xMax = center.x + extentX - displayOffsetX;
    yMin = center.z - extentZ + displayOffsetY;
    yMax = center.z + extentZ - displayOffsetY;
    mapMask = U3DUtil.FindChildDeep( gameObject, "MapMask" );
  }

  private float LimitInRange( float min, float value_, float max )
  {
    return Math.Min( Math.Max( min, value_ ), max );
  }
}
