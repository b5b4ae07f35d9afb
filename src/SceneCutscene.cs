/*
 * Short one-shot cutscene steps, each a MonoBehaviour that its static Play adds to a parent
 * object. Play starts the step's coroutine through Coroutine.DispatchService and returns the
 * component. Callers poll IsPlaying, which turns true when the coroutine starts and false in its
 * finally block or in the error callback; one frame later the coroutine destroys the component.
 * The steps fade a model out, walk a transform to a point, pan the map camera, and turn a
 * transform about y.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class Scene_ModelFadeout: MonoBehaviour
{
    public bool IsPlaying { get; set; }

    public Scene_ModelFadeout()
        : base()
    {
    }

    public static Scene_ModelFadeout Play(GameObject parent, GameObject ob)
    {
        Scene_ModelFadeout s = parent.AddComponent<Scene_ModelFadeout>();
        // The error callback clears IsPlaying so a failed run does not leave callers waiting. Its
        // null check covers a component that is already destroyed.
        Coroutine.DispatchService(s._Play(ob), s.gameObject, delegate()
        {
            if (s != null)
            {
                s.IsPlaying = false;
            }
        }, string.Empty);
        return s;
    }

    private IEnumerator _Play(GameObject ob)
    {
        this.IsPlaying = true;
        try
        {
            float a = 1f;
            // Alpha drops by 1 per second. At 60 frames per second, about 29 frames take it from 1
            // to just below 0.52. Scene_ModelFadein.ChangShader is then called, and the rest runs
            // down to 0, clamped so the last frame sets exactly 0.
            while (a > 0.52f)
            {
                a -= Time.deltaTime * 1f;
                CombatUtil.SetFighterAlpha(ob, a);
                yield return null;
            }
            Scene_ModelFadein.ChangShader(ob);
            while (a > 0f)
            {
                a -= Time.deltaTime * 1f;
                if (a < 0f)
                {
                    a = 0f;
                }
                CombatUtil.SetFighterAlpha(ob, a);
                yield return null;
            }
        }
        finally
        {
            this.IsPlaying = false;
        }

        // IsPlaying is already false at this point, so callers see the step as done one frame
        // before the component is removed.
        yield return null;
        UnityEngine.Object.Destroy(this);
    }
}

public class Scene_Move: MonoBehaviour
{
    public bool IsPlaying { get; set; }

    public Scene_Move()
        : base()
    {
    }

    public static Scene_Move Play(GameObject parent, Transform t, Vector3 target, string walkAni)
    {
        Scene_Move s = parent.AddComponent<Scene_Move>();
        Coroutine.DispatchService(s._Play(t, target, walkAni), s.gameObject, delegate()
        {
            if (s != null)
            {
                s.IsPlaying = false;
            }
        }, string.Empty);
        return s;
    }

    private IEnumerator _Play(Transform t, Vector3 target, string walkAni)
    {
        this.IsPlaying = true;
        try
        {
            AnimationPlay ap = t.GetComponentInChildren<AnimationPlay>();
            // The walk animation plays only if AnimationPlay reports that it exists.
            if (ap.Exist(walkAni))
            {
                ap.Play(walkAni, 0.1f, 1f);
            }
            // The model looks at the target, and then its x and z rotations are zeroed, so it
            // turns only about y.
            t.GetComponentInChildren<CharModel>().transform.LookAt(target);
            t.GetComponentInChildren<CharModel>().transform.localEulerAngles
                = new Vector3(0f,
                    t.GetComponentInChildren<CharModel>().transform.localEulerAngles.y,
                    0f);
            // MoveTowards never overshoots. At 0.8 units per second, a target 2 units away is
            // reached in 2.5 seconds, after which IsSamePoint ends the loop.
            while (!U3DUtil.IsSamePoint(t.position, target))
            {
                t.position = Vector3.MoveTowards(t.position, target, Time.deltaTime * 0.8f);
                yield return null;
            }
            NewBie.Idle(t.GetComponentInChildren<CharModel>());
        }
        finally
        {
            this.IsPlaying = false;
        }

        yield return null;
        UnityEngine.Object.Destroy(this);
    }
}

public class Scene_MoveCamera : MonoBehaviour
{
    public bool IsPlaying { get; set; }

    public Scene_MoveCamera()
        : base()
    {
    }

    public static Scene_MoveCamera Play(GameObject parent, int targetRno, Vector3 offset)
    {
        Scene_MoveCamera s = parent.AddComponent<Scene_MoveCamera>();
        Coroutine.DispatchService(s._Play(targetRno, offset), s.gameObject, delegate()
        {
            if (s != null)
            {
                s.IsPlaying = false;
            }
        }, string.Empty);
        return s;
    }

    private IEnumerator _Play(int targetRno, Vector3 offset)
    {
        this.IsPlaying = true;
        try
        {
            // The camera is found by child name under TaskInstanceMap.map. It heads for the first
            // point of targetRno plus offset, with z set to 0.
            Transform ca = U3DUtil.FindChild(TaskInstanceMap.map, "地图相机").transform;
            Vector3 toPos = TaskInstanceArrestPoint.GetPoints(targetRno)[0];
            toPos += offset;
            toPos.z = 0;
            Vector3 fromPos = ca.position;
            fromPos.z = 0;
            // At 1 unit per second, the camera's own z is also moved toward 0, because toPos has z
            // 0.
            while (!U3DUtil.IsSamePoint(ca.position, toPos))
            {
                ca.position = Vector3.MoveTowards(ca.position, toPos, Time.deltaTime * 1f);
                yield return null;
            }
        }
        finally
        {
            this.IsPlaying = false;
        }

        yield return null;
        UnityEngine.Object.Destroy(this);
    }
}

public class Scene_Rotate : MonoBehaviour
{
    public bool IsPlaying { get; set; }

    public Scene_Rotate()
        : base()
    {
    }

    public static Scene_Rotate Play(GameObject parent, Transform t, Vector3 target, float speed, bool clockwise)
    {
        Scene_Rotate s = parent.AddComponent<Scene_Rotate>();
        Coroutine.DispatchService(s._Play(t, target, speed, clockwise), s.gameObject, delegate()
        {
            if (s != null)
            {
                s.IsPlaying = false;
            }
        }, string.Empty);
        return s;
    }

    private IEnumerator _Play(Transform t, Vector3 target, float speed, bool clockwise)
    {
        this.IsPlaying = true;
        try
        {
            // Adding 360 before the modulo maps any angle from -360 upward into the range 0 to
            // 360.
            float y0 = (t.localEulerAngles.y + 360f) % 360f;
            float y1 = (target.y + 360f) % 360f;
            // Clockwise raises y, so a target below the start gets 360 added. Example: turning
            // from 350 to 10 makes the goal 370, and at speed 90 the turn takes about 0.22
            // seconds, clamping at 370.
            if (clockwise)
            {
                if (y1 < y0)
                {
                    y1 += 360f;
                }
                while (y1 > y0)
                {
                    y0 += speed * Time.deltaTime;
                    if (y0 > y1)
                    {
                        y0 = y1;
                    }
                    t.localEulerAngles = new Vector3(0f, y0, 0f);
                    yield return null;
                }
            }
            else
            {
                // Counter-clockwise lowers y, so a target above the start loses 360. Example:
                // turning from 10 to 350 makes the goal -10.
                if (y1 > y0)
                {
                    y1 -= 360f;
                }
                while (y0 > y1)
                {
                    y0 -= speed * Time.deltaTime;
                    if (y0 < y1)
                    {
                        y0 = y1;
                    }
                    t.localEulerAngles = new Vector3(0f, y0, 0f);
                    yield return null;
                }
            }                                    
        }
        finally
        {
            this.IsPlaying = false;
        }

        yield return null;
        UnityEngine.Object.Destroy(this);
    }
}
