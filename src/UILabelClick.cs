/*
 * On click, finds the first UILabel in the children, reads the link text at the last raycast hit
 * point, and passes it to the callback when it is not empty.
 */
using UnityEngine;

public class UILabelClick : MonoBehaviour
{
    public delegate void OnUILabelClicked(string url);

    public OnUILabelClicked onUILabekClicked;

    void OnClick()
    {
        UILabel lbl = GetComponentInChildren<UILabel>();
        if (lbl != null)
        {
            string url = lbl.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(url) && onUILabekClicked != null)
            {
                onUILabekClicked(url);
            }
        }
    }
}
