/*
 * Sets the playback speed of named clips on this object's Animation, pairing animations[i] with
 * speeds[i], inside a callback that Awake hands to Scheduler.Call.
 */
using UnityEngine;

/// <summary>
///  change the speed of the listed clips on this object's animation
/// </summary>
public class AnimationSpeedSetting : MonoBehaviour
{
    public string[] animations;
    public float[] speeds;

    void Awake()
    {
        Scheduler.Call(() =>
        {
            if (animations == null)
                return;
            Animation anim = this.animation;
            if (anim == null)
                return;

            for (int i = 0; i < animations.Length; i++)
            {
                string name = animations[i];
                // Names with no matching clip are skipped; speeds needs at least as many entries
                // as animations.
                if (anim.GetClip(name) == null)
                    continue;
                anim[name].speed = speeds[i];
            }
        });
    }
}
