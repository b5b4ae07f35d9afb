/*
 * Detects swipes and reports them as one of eight directions to callbacks registered under string
 * keys. On iPhone and Android it sums the Mouse X and Mouse Y axes over a single finger's Moved
 * frames and fires when the touch count stops being one. Elsewhere it uses the mouse's
 * press-to-release pixel offset. OnTouchEnd drops short swipes and any swipe while a MenuFactory
 * or MessageM dialog exists. It then picks a quadrant and dominant axis.
 */
using System.Collections.Generic;
using UnityEngine;

public class TouchCtr : MonoBehaviour
{
        /// <summary>
        /// The digit is the quadrant: 1 right-up, 2 left-up, 3 left-down, 4 right-down. X means the
        /// horizontal component dominates, Y the vertical one.
        /// </summary>
        public enum DIR
        {
                Y1, 
                X1,
                Y2,
                X2,
                Y3,
                X3,
                Y4,
                X4,
        }
        /// <summary>
        /// Accumulated swipe offset. On touch devices, 0,0 also means no swipe is pending.
        /// </summary>
        private float x = 0;
        private float y = 0;
        private bool touched = false;
        private Vector3 pos = Vector3.zero;

        public delegate void TouchEndCallBack(DIR dir);
        /// <summary>
        /// One callback per key; registering an existing key replaces its callback. The dictionary
        /// is static, so it is shared by every instance.
        /// </summary>
        private static Dictionary<string, TouchEndCallBack> events = new Dictionary<string, TouchEndCallBack>();
        /// <summary>
        /// Offset of the last swipe that passed the length and dialog checks.
        /// </summary>
        public static Vector2 lastestPos = Vector2.zero;

        public static bool IsLeft(DIR dir) {
                return dir == DIR.X2 || dir == DIR.Y2 || dir == DIR.X3 || dir == DIR.Y3;
        }

        public static bool IsRight(DIR dir) {
                return dir == DIR.X1 || dir == DIR.Y1 || dir == DIR.X4 || dir == DIR.Y4;
        }

        public static bool IsUp(DIR dir) {
                return dir == DIR.X1 || dir == DIR.Y1 || dir == DIR.X2 || dir == DIR.Y2;
        }

        public static bool IsDown(DIR dir) {
                return dir == DIR.X3 || dir == DIR.Y3 || dir == DIR.X4 || dir == DIR.Y4;
        }

        public static void Register(string key, TouchEndCallBack f) {
                events[key] = f;
        }

        public static void Remove(string key) {
                if(events.ContainsKey(key))
                        events.Remove(key);
        }

        void Update() {
                if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
                        Scheduler.Call(delegate() {
                                MouseTouch();
                        });
                        return;
                }
                // When the finger count leaves one, any accumulated offset is fired through
                // Scheduler.Call and the sums are zeroed.
                if(Input.touchCount != 1) {
                        if(x == 0 && y == 0)
                                return;
                        Scheduler.Call(delegate() {
                                OnTouchEnd();
                        });
                        x = 0;
                        y = 0;
                        return;
                }

                // Only Moved frames add to the sums.
                if(Input.GetTouch(0).phase == TouchPhase.Moved) {
                        x += Input.GetAxis("Mouse X");
                        y += Input.GetAxis("Mouse Y");
                }
        }

        void MouseTouch() {
                if(!touched) {
                        if(Input.GetMouseButton(0)) {
                                touched = true;
                                pos = Input.mousePosition;
                        }
                        return;
                }

                if(!Input.GetMouseButton(0)) {
                        // Releases within 25 px of the press are not swipes.
                        if(Vector3.Distance(pos, Input.mousePosition) < 25f) {
                                touched = false;
                                return;
                        }
                        x = Input.mousePosition.x - pos.x;
                        y = Input.mousePosition.y - pos.y;
                        touched = false;
                        OnTouchEnd();
                }
        }

        void OnTouchEnd() {
                if(MenuFactory.dialog != null || MessageM.dialog != null)
                        return;
                // Offsets shorter than 10 units are ignored; for example, (6,8) has length 10 and
                // passes, while (6,7) does not.
                if(x * x + y * y < 100f)
                        return;
                lastestPos = new Vector2(x, y);
                DIR dir = DIR.X1;
                // Ties in magnitude pick X. Zero components fall into the earlier branch, so
                // (-30,20) gives X2 and (0,20) gives Y1.
                if(x >= 0 && y >= 0) {
                        if(Mathf.Abs(x) >= Mathf.Abs(y)) {
                                dir = DIR.X1;
                        } else {
                                dir = DIR.Y1;
                        }
                } else if(x <= 0 && y >= 0) {
                        if(Mathf.Abs(x) >= Mathf.Abs(y)) {
                                dir = DIR.X2;
                        } else {
                                dir = DIR.Y2;
                        }
                } else if(x <= 0 && y <= 0) {
                        if(Mathf.Abs(x) >= Mathf.Abs(y)) {
                                dir = DIR.X3;
                        } else {
                                dir = DIR.Y3;
                        }
                } else {
                        if(Mathf.Abs(x) >= Mathf.Abs(y)) {
                                dir = DIR.X4;
                        } else {
                                dir = DIR.Y4;
                        }
                }
                // An exception from one callback is logged, and the remaining callbacks still run.
                foreach(TouchEndCallBack c in events.Values) {
                        try
                        {
                                c(dir);
                        }
                        catch(System.Exception e)
                        {
                                Debug.LogError(e);
                        }
                }
        }
}
