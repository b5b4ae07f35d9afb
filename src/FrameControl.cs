/*
 * Caps the target frame rate at 30, keeps this object across scene loads, and writes the measured
 * frame rate into the static frame about once a second.
 */
using UnityEngine;
using System.Collections;

public class FrameControl : MonoBehaviour
{
  public static int frame = 0; // 用一个静态变量来设置，方式混乱

  private int frameCount = 0;
  private int startTime;

  void Awake()
  {
    Application.targetFrameRate = 30;
    DontDestroyOnLoad( gameObject );
    frameCount = Time.frameCount;
    startTime = Logic.GameUtil.Tick;


    if ( frame == 0 )
      frame = 0;

    StartCoroutine( CalcFrame() );
  }

  IEnumerator CalcFrame()
  {
    while ( true )
    {
      yield return new WaitForSeconds( 1f );

      // Waits until Tick has moved by at least 1 so the next division never divides by zero.
      while ( ( Logic.GameUtil.Tick - startTime ) < 1 )
      {
        yield return null;
      }
      // Frames per elapsed Tick × 1000; if Tick counts milliseconds, 30 frames over 1000 give 30.
      frame = ( Time.frameCount - frameCount ) * 1000 / ( Logic.GameUtil.Tick - startTime );
      frameCount = Time.frameCount;
      startTime = Logic.GameUtil.Tick;
    }
  }
}
