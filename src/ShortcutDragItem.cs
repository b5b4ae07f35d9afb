/*
 * Carries the shortcut data of a list entry or bar slot while it is dragged, and forwards drops to
 * whatever subscribes to DropHandler. A static field holds the dragged data, so only one drag is
 * active at a time. The first drag event of a press sets that field and shows the icon with a
 * frame as the cursor; releasing the press clears both.
 */
using UnityEngine;

/// <summary>
/// 快捷面板 拖动的item Control
/// </summary>

public class ShortcutDragItem : MonoBehaviour
{

    public Logic.LPC.LPCValue data = null;  //技能或道具静态数据

    public delegate void Drop( GameObject go );
    public event Drop DropHandler;

   


    private static Logic.LPC.LPCValue mDraggedItem = null;


    private static Material dragFrame
    {
        get
        {
            return ResourceLoader<Material, DefaultParser>.RawObject("Textures/controlls/Materials/itemdragframe");
        }
    }

    private static Vector2 dragFrameSize { get { return new Vector2(56, 56); } }

    private Texture icon
    {
        get
        {
            return transform.FindChild("icon").renderer.material.mainTexture;
        }
    }

    private Material[] materials
    {
        get
        {
            return new Material[] { transform.FindChild("icon").renderer.materials[0], dragFrame };
        }
    }



    void OnDrag(Vector2 delta)
    {
	
        // Only the first drag event of a press takes effect, and an object whose data is null,
        // such as an empty slot, starts no drag.
        if (mDraggedItem == null && data != null)
        {
            mDraggedItem = data;

            UpdateCursor();
        }

    }

    void OnDrop(GameObject go)
    {
            if (DropHandler != null)
                DropHandler.Invoke(go);
    }

    void OnPress(bool pressed)
    {

        // mDraggedItem is static, so a release on any drag item clears the shared drag state, not
        // only on the one that started it.
        if (mDraggedItem != null && !pressed)
        {
            mDraggedItem = null;

            UpdateCursor();
        }


    }

    void UpdateCursor()
    {
        if (mDraggedItem != null && icon != null)
        {
                CCursor.Set(icon, materials, dragFrameSize);
        }
        else
        {
            CCursor.Clear();
        }
    }

}
