/*
 * Forwards tracking calls to static methods of one Android Java class. Each method creates the
 * shared class handle on first use, inside a try that swallows every exception, so a missing class
 * or a failed call stays silent. SendTrackingWithEvent passes its two strings straight through as
 * arguments.
 */
using UnityEngine;

public class Appsflyer
{
	private static AndroidJavaClass agent;

	private static string JAVA_CLASS = "com.wellevel.www.Wellevel";

	public static void Init()
	{
		try
		{
			if (agent == null)
			{
				agent = new AndroidJavaClass(JAVA_CLASS);
			}
			agent.CallStatic("afInit");
		}
		catch
		{
		}
	}

	public static void SendTracking()
	{
		try
		{
			if (agent == null)
			{
				agent = new AndroidJavaClass(JAVA_CLASS);
			}
			agent.CallStatic("afSendTracking");
		}
		catch
		{
		}
	}

	public static void SendTrackingWithEvent(string e, string v)
	{
		try
		{
			if (agent == null)
			{
				agent = new AndroidJavaClass(JAVA_CLASS);
			}
			agent.CallStatic("afSendTrackingWithEvent", e, v);
		}
		catch
		{
		}
	}
}
