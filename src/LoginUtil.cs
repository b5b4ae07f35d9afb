/*
 * Decides that the official login form is used exactly when SdkBase.is3rd is false, and reports a
 * fixed platform name of "android".
 */
using UnityEngine;

public class LoginUtil
{
	public static bool showOfficial
	{
		get
		{
			return !SdkBase.is3rd;
		}
	}

	public static string platform
	{
		get
		{
			return "android";
		}
	}
}
