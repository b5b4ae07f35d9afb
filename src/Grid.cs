using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its children out in cells of cellWidth x cellHigh; XMidAxis puts them in one row along X,
/// centred on the grid's middle (the row is W wide). children lists the shown ones in order.
/// </summary>
public class Grid : MonoBehaviour
{
    public enum Dir
    {
        XMidAxis,
    }

    public int W;
    public int H;
    public int cellWidth;
    public int cellHigh;
    public Dir appandDir = Dir.XMidAxis;
    public List<Transform> children = new List<Transform>();

    public static Grid Get(GameObject go)
    {
        return U3DUtil.Get<Grid>(go);
    }

    public void Reposition()
    {
        children.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            // Hidden children keep no cell.
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                children.Add(transform.GetChild(i));
            }
        }
        for (int i = 0; i < children.Count; i++)
        {
            Transform t = children[i];
            float x = -W / 2f + cellWidth / 2f + i * cellWidth;
            t.localPosition = new Vector3(x, 0f, t.localPosition.z);
        }
    }
}
