using UnityEngine;

/// <summary>
/// Plays the animation of an object (a glint on the login screen, a fruit in the talent farm) again
/// and again, waiting a random min to max seconds between two plays.
/// </summary>
public class RandomEffectCtr : MonoBehaviour
{
	public int min = 3;
	public int max = 8;

	float wait = -1f;

	public static void StartRandomShow(GameObject ob)
	{
		U3DUtil.Get<RandomEffectCtr>(ob);
	}

	void Update()
	{
		if (wait < 0f)
		{
			wait = Random.Range((float)min, (float)max);
		}
		wait -= Time.deltaTime;
		if (wait > 0f)
		{
			return;
		}
		wait = -1f;
		Animation anim = GetComponentInChildren<Animation>();
		if (anim != null)
		{
			anim.Stop();
			anim.Play();
		}
	}
}
