// Stand-in for the ad-tracking plugin bridge (ADSupport: install attribution and conversion events
// sent to the ad networks' native SDKs): the calls the project makes. Ads are off on this machine:
// nothing is recorded and nothing is sent.
using UnityEngine;

public class ADSupport : MonoBehaviour
{
	public static void ActivateAD(string step, string serverId, string account, string charName)
	{
	}

	public static void TrackEvent(string eventName, string value, string currency)
	{
	}
}
