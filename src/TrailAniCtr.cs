/*
 * Weapon trail component that StandAction asks to hide; Play calls UpdateWeaponTrailInfo.
 */
using UnityEngine;

public class TrailAniCtr : MonoBehaviour
{
	private const float trailTime = 0.8f;
	
	public void UpdateWeaponTrailInfo()
	{
	}
	
	public void Play()
	{
		UpdateWeaponTrailInfo();
	}
	
	public void Hide()
	{
	}
}
