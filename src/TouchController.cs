/*
 * Turns single mouse or finger presses into click and drag results and hands them out through
 * static queries. Update reads input each frame through Scheduler.Call. A press is tracked only if
 * a raycast from the depth-sorted cameras hits a collider; that raycast records the hit object,
 * world point and camera. Later frames write the shared static result (tState, touchPos, touchOb,
 * dragEnd), and objects poll for it with HasBeenClicked, ObContainsHasBeenClicked, GetMapClickPos
 * or getDragPos. A matching query consumes the result by resetting tState, and while modalObjects
 * is non-empty only objects inside those hierarchies can consume it.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class TouchController : MonoBehaviour {
        /// <summary>
        /// NONE means no pending result. CLICK and DRAG are set by the input readers and reset to
        /// NONE by whichever query consumes them.
        /// </summary>
        public enum TouchState
        {
                NONE = 0,
                CLICK = 1,
                DRAG = 2,
        };

        /// <summary>
        /// When non-empty, a query succeeds only for objects found in these objects or their
        /// descendants. Destroyed entries are pruned from this list during lookup.
        /// </summary>
        public static List<GameObject> modalObjects = new List<GameObject>();

        /// <summary>
        /// Screen distance in pixels below which pointer movement is treated as jitter. For
        /// example, a release 20 px from the last accepted position can still be a click.
        /// </summary>
        private const float touchMoveMinDelta = 25f;

        /// <summary>
        /// Sentinel for "no position", returned by queries when nothing matches and restored after
        /// a result is consumed.
        /// </summary>
        public static Vector3 noTouch = new Vector3(float.MaxValue, float.MaxValue, 0);

        /// <summary>
        /// True from a press whose raycast hit something until its release, its cancellation, or a
        /// query clearing touchOb.
        /// </summary>
        private bool hasBeenTouched = false;
        /// <summary>
        /// Last screen position accepted for the gesture. Under the jitter threshold it is not
        /// updated.
        /// </summary>
        private Vector3 currentTouchPos = TouchController.noTouch;
        /// <summary>
        /// World point under the pointer: first the raycast hit, then the point reached by the
        /// latest drag step.
        /// </summary>
        private Vector3 currentWorldPos = TouchController.noTouch;
        /// <summary>
        /// The z value given to ScreenToWorldPoint for later pointer positions: the hit distance
        /// plus the camera's near clip plane.
        /// </summary>
        private float worldPosDistanceToCamera = 0;

        /// <summary>
        /// Object hit by the press. It is shared by every instance because it is static.
        /// </summary>
        private static GameObject touchOb = null;
        /// <summary>
        /// For a click, the world hit point. For a drag, the previous world point minus the new
        /// one.
        /// </summary>
        private static Vector3 touchPos = TouchController.noTouch;
        private static TouchState tState = TouchState.NONE;
        /// <summary>
        /// False while a drag is in progress and true once it has finished or no drag is under way.
        /// </summary>
        private static bool dragEnd = true;
        /// <summary>
        /// Camera whose ray produced the hit. All later screen-to-world conversions for the gesture
        /// use it.
        /// </summary>
        public static Camera currentCamera = null;

        /// <summary>
        /// Sorted by descending depth, so the camera drawn on top gets the first raycast.
        /// </summary>
        private List<Camera> cameras = new List<Camera>();

        /// <summary>
        /// Both the field and the property are public. Awake assigns them, so the instance that
        /// awoke last wins.
        /// </summary>
        public static TouchController _singleton;
        public static TouchController Singleton {
            get {
                return _singleton;
            }
            set {
                _singleton = value;
            }
        }

        void Awake() {
                Singleton = this;
        }

        // Use this for initialization
        void Start() {
                Scheduler.Call(delegate() {
                        UpdateCameras();
                });
        }
        
        // Update is called once per frame
        void Update () {
                Scheduler.Call(delegate() {
                        if(Application.platform == RuntimePlatform.IPhonePlayer) {
                                GetFingerTouch();
                        }
                        else {
                                GetMouseTouch();
                        }
                });
        }

        /// <summary>
        /// Takes a snapshot of Camera.allCameras; cameras created afterwards are not raycast until
        /// this runs again.
        /// </summary>
        public void UpdateCameras() {
                cameras.Clear();
                foreach(Camera cam in Camera.allCameras)
                        cameras.Add(cam);
                // Returning -1 when c1 is deeper puts higher depth first; for example, depths 0,
                // 2, 1 sort to 2, 1, 0.
                cameras.Sort(delegate(Camera c1, Camera c2) {
                        float depth1 = c1.depth;
                        float depth2 = c2.depth;
                        if(depth1 > depth2)
                                return -1;
                        else if(depth1 == depth2)
                                return 0;
                        return 1;
                });
        }

        private void GetMouseTouch() {
                // A press counts only if its raycast hits; a miss is retried on every frame the
                // button stays down.
                if(!hasBeenTouched) {
                        if(Input.GetMouseButton(0)) {
                                currentTouchPos =  Input.mousePosition;
                                
                                if(GetTouchPoint(currentTouchPos)) {
                                        hasBeenTouched = true;
                                        // A new press discards any result that was never consumed.
                                        tState = TouchState.NONE;
                                }
                        }
                        return;
                }

                // A query has cleared touchOb, so the gesture is dropped without a result.
                if(touchOb == null) {
                        dragEnd = true;
                        hasBeenTouched = false;
                        return;
                }

                if(!Input.GetMouseButton(0)) {
                        // Click only when no drag step has been reported and the release is within
                        // 25 px; for example, press (100,100) and release (110,105) are about 11.2
                        // px apart.
                        if(Vector3.Distance(currentTouchPos, Input.mousePosition) < touchMoveMinDelta && dragEnd) {
                                touchPos = currentWorldPos;
                                tState = TouchState.CLICK;
                                hasBeenTouched = false;
                                return;
                        }

                        Vector3 nowPos = currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, worldPosDistanceToCamera));
                        // Final drag step. The delta is old minus new, so moving from world x 0 to
                        // x 1 yields x -1.
                        touchPos = currentWorldPos - nowPos;
                        tState = TouchState.DRAG;
                        dragEnd = true;
                        hasBeenTouched = false;
                } else {
                        // While the button is held, steps shorter than 25 px are skipped, so drag
                        // steps arrive in jumps of at least that size.
                        if(!Input.mousePosition.Equals(currentTouchPos)) {
                                if(Vector3.Distance(currentTouchPos, Input.mousePosition) < touchMoveMinDelta) {
                                        return;
                                }
                                Vector3 nowPos = currentCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, worldPosDistanceToCamera));
                                               
                                // Each step overwrites touchPos, so only the latest unconsumed
                                // delta is pending.
                                touchPos = currentWorldPos - nowPos;
                                currentWorldPos = nowPos;
                                currentTouchPos = Input.mousePosition;
                                tState = TouchState.DRAG;
                                dragEnd = false;
                        }
                }
        }

        /// <summary>
        /// Drops the touch to a screen-space vector with z 0, matching what GetTouchPoint and the
        /// distance checks expect.
        /// </summary>
        private Vector3 GetCurrentTouchPos(Touch t) {
                return new Vector3(t.position.x, t.position.y, 0);
        }

        private void GetFingerTouch() {
                // Only exactly one finger is handled; with none or several, nothing changes that
                // frame.
                if(Input.touchCount > 1 || Input.touchCount <= 0)
                        return;
                Touch touch = Input.GetTouch(0);
                if(!hasBeenTouched) {
                        // Tracking starts only in the Began phase, so a finger that missed every
                        // collider is ignored until it lifts.
                        if(touch.phase == TouchPhase.Began) {
                                currentTouchPos = GetCurrentTouchPos(touch);
                                if(GetTouchPoint(currentTouchPos)) {
                                        hasBeenTouched = true;
                                        tState = TouchState.NONE;
                                }
                        }
                        return;
                }

                // A consumed touchOb or a cancelled touch abandons the gesture without producing a
                // result.
                if(touchOb == null || touch.phase == TouchPhase.Canceled) {
                        dragEnd = true;
                        hasBeenTouched = false;
                        return;
                }

                // Stationary frames change nothing; only Moved and Ended produce results.
                if(touch.phase == TouchPhase.Stationary)
                        return;
                if(touch.phase == TouchPhase.Moved) {
                        Vector3 nowPos0 = GetCurrentTouchPos(touch);
                        // Same 25 px jitter filter as the mouse path, measured from the last
                        // accepted position.
                        if(Vector3.Distance(nowPos0, currentTouchPos) < touchMoveMinDelta)
                                return;
                        Vector3 nowPos1 = currentCamera.ScreenToWorldPoint(new Vector3(nowPos0.x, nowPos0.y, worldPosDistanceToCamera));
                        
                        touchPos = currentWorldPos - nowPos1;
                        currentWorldPos = nowPos1;
                        currentTouchPos = nowPos0;
                        tState = TouchState.DRAG;
                        dragEnd = false;
                } else if(touch.phase == TouchPhase.Ended) {
                        Vector3 nowPos0 = GetCurrentTouchPos(touch);
                        // Same click rule as the mouse path: dragEnd must still be true and the
                        // lift must be within 25 px.
                        if(Vector3.Distance(nowPos0, currentTouchPos) < touchMoveMinDelta && dragEnd) {
                                touchPos = currentWorldPos;
                                tState = TouchState.CLICK;
                                hasBeenTouched = false;
                                return;
                        }
                        Vector3 nowPos1 = currentCamera.ScreenToWorldPoint(new Vector3(nowPos0.x, nowPos0.y, worldPosDistanceToCamera));
                        // Final step of a drag, again as the old world point minus the lift point.
                        touchPos = currentWorldPos - nowPos1;
                        tState = TouchState.DRAG;
                        dragEnd = true;
                        hasBeenTouched = false;
                }
        }

        private bool GetTouchPoint(Vector3 touchPosition) {
                // The first camera in depth order whose ray hits wins. A false return leaves the
                // recorded state untouched.
                foreach(Camera cam in cameras) {
                        // Destroyed cameras still listed since the last UpdateCameras compare
                        // equal to null and are skipped.
                        if(cam == null)
                                continue;
                        Ray ray = cam.ScreenPointToRay (touchPosition); 
                        RaycastHit rHit;
    
                        if(Physics.Raycast(ray, out rHit)) {
                                touchOb = rHit.transform.gameObject;
                                currentWorldPos = rHit.point;
                                worldPosDistanceToCamera = rHit.distance + cam.nearClipPlane;
                                currentCamera = cam;
                                return true;
                        }
                }
                return false;
        }

        /// <summary>
        /// Consumes a click only when the hit object is exactly ob. Clearing the state makes later
        /// callers in the same frame get false.
        /// </summary>
        public static bool HasBeenClicked(GameObject ob) {
                if(tState != TouchState.CLICK)
                        return false;
                // When modal objects exist, ob must lie inside one of their hierarchies.
                if(modalObjects.Count > 0) {
                        if(!IsContainsOb(ob, modalObjects)) {
                                return false;
                        }
                }
                if(touchOb != ob)
                        return false;
                touchOb = null;
                touchPos = TouchController.noTouch;
                tState = TouchState.NONE;
                return true;
        }

        /// <summary>
        /// Like HasBeenClicked, but also accepts a hit on any descendant of ob.
        /// </summary>
        public static bool ObContainsHasBeenClicked(GameObject ob) {
                if(tState != TouchState.CLICK)
                        return false;
                if(modalObjects.Count > 0) {
                        if(!IsContainsOb(ob, modalObjects)) {
                                return false;
                        }
                }
                if(!IsBelongTo(touchOb, ob))
                        return false;
                touchOb = null;
                touchPos = TouchController.noTouch;
                tState = TouchState.NONE;
                return true;
        }

        /// <summary>
        /// True for a pending click or drag. It consumes nothing.
        /// </summary>
        public static bool SomethingHasBeenClicked() {
                return tState != TouchState.NONE;
        }

        /// <summary>
        /// touch is set to the hit object before any check, even when the return is noTouch. The
        /// world hit point is returned only if the hit object is one of obs.
        /// </summary>
        public static Vector3 GetMapClickPos(GameObject[] obs, out GameObject touch) {
                touch = touchOb;
                if(tState != TouchState.CLICK)
                        return TouchController.noTouch;
                if(modalObjects.Count > 0) {
                        // The modal check passes if any one of obs lies inside a modal hierarchy.
                        bool ii = false;
                        foreach(GameObject ob in obs) {
                                if(IsContainsOb(ob, modalObjects)) {
                                        ii = true;
                                        break;
                                }
                        }
                        if(!ii)
                                return TouchController.noTouch;
                }
                bool contains = false;
                foreach(GameObject ob in obs) {
                        if(touchOb == ob) {
                                contains = true;
                                break;
                        }
                }

                if(!contains)
                        return TouchController.noTouch;
                
                Vector3 pos = TouchController.noTouch;
                pos = touchPos;
                touchOb = null;
                touchPos = TouchController.noTouch;
                tState = TouchState.NONE;
                return pos;
        }

        /// <summary>
        /// Returns a two-item list: the drag delta (or noTouch) and dragEnd. When nothing matches,
        /// dragEnd is still reported.
        /// </summary>
        public static ArrayList getDragPos(GameObject ob) {
                ArrayList val = new ArrayList();
                if(tState != TouchState.DRAG) {
                        val.Add(TouchController.noTouch);
                        val.Add(dragEnd);
                        return val;
                }
                if(modalObjects.Count > 0) {
                        if(!IsContainsOb(ob, modalObjects)) {
                                val.Add(TouchController.noTouch);
                                val.Add(dragEnd);
                                return val;
                        }
                }

                if(!IsBelongTo(touchOb, ob)) {
                        val.Add(TouchController.noTouch);
                        val.Add(dragEnd);
                        return val;
                }
                val.Add(touchPos);
                val.Add(dragEnd);
                // touchOb is kept while the drag continues, so the next step still matches ob. It
                // is cleared only on the final step.
                if(dragEnd)
                        touchOb = null;
                touchPos = TouchController.noTouch;
                tState = TouchState.NONE;
                return val;
        }

        /// <summary>
        /// Scans back to front and recurses into children. Because it runs backward, removing a
        /// destroyed entry does not skip the next one.
        /// </summary>
        private static bool IsContainsOb(GameObject ob, List<GameObject> obs) {
                for(int i = obs.Count - 1;i >= 0;--i) {
                        GameObject g = obs[i];
                        if(g == ob)
                                return true;
                        else if(g == null)
                        {
                                // This removes destroyed entries from the list passed in, which at
                                // top level is modalObjects itself.
                                obs.Remove(g);
                                continue;
                        }
                        int childCount = g.transform.childCount;
                        if(childCount > 0) {
                                // Children go into a temporary list, so removals during recursion
                                // never touch the scene hierarchy.
                                List<GameObject> childs = new List<GameObject>();
                                for(int j = 0;j < childCount;j++)
                                        childs.Add(g.transform.GetChild(j).gameObject);
                                if(IsContainsOb(ob, childs))
                                        return true;
                        }
                }
                return false;
        }

        /// <summary>
        /// Depth-first search of belongOb's descendants for ob. belongOb must be non-null unless it
        /// equals ob.
        /// </summary>
        private static bool IsBelongTo(GameObject ob, GameObject belongOb) {
                if(ob == belongOb)
                        return true;
                int childCount = belongOb.transform.childCount;
                if(childCount == 0)
                        return false;
                for(int i = 0;i < childCount;i++) {
                        Transform t = belongOb.transform.GetChild(i);
                        if(IsBelongTo(ob, t.gameObject))
                                return true;
                }
                return false;
        }

        /// <summary>
        /// A new scene brings different cameras, so the depth-sorted list is rebuilt.
        /// </summary>
        private void OnLevelWasLoaded(int level) {
                UpdateCameras();
        }
}
