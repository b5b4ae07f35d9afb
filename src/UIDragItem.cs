/*
 * Lets NGUI items be dragged onto one another. One static field holds the item being dragged,
 * across all items, and its icon is shown as the cursor. A drop on another item calls that
 * target's dropItemEvent with the dragged item and the target. A release elsewhere cancels the
 * drag.
 */
using UnityEngine;

public class UIDragItem : MonoBehaviour
{
    public delegate void DropItemEvent(GameObject item, GameObject sender);
    public delegate void DragEvent(GameObject item);
    public DropItemEvent dropItemEvent;
    public DragEvent dragStart;
    public DragEvent dragEnd;
    public UITexture icon;
    public Vector2 size = new Vector2(56, 56);

    private static GameObject mDraggedItem;
    public bool canDrag;
    void OnPress(bool pressed)
    {
        if (mDraggedItem != null)
        {
            if (!pressed)
            {
                // The drag is cleared on release over nothing, over the dragged item itself, or
                // over an object without this component. A release over another item leaves the
                // drag to that item's OnDrop.
                if (UICamera.currentTouch.current == null
                    || UICamera.currentTouch.current == mDraggedItem
                    || UICamera.currentTouch.current.GetComponent<UIDragItem>() == null)
                {
                    mDraggedItem = null;
                    UpdateCursor();
                }

                // dragEnd fires on every release while a drag is active, whether or not a drop
                // follows.
                if (dragEnd != null) dragEnd(gameObject);
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (mDraggedItem == null && canDrag)
        {
            // BasedOnDelta makes NGUI skip the click when the touch has moved, so the drag does
            // not also count as a click.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

            mDraggedItem = gameObject;
            UpdateCursor();

            if (dragStart != null) dragStart(gameObject);
            SoundPlay.Play("ef_btn_014");
        }
    }

    void OnDrop(GameObject item)
    {
        if (mDraggedItem != null)
        {
            if (dropItemEvent != null) dropItemEvent(mDraggedItem, gameObject);
            mDraggedItem = null;
            UpdateCursor();
        }
    }

    void OnDestroy()
    {
        // Clears the shared drag if its item is being destroyed, and restores the cursor.
        if (mDraggedItem == gameObject)
        {
            mDraggedItem = null;
            UpdateCursor();
        }
    }
	void UpdateCursor()
	{
        // The icon is shown as the cursor only while a drag is active and the icon has a texture;
        // otherwise the cursor is reset.
        if (mDraggedItem != null && icon.mainTexture != null)
        {
			UITextureCursor.Set(icon.mainTexture, size);
		}
		else
		{
			UITextureCursor.Clear();
		}
	}
}
