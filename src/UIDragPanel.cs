/*
 * Passes drag, scroll and press events from this widget to the linked draggable panel, so dragging
 * the widget scrolls the panel; nothing is passed when the component is disabled or no panel is
 * set.
 */
using UnityEngine;

public class UIDragPanel : MonoBehaviour
{

    public UIDraggablePanel draggablePanel;

    void OnDrag(Vector2 delta)
    {
        if (enabled && draggablePanel != null)
            draggablePanel.Drag();
    }

    void OnScroll(float delta)
    {
        if (enabled && draggablePanel != null)
            draggablePanel.Scroll(delta);
    }

    void OnPress(bool pressed)
    {
        if (enabled && draggablePanel != null)
            draggablePanel.Press(pressed);
    }
}
