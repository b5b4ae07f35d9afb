// Stand-in for the Facebook SDK (FB) and the component that bridges the game to it (FaceBookApi):
// the calls the project makes. There is no Facebook on this machine: no one is ever logged in,
// sign-in fails, the user's info stays empty and a share reports failure, so the game's own
// account login is the way in.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FB
{
	public static bool IsLoggedIn
	{
		get { return false; }
	}
}

public class FaceBookApi : MonoBehaviour
{
	/// <summary>The logged-in user's fields ("id", "email", ...): empty while no one is logged in.</summary>
	public Dictionary<string, object> userInfo = new Dictionary<string, object>();

	public static void Login()
	{
		Debug.LogWarning("Facebook sign-in is not available on this device");
	}

	/// <summary>Calls back with false: nothing can be shared while no one is logged in.</summary>
	public static void Share(string link, string linkName, string text, string description, string caption, Action<object> callback)
	{
		if (callback != null)
			callback(false);
	}
}
