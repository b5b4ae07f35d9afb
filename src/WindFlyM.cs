using UnityEngine;
using Logic;

/// <summary>
/// The wind knock-up of FlyDamageCtr: its steps up, up_stop, down, down_stop and back play the
/// clip "&lt;step&gt;_ani" of the animation's row for "&lt;step&gt;_len" milliseconds, the way FlyAwayM plays
/// the steps of a knock-back. No table of wind knock-ups exists in the project (see README), so
/// GetAniInfo finds no row and every step takes FlyAwayM's fallback time.
/// </summary>
public static class WindFlyM
{
	public static IRow GetAniInfo(string aniName)
	{
		return null;
	}

	public static float Play(GameObject ob, string step, IRow row)
	{
		return FlyAwayM.Play(ob, step, row);
	}
}
