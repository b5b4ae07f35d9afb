/*
 * Controls the close-up camera. Awake, deferred through the scheduler, aims both this camera and
 * the combat camera at center, disables this one and records its starting pose. Change starts
 * _Change, which moves and re-aims the camera and tweens its orthographic size over aniLen
 * seconds; Reset puts the recorded pose back. IsPlaying lets callers wait for a move to finish.
 */
using UnityEngine;
using System.Collections;

public class CloseUpCameraCtl : MonoBehaviour {
    public static CloseUpCameraCtl instance;
    public Vector3 center = new Vector3(0, 0, 0);
    public Vector3 orginalPos;
    public float orginalSize;
    public Vector3 orginalRotate;
    private bool isPlaying;
    
	// Use this for initialization
    void Awake()
    {
        Scheduler.Call(delegate()
        {
            instance = this;
            transform.LookAt(center);
            GameObject.Find("CombatCamera").transform.LookAt(center);
            camera.enabled = false;
            orginalPos = transform.position;
            orginalSize = camera.orthographicSize;
            // The pose is taken after LookAt, so Reset returns to the centre-facing view.
            orginalRotate = transform.rotation.eulerAngles;
            GetComponent<MotionBlur>().enabled = false;
            camera.enabled = false;
        });
    }

    public bool IsPlaying
    {
        get { return isPlaying; }
    }

    public void Change(Vector3 lookAtFrom, Vector3 lookAtTo, Vector3 posTo, float sizeTo, float aniLen)
    {
        isPlaying = true;
        Coroutine.DispatchService(_Change(lookAtFrom, lookAtTo, posTo, sizeTo, aniLen), gameObject, delegate()
        {
            isPlaying = false;
        });
    }
    public void Reset()
    {
        if (this == null) { return; }
        camera.orthographicSize = orginalSize;
        transform.position = orginalPos;
        transform.rotation = Quaternion.Euler(orginalRotate.x, orginalRotate.y, orginalRotate.z);
  
    }
    IEnumerator _Change(Vector3 lookAtFrom, Vector3 lookAtTo, Vector3 posTo, float sizeTo, float aniLen)
    {
        float curr = 0;
        Vector3 pos = transform.position;
        // A constant rate per second; for example, going from size 5 to 2 over 1 s shrinks the
        // size by 3 per second.
        float speed = (sizeTo - camera.orthographicSize) / aniLen;
        ShakeCtr sc = GetComponent<ShakeCtr>();
        // Disabling the camera ends the move early, and the final snap below is then skipped.
        while (curr < aniLen && camera.enabled)
        {
            // While a shake is running the clock does not advance, so the move resumes from where
            // it paused.
            if (sc.IsPlaying) 
            {
                App.log.Trace("CloseUpCameraCtr.cs", "相机震动中，暂停归位");
                yield return null; continue;
            }
            curr += Time.deltaTime;
            transform.position = Vector3.Lerp(pos, posTo, curr / aniLen);
            transform.LookAt(Vector3.Lerp(lookAtFrom, lookAtTo, curr / aniLen));
            camera.orthographicSize += speed * Time.deltaTime;
            yield return null;
        }
        // Snaps to the exact end values, because adding speed × deltaTime each frame can miss
        // sizeTo slightly.
        if (camera.enabled)
        {
            camera.orthographicSize = sizeTo;
            transform.position = posTo;
            transform.LookAt(lookAtTo);
        }
        isPlaying = false;
    }
}
