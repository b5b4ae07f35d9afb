using UnityEngine;

/// <summary>
/// The ScaleFade of a sprite played again and again: a new glow starts timeSpace milliseconds after
/// the last one ended, for as long as the component is there (a reward to take, a shining box).
/// </summary>
public class SpriteScaleFade : ScaleFade
{
	public int timeSpace = 2000;

	float wait;

	protected override void Update()
	{
		bool was = isPlaying;
		base.Update();
		if (isPlaying)
		{
			return;
		}
		if (was)
		{
			wait = 0f;
		}
		wait += Time.deltaTime * 1000f;
		if (wait >= timeSpace)
		{
			wait = 0f;
			StartFade();
		}
	}
}
