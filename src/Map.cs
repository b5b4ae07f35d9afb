/*
 * Holds static map state. FollowControllerInCity divides the map bounds by scale. Init sets bInit,
 * and Leave clears it, including when a Map is destroyed.
 */
using UnityEngine;
using Logic;

public class Map : MonoBehaviour
{
    public Transform ground;
	public Transform building;
	public Transform mask;

    public static float scale = 2f;

    public static bool bInit = false;

	void OnDestroy()
	{
		Scheduler.Call(() =>
		{
			Leave();
		});
	}
	
	public static bool Init()
	{
        bInit = true;
        return bInit;
	}
	
	public static void Leave()
	{
        bInit = false;
	}

    public static void Update()
    {
	
    }


}
