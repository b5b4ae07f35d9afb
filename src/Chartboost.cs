/*
 * Relays app lifecycle events to static methods of one Android Java class, sharing a single lazily
 * created handle. Scheduler calls Init from Awake, Start on start and focus gain, Stop on focus
 * loss, and Destroy from OnDestroy.
 */
using UnityEngine;

public class Chartboost
{
	private static AndroidJavaClass agent;

	private static string JAVA_CLASS = "com.wellevel.www.Wellevel";

	public static void Init()
	{
		// Only the CallStatic sits inside the try, so an exception while creating the handle
		// reaches the caller.
		if (agent == null)
		{
			agent = new AndroidJavaClass(JAVA_CLASS);
		}
		try
		{
			agent.CallStatic("cbInit");
		}
		catch
		{
		}
	}

	public static void Start()
	{
		if (agent == null)
		{
			agent = new AndroidJavaClass(JAVA_CLASS);
		}
		try
		{
			agent.CallStatic("cbStart");
		}
		catch
		{
		}
	}

	public static void Stop()
	{
		if (agent == null)
		{
			agent = new AndroidJavaClass(JAVA_CLASS);
		}
		try
		{
			agent.CallStatic("cbStop");
		}
		catch
		{
		}
	}

	public static void Destroy()
	{
		if (agent == null)
		{
			agent = new AndroidJavaClass(JAVA_CLASS);
		}
		try
		{
			agent.CallStatic("cbDestroy");
		}
		catch
		{
		}
	}

	public static void BackPressed()
	{
		if (agent == null)
		{
			agent = new AndroidJavaClass(JAVA_CLASS);
		}
		try
		{
			agent.CallStatic("cbBackPressed");
		}
		catch
		{
		}
	}
}
