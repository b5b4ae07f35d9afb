/*
 * Converts points between world space, screen pixels and a 1024-wide coordinate space with y
 * measured down from the top and both axes scaled by screen width. World conversions go through
 * Camera.main and carry world y in the z component. The Transform variants wrap them, and the file
 * adds debug-drawing and XZ comparison helpers.
 */
using System;
using UnityEngine;


public static class SpaceUtils {

    /// <summary>
    /// Takes the difference of two projected points, so the result is the on-screen extent relative
    /// to where the world origin projects.
    /// </summary>
    public static Vector3 WorldTo1024Size(Vector3 size) {
        Vector3 screenPt = Camera.main.WorldToScreenPoint(size);
        Vector3 pt1024 = ScreenTo1024Point(screenPt);
        Vector3 base_pt = Camera.main.WorldToScreenPoint(Vector3.zero);
        Vector3 bp_1024 = ScreenTo1024Point(base_pt);
        return pt1024 - bp_1024;
    }

    public static Vector3 ScreenTo1024Point(Vector3 pt) {
        // Example with width 2048 and height 1536: pixel (1024, 1536) becomes (512, 0).
        return new Vector3(pt.x / Screen.width * 1024, (Screen.height - pt.y) / Screen.width * 1024, pt.z);
    }

#region world to 1024

    public static Vector3 _1024ToScreenPoint(Vector3 pt) {
        return new Vector3(Screen.width * pt.x / 1024, Screen.height - pt.y * Screen.width / 1024, pt.z);
    }

    public static Vector3 WorldTo1024Point(Vector3 pt) {
        Vector3 screenPt = Camera.main.WorldToScreenPoint(pt);
        // Swaps camera depth for world y, which _1024ToWorldPoint passes as depth and then writes
        // back into y.
        screenPt.z = pt.y;
        return ScreenTo1024Point(screenPt);
    }

    public static Vector3 _1024ToWorldPoint(Vector3 pt) {
        Vector3 screenPt = _1024ToScreenPoint(pt);
        Vector3 worldPt = Camera.main.ScreenToWorldPoint(screenPt);
        worldPt.y = pt.z;
        return worldPt;
    }
#endregion

#region local to 1024

    public static Vector3 LocalTo1024Point(Vector3 pt, Transform transform) {
        Vector3 worldPt = transform.TransformPoint(pt);
        return WorldTo1024Point(worldPt);
    }

    public static Vector3 _1024ToLocalPoint(Vector3 pt, Transform transform) {
        Vector3 worldPt = _1024ToWorldPoint(pt);
        return transform.InverseTransformPoint(worldPt);
    }
#endregion

    public static void DrawWorldPoint(Vector3 pt) {
        Debug.DrawRay(pt, Vector3.forward);
        Debug.DrawRay(pt, -Vector3.forward);
        Debug.DrawRay(pt, Vector3.up);
        Debug.DrawRay(pt, -Vector3.up);
        Debug.DrawRay(pt, Vector3.right);
        Debug.DrawRay(pt, -Vector3.right);
    }

    public static void DrawLine(Vector3 pt1, Vector3 pt2) {
        if (pt1 == pt2) {
            throw new Exception("p1 must not equal to pt2");
        }
        Debug.DrawRay(pt1, pt2 - pt1);
        Debug.DrawRay(pt2, pt1 - pt2);
    }


    //不包括y
    public static bool EqualXZ(Vector3 v1, Vector3 v2) {
        // The tolerance is 0.01 on each axis.
        return Math.Abs(v1.x - v2.x) < 0.01 && Math.Abs(v1.z - v2.z) < 0.01;
    }
}
