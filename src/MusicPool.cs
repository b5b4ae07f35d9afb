using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sounds loaded so far, by file name: Pop gives the clip of a file under music/, loading it
/// the first time.
/// </summary>
public static class MusicPool
{
	static Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	public static void Init()
	{
		clips.Clear();
	}

	public static AudioClip Pop(string file)
	{
		if (string.IsNullOrEmpty(file))
		{
			return null;
		}
		AudioClip clip;
		if (!clips.TryGetValue(file, out clip) || clip == null)
		{
			clip = Resources.Load("music/" + file, typeof(AudioClip)) as AudioClip;
			if (clip != null)
			{
				clip.name = file;
			}
			clips[file] = clip;
		}
		return clip;
	}
}
