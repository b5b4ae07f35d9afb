/*
 * Pops an icon into place. On start, the sprite's scale is set to iconFactor times its original
 * scale and its alpha to 0.1. An iTween value tween then scales it back to the original size after
 * iconDelay. Each tween update sets alpha to 1 and applies the interpolated scale, so the icon
 * becomes fully visible on the first update and shrinks into place.
 */
using Logic.LPC;
using UnityEngine;

public class MagicItemAnim : MonoBehaviour
{

    public float iconDelay = 0.1f;
    /// <summary>
    /// With a factor of 2, an icon at scale 1 starts at 2 and shrinks to 1.
    /// </summary>
    public float iconFactor = 2f;
    public iTween.EaseType iconAnimType = iTween.EaseType.easeOutBack;
    public float iconTime = 0.2f;

    private Vector3 orginIconScale;
    private Vector3 destIconScale;


    void Start()
    {
        Scheduler.Call(delegate
                           {
                               destIconScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
                               orginIconScale = destIconScale*iconFactor;

                               gameObject.transform.localScale = orginIconScale;
                               // The low alpha lasts only until the first tween update, which
                               // happens after iconDelay.
                               gameObject.GetComponent<UISprite>().alpha = 0.1f;
                               iTween.ValueTo(gameObject, iTween.Hash(new object[]{
                                                                          "delay", iconDelay,
                                                                          "from", orginIconScale,
                                                                          "to", destIconScale,
                                                                          "easetype", iconAnimType,
                                                                          "onstart", "init",
                                                                          "onupdate", "OnSizeEventHandler",
                                                                          "time", iconTime}
                                              ));
                           }
            );
    }

    /// <summary>
    /// Named as the tween's "onstart" callback; it does nothing.
    /// </summary>
    void init()
    {
    }

    void OnSizeEventHandler(Vector3 size)
    {
        // Alpha is set to 1 on every update, not only the first.
        gameObject.GetComponent<UISprite>().alpha = 1f;

        gameObject.transform.localScale = size;
    }
}
