/*
 * Makes a UITexture follow the mouse as a cursor, reached through a static instance set in Awake
 * and cleared in OnDestroy. Start, run through Scheduler, stores the transform and saves the
 * starting scale and texture as defaults. It also finds the UI camera when none is set. Each
 * frame, while a texture is set, the transform is moved to the mouse. Set swaps the texture and
 * scale and moves the cursor at once. Clear restores the default texture at zero scale, which
 * hides it.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class UITextureCursor : MonoBehaviour
{
    private static UITextureCursor mInstance = null;
    public Camera uiCamera;
    Transform mTrans;
    UITexture mUITexture;
    Texture mTexture;
    Vector2 size;

    void Awake() { mInstance = this; }
    void OnDestroy() { mInstance = null; }

    void Start()
    {
        Scheduler.Call(() =>
        {
            mTrans = transform;
            size = new Vector2(mTrans.localScale.x, mTrans.localScale.y);
            mUITexture = GetComponentInChildren<UITexture>();
            mTexture = mUITexture.mainTexture;
            if (uiCamera == null)
            {
                uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
            }
        });
    }

    void Update()
    {
        Scheduler.Call(SafeUpdate);
    }

    void SafeUpdate()
    {
        if (mUITexture.mainTexture != null)
        {
            Vector3 pos = Input.mousePosition;

            if (uiCamera != null)
            {
                // Screen pixels become clamped viewport fractions: a mouse at (480, 270) on a
                // 960×540 screen becomes (0.5, 0.5), then a world point through the camera.
                pos.x = Mathf.Clamp01(pos.x / Screen.width);
                pos.y = Mathf.Clamp01(pos.y / Screen.height);

                mTrans.position = uiCamera.ViewportToWorldPoint(pos);

                // Since the screen can be of different than expected size, we want to convert
                // mouse coordinates to view space, then convert that to world position.
                if (uiCamera.isOrthoGraphic)
                {
                    // Round the position to the nearest pixel
                    mTrans.localPosition = NGUIMath.ApplyHalfPixelOffset(mTrans.localPosition, mTrans.localScale);
                }
            }
            else
            {
                // Without a camera, positions are measured from the screen centre, so the middle
                // of the screen maps to local position (0, 0).
                pos.x -= Screen.width * 0.5f;
                pos.y -= Screen.height * 0.5f;

                mTrans.localPosition = NGUIMath.ApplyHalfPixelOffset(pos, mTrans.localScale);
            }
        }
    }
    public static void Clear()
    {
        if (mInstance == null) return;
        // Zero scale hides the cursor while keeping the default texture in place.
        Set(mInstance.mTexture, Vector2.zero);
    }
    public static void Set(Texture texture)
    {
        if (mInstance == null) return;
        Set(texture, mInstance.size);
    }
    public static void Set(Texture texture, Vector2 size)
    {
        if (mInstance != null)
        {
            // A null texture keeps the current one and changes only the scale.
            if (texture != null)
            {
                mInstance.mUITexture.mainTexture = texture;
            }
            mInstance.mTrans.localScale = new Vector3(size.x, size.y, 1f);
            // Calling Update repositions the cursor at once instead of waiting for the next frame.
            mInstance.Update();
        }
    }
}
