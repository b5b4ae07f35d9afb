using UnityEngine;

/// <summary>
/// The trail behind a fighter's weapon; a fading fighter removes it (ReciduShaderFadeout). The
/// trail sections (TronTrailSection) are drawn by a renderer the stand-in does not have, so it
/// holds nothing the code reads.
/// </summary>
public class WeaponTrail : MonoBehaviour
{
}
