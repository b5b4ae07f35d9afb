using UnityEngine;

/// <summary>
/// Helpers over the engine's object tree.
/// </summary>
public static class U3DUtil
{
    /// <summary>
    /// The child at a name or "a/b" path below the object (Transform.Find), or null.
    /// </summary>
    public static GameObject FindChild(this GameObject parent, string name)
    {
        if (parent == null)
            return null;
        Transform child = parent.transform.Find(name);
        return child == null ? null : child.gameObject;
    }

    /// <summary>
    /// Like FindChild, but searched at every depth: the first object, depth first, below which the
    /// name or path is found.
    /// </summary>
    public static GameObject FindChildDeep(this GameObject parent, string name)
    {
        GameObject found = FindChild(parent, name);
        if (found != null || parent == null)
            return found;
        Transform t = parent.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            found = FindChildDeep(t.GetChild(i).gameObject, name);
            if (found != null)
                return found;
        }
        return null;
    }

    /// <summary>
    /// The object's component of type T, added when it has none.
    /// </summary>
    public static T Get<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
            component = go.AddComponent<T>();
        return component;
    }

    /// <summary>
    /// Inactive objects too: BlackSmithUI takes the buy button's CButton right after hiding it.
    /// </summary>
    public static T GetComponentInChildren<T>(GameObject go) where T : Component
    {
        return go.GetComponentInChildren<T>(true);
    }

    public static T[] GetComponentsInChildren<T>(GameObject go) where T : Component
    {
        return go.GetComponentsInChildren<T>();
    }

    /// <summary>
    /// Whether the clip (the object's current clip when none is named) started at startTime has
    /// played to its end at the given speed; an object with no such animation has none to wait
    /// for.
    /// </summary>
    public static bool IsAniEnd(GameObject go, string aniName, float startTime, float speed = 1f)
    {
        if (go == null)
            return true;
        Animation ani = go.GetComponentInChildren<Animation>();
        if (ani == null || !ani.isPlaying)
            return true;
        if (string.IsNullOrEmpty(aniName))
        {
            if (ani.clip == null)
                return true;
            aniName = ani.clip.name;
        }
        AnimationState state = ani[aniName];
        if (state == null)
            return true;
        return Time.time - startTime >= state.length / speed;
    }

    /// <summary>
    /// Whether two points are the same to a hundredth of a unit.
    /// </summary>
    public static bool IsSamePoint(Vector3 a, Vector3 b)
    {
        return Vector3.Distance(a, b) < 0.01f;
    }

    public static bool IsVisible(GameObject go)
    {
        return go.activeInHierarchy;
    }

    public static void SetActive(GameObject go, bool active)
    {
        go.SetActive(active);
    }

    /// <summary>
    /// Destroys the object at the end of the frame (Object.Destroy).
    /// </summary>
    public static void DelayDestroy(GameObject go)
    {
        Object.Destroy(go);
    }

    /// <summary>
    /// A picture of the screen. No renderer stands behind the engine here, so it is a blank
    /// texture of the screen's size.
    /// </summary>
    public static Texture ScreenShot(bool full)
    {
        return new Texture2D(Screen.width, Screen.height);
    }
}
