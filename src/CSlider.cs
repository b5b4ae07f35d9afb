/*
 * A draggable slider keeps a value from 0 to 1 and places a thumb along the box collider's local z
 * axis (Vertical) or x axis (Horizontal). Awake caches the transform and takes the collider size
 * as mScale. Start then lays out the background pieces, builds the thumb's collider, and shrinks
 * mScale by the thumb's length. Last it clamps initialValue and places the thumb. Presses and
 * drags on the slider (OnPress, OnDrag) and on the thumb (through its CDrag) all go through
 * UpdateDrag, which turns the touch point into sliderValue. UpdateSlider moves the thumb and
 * raises OnSliderChanged.
 */
using UnityEngine;

/// <summary>
/// 1. 滑动条的Pivol需要设置成Center
/// 2. 滑动条需要设置一个Box Collider（可使用Add Collider)
/// 3. thumb需要是一个GameObject, 不需要包含collider
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class CSlider : MonoBehaviour
{
    /// <summary>
    /// Picks the slide axis: Vertical reads and writes local z, Horizontal local x.
    /// </summary>
    public enum Direction : int
    {
        Horizontal,
        Vertical,
    }

    public delegate void SliderChanged(float currentValue);

    public Direction direction = Direction.Vertical;
    //滑块
    public Transform thumb;
    //背景
    public Transform bg;
    /// <summary>
    /// Clamped to 0..1 in Start before the thumb is first placed.
    /// </summary>
    public float initialValue; // 初始默认值

    /// <summary>
    /// Stays null when the object has no BoxCollider; then UpdateDrag does nothing and initBg is
    /// skipped.
    /// </summary>
    BoxCollider mCol;
    Transform mTrans;
    /// <summary>
    /// Starts at 1; Start replaces it with the clamped initialValue and calls UpdateSlider to
    /// place the thumb.
    /// </summary>
    float mValue = 1f;
    /// <summary>
    /// Travel length of the thumb: the collider size less the thumb collider's size on the slide
    /// axis. Example: collider z 10 and thumb z 2 give mScale.z 8.
    /// </summary>
    Vector3 mScale = Vector3.one;
    /// <summary>
    /// 滑动条变动事件
    /// </summary>
    public event SliderChanged OnSliderChanged;
    /// <summary>
    /// Raised only from the thumb's CDrag drag end and start, never from presses on the track
    /// itself.
    /// </summary>
    public event SliderChanged OnSliderOver;
    public event SliderChanged OnSliderStart;

    public float sliderValue
    {
        get
        {
            return mValue;
        }
        set
        {
            // Because of the equality check, setting the current value again neither moves the
            // thumb nor raises OnSliderChanged.
            float val = Mathf.Clamp01(value);

            if (mValue != val)
            {
                mValue = val;
                UpdateSlider();
            }
        }
    }

    void Awake() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
     { 
      mTrans = transform;
            mCol = collider as BoxCollider;

            if (mCol != null)
            {
                mScale = mCol.size;
            }
            else
            {
                Debug.LogWarning("CSlider expected to find a box collider to work with", this);
            }
 })); }

    void Start() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
      {
        initBg(); initThumb(); mValue = Mathf.Clamp01(initialValue); UpdateSlider();
      })); }

    /// <summary>
    /// 初始背景.
    /// </summary>
    void initBg()
    {
        if (bg != null && mCol != null)
        {
            // Collider centre minus bg's own local position, so a child placed at bgPos sits on
            // the collider centre when bg is unrotated and unscaled.
            Vector3 bgPos = new Vector3(-bg.localPosition.x + mCol.center.x,
                                        -bg.localPosition.y + mCol.center.y,
                                        -bg.localPosition.z + mCol.center.z);

            foreach (Transform child in bg)
            {
                if (child.gameObject.name == "bgTop")
                {
                    if (direction == Direction.Vertical)
                    {
                        // bgTop goes a full collider size, not half, before the centre on the
                        // slide axis; bgBottom goes the same distance after it.
                        child.localPosition = new Vector3(bgPos.x, bgPos.y, bgPos.z - mCol.size.z);
                    }
                    else
                    {
                        child.localPosition = new Vector3(bgPos.x - mCol.size.x, bgPos.y, bgPos.z);
                    }
                }
                else if (child.gameObject.name == "bgMiddle")
                {
                    child.localPosition = new Vector3(bgPos.x, bgPos.y, bgPos.z);

                    if (direction == Direction.Vertical)
                    {
                        // Scales the middle piece so its rendered length matches the collider's
                        // world length. Example: collider 6, renderer 2, scale 1 gives scale 3.
                        // The child needs a renderer.
                        child.localScale = new Vector3(child.localScale.x, child.localScale.y, (mCol.bounds.size.z / child.renderer.bounds.size.z) * child.localScale.z);
                    }
                    else
                    {
                        child.localScale = new Vector3(((mCol.bounds.size.x / child.renderer.bounds.size.x) * child.localScale.x), child.localScale.y, child.localScale.z);
                    }
                }
                else if (child.gameObject.name == "bgBottom")
                {
                    if (direction == Direction.Vertical)
                    {
                        child.localPosition = new Vector3(bgPos.x, bgPos.y, bgPos.z + mCol.size.z);
                    }
                    else
                    {
                        child.localPosition = new Vector3(bgPos.x + mCol.size.x, bgPos.y, bgPos.z);
                    }
                }
            }
        }
    }

    void initThumb()
    {
        if (thumb == null) return;

        // Builds the thumb's collider from the union of its children's colliders and disables
        // theirs, so only the thumb's own collider is hit. Every child needs a collider.
        if (thumb.collider == null && mCol != null)
        {
            BoxCollider col = thumb.gameObject.AddComponent<BoxCollider>();
            Bounds b = new Bounds();
            foreach (Transform child in thumb)
            {
                // The Bounds starts with zero extents, so the first child seeds it; encapsulating
                // would otherwise stretch it to the world origin.
                if (b.extents == Vector3.zero)
                {
                    b = child.collider.bounds;
                    child.collider.enabled = false;
                }
                else
                {
                    b.Encapsulate(child.collider.bounds);
                    child.collider.enabled = false;
                }
            }
            // World bounds divided by lossyScale give a local size. Example: 4 world units at
            // scale 2 give size 2.
            col.size = new Vector3(b.size.x / thumb.lossyScale.x, b.size.y / thumb.lossyScale.y,
                b.size.z / thumb.lossyScale.z);
        }

        // Needs the thumb's collider to be a BoxCollider. Each call shortens mScale again and adds
        // another CDrag.
        if (direction == CSlider.Direction.Vertical)
        {
            mScale = new Vector3(mScale.x, mScale.y, mScale.z - (thumb.collider as BoxCollider).size.z);
        }
        else
        {
            mScale = new Vector3(mScale.x - (thumb.collider as BoxCollider).size.x, mScale.y, mScale.z);
        }

        CDrag drag = thumb.gameObject.AddComponent<CDrag>();
        drag.DragHandler += thumbDragHandler;
        drag.DragEndHandler += thumbDragEndHandler;
        drag.DragStartHandler += thumbDragStartHandler;
    }

    void thumbDragEndHandler(GameObject sender)
    {
        if (OnSliderOver != null)
        {
            OnSliderOver(this.sliderValue);
        }
    }

    void thumbDragStartHandler(GameObject sender)
    {
        if (OnSliderStart != null)
        {
            OnSliderStart(this.sliderValue);
        }
    }

    void thumbDragHandler(GameObject thumb, Vector2 delta)
    {
        UpdateDrag();
    }

    /// <summary>
    /// Press and drag on the slider's own collider jump the value straight to the touch point.
    /// </summary>
    void OnPress(bool pressed) { if (pressed) UpdateDrag(); }
    void OnDrag(Vector2 delta) { UpdateDrag(); }
    void UpdateDrag()
    {
        if (mCol == null) return;

        // Anchors the projection plane at the collider last hit (thumb or track), with the
        // slider's up as normal, and falls back to the slider's position.
        Vector3 worldPos = (UICamera.lastHit.collider != null) ? UICamera.lastHit.collider.transform.position : mTrans.position;

        Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.lastTouchPosition);
        Plane plane = new Plane(mTrans.rotation * Vector3.up, worldPos);

        float dist;

        if (!plane.Raycast(ray, out dist))
        {
            return;
        }

        // The transform position cancels out, so localClickOffset = hit - collider centre +
        // mScale/2: the hit distance from the start of travel.
        Vector3 localCursor = mTrans.localPosition + mCol.center - mScale * 0.5f;
        Vector3 localPos = mTrans.localPosition - localCursor;
        Vector3 localHit = mTrans.InverseTransformPoint(ray.GetPoint(dist));
        Vector3 localClickOffset = localHit + localPos;

        // Example: centre 0, mScale.z 8, hit at z 2 give offset 6 and value 0.75; the setter
        // clamps hits outside the travel.
        sliderValue = (direction == CSlider.Direction.Vertical) ? (localClickOffset.z / mScale.z) : (localClickOffset.x / mScale.x);
    }

    public void UpdateSlider()
    {
        // Thumb coordinate = value × length - length/2, centred on the origin of the thumb's
        // parent space. Example: length 8, value 0.25 give -2. The other two axes keep their
        // values.
        Vector3 localPos = mScale;
        if (direction == CSlider.Direction.Vertical)
        {
            localPos.z *= mValue;
        }
        else
        {
            localPos.x *= mValue;
        }
        if (thumb != null)
        {
            Vector3 localThumbPos = thumb.localPosition;
            if (direction == CSlider.Direction.Vertical)
            {
                localThumbPos.z = localPos.z - mScale.z * 0.5f;
            }
            else
            {
                localThumbPos.x = localPos.x - mScale.x * 0.5f;
            }
            thumb.localPosition = localThumbPos;
        }

        // Raised even when there is no thumb, and once from Start.
        if (OnSliderChanged != null)
        {
            OnSliderChanged(this.mValue);
        }
    }
}
