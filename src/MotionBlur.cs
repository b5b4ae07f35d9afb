using UnityEngine;

/// <summary>
/// The motion blur image effect of the combat and close-up cameras; the cameras turn it on and off
/// (enabled). Nothing is drawn without a renderer, so it holds no state of its own.
/// </summary>
public class MotionBlur : MonoBehaviour
{
}
