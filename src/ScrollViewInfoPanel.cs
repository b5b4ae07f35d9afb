/*
 * Maintains a list of item objects parented under an NGUI grid inside a draggable scroll panel.
 * AddItemList rebuilds the list from strings: it destroys the current items, instantiates one
 * prefab per string and writes the string into the child named "text". It then calls Redraw once
 * at the end, so the grid lays out all the items and the scroll view resets.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollViewInfoPanel : MonoBehaviour {
    public GameObject perfabItem;
    public UIGrid grid;
    public UIDraggablePanel dragPanel;
    private List<GameObject> items = new List<GameObject>();

    public GameObject GetItem(int index) {
        if (index < 0 || index >= items.Count)
            return null;
        return items[index];
    }

    public GameObject GetItem(string name) {
        foreach (GameObject item in items)
            if (item.name == name)
                return item;
        return null;
    }

    public void AddItem(GameObject item) {
        items.Add(item);

        //do transform
        Vector3 pos = item.transform.localPosition;
        Quaternion rot = item.transform.localRotation;
        Vector3 sca = item.transform.localScale;
        // Reparenting can change the local transform values, so the saved position, rotation and
        // scale are applied again afterwards.
        item.transform.parent = grid.transform;
        item.transform.localPosition = pos;
        item.transform.localRotation = rot;
        item.transform.localScale = sca;

    }

    //context: Arrary<string>
    public void AddItemList(List<string> contents) {
        Clear();

        if (contents == null || contents.Count == 0)
            return;
        foreach (string content in contents) {
            GameObject item = GameObjectLoader.Instantiate(perfabItem,grid.transform);
            StyledText data = U3DUtil.FindChildDeep(item,"text").GetComponent<StyledText>();
            data.refreshText(content);
            AddItem(item);
        }

        Redraw();
    }

    public void RemoveItem(GameObject item) {
        items.Remove(item);
        DestroyImmediate(item);
    }

    public void Clear() {
        // Null entries are skipped because an item may already have been destroyed elsewhere.
        foreach (GameObject item in items)
            if (item != null)
                DestroyImmediate(item);
        items.Clear();
        Redraw();
    }

    public void Redraw() {
        grid.Reposition();
        if (dragPanel != null)
            dragPanel.ResetPosition();
    }
}
