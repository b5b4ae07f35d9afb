/*
 * Matches an animation name against anis and, on the first match, loads the sound named at the
 * same index in sounds and plays it once if the clip exists.
 */
using UnityEngine;

/// <summary>
/// 控制动作对应的音效。
/// </summary>
[AddComponentMenu("Sound/动作音效")]
public class AnimationSoundCtr : MonoBehaviour {
    public string[] anis = null;
    public string[] sounds = null;
	
	public void Play(string ani)
	{
		if (anis == null) 
		{
			return;
		}
		
		for (int i = 0; i < anis.Length; i++) 
		{
			if (anis[i] == ani) 
			{
				AudioClip clip = ModelPreLoader.GetSound(sounds[i]);
				if(clip != null)
					SoundPlay.Play(clip, false, false);
				break;
			}
		}
    }
}
