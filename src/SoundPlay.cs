using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds: short effects ("ef_btn_001") and the background music of a scene or
/// event, whose file GetSoundFile gives. Only one music plays at a time; an effect that is still
/// playing is not started twice unless asked (PlayAgain, PlayWithoutCheckDup). The engine stand-in
/// has no audio output, so a sound is kept as playing until its clip's length has passed (a loop
/// until it is stopped).
/// </summary>
public static class SoundPlay
{
	class Playing
	{
		public AudioClip clip;
		public bool loop;
		public bool music;
		public float end;
	}

	static bool enable = true;
	static bool listening = true;
	static List<Playing> playing = new List<Playing>();

	/// <summary>Sound on or off; turning it off stops what plays.</summary>
	public static bool Enable
	{
		get { return enable; }
		set
		{
			enable = value;
			if (!enable)
			{
				Stop();
			}
		}
	}

	/// <summary>Whether the sounds are heard (the audio listener); what plays keeps playing.</summary>
	public static void EnableAudioLister(bool enable)
	{
		listening = enable;
	}

	/// <summary>The sound file of a scene or an event: the file of that name under music/.</summary>
	public static string GetSoundFile(string name)
	{
		return name;
	}

	public static void Play(string file)
	{
		Play(file, false, false);
	}

	public static void Play(string file, bool loop)
	{
		Play(file, loop, false);
	}

	public static void Play(string file, bool loop, bool music)
	{
		Play(MusicPool.Pop(file), loop, music);
	}

	public static void Play(AudioClip clip, bool loop, bool music)
	{
		if (clip != null && IsPlaying(clip.name))
		{
			return;
		}
		PlayWithoutCheckDup(clip, loop, music);
	}

	/// <summary>Plays the effect from its start even if it is still playing.</summary>
	public static void PlayAgain(string file)
	{
		Stop(file);
		PlayWithoutCheckDup(MusicPool.Pop(file), false, false);
	}

	public static void PlayWithoutCheckDup(AudioClip clip, bool loop, bool music)
	{
		if (!enable || clip == null)
		{
			return;
		}
		if (music)
		{
			playing.RemoveAll(p => p.music);
		}
		Playing s = new Playing();
		s.clip = clip;
		s.loop = loop;
		s.music = music;
		s.end = Time.realtimeSinceStartup + clip.length;
		playing.Add(s);
	}

	static bool IsPlaying(string file)
	{
		Forget();
		return playing.Exists(p => p.clip.name == file);
	}

	/// <summary>Stops every sound.</summary>
	public static void Stop()
	{
		playing.Clear();
	}

	/// <summary>Stops every sound, the music fading out over fadeTime seconds.</summary>
	public static void Stop(float fadeTime)
	{
		playing.RemoveAll(p => !p.music);
		foreach (Playing p in playing)
		{
			p.loop = false;
			p.end = Mathf.Min(p.end, Time.realtimeSinceStartup + fadeTime);
		}
	}

	public static void Stop(string file)
	{
		Stop(file, false);
	}

	/// <summary>Stops the sound of that file; with fade, over the next second.</summary>
	public static void Stop(string file, bool fade)
	{
		if (!fade)
		{
			playing.RemoveAll(p => p.clip.name == file);
			return;
		}
		foreach (Playing p in playing)
		{
			if (p.clip.name == file)
			{
				p.loop = false;
				p.end = Mathf.Min(p.end, Time.realtimeSinceStartup + 1f);
			}
		}
	}

	/// <summary>Stops the sound of a scene or an event (see GetSoundFile).</summary>
	public static void StopByType(string name, bool fade)
	{
		Stop(GetSoundFile(name), fade);
	}

	/// <summary>Drops the sounds that have played to their end.</summary>
	static void Forget()
	{
		float now = Time.realtimeSinceStartup;
		playing.RemoveAll(p => p.clip == null || (!p.loop && p.end <= now));
	}
}
