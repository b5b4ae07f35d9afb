/*
 * Shows one of three textures on the renderer, chosen by state (0 normal, 1 clicked, 2 disabled).
 * Assigning the current state does nothing. A null texture slot leaves the old texture shown, but
 * the state value still changes.
 */
using UnityEngine;

public class ImageButton : MonoBehaviour
{
    public const int NORMAL = 0;
    public const int CLICKED = 1;
    public const int DISABLED = 2;
    private int _state = NORMAL;
    public Texture[] textures = new Texture[3];
    public int state
    {
        get
        {
            return _state;
        }
        set
        {
            if (_state == value) return;
            _state = value;

            Texture tex = textures[state];
            if (tex == null) return;
            gameObject.renderer.material.mainTexture = tex;
        }
    }
}
