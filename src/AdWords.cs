/*
 * Gets a handle to a static Android Java class on first call and asks it to run its AdWords setup.
 * Any exception from that call is ignored.
 */
using UnityEngine;

public class AdWords
{
	private static AndroidJavaClass agent;

	private static string JAVA_CLASS = "com.wellevel.www.Wellevel";

	public static void Init()
	{
		if (agent == null)
		{
			agent = new AndroidJavaClass(JAVA_CLASS);
		}
		try
		{
			agent.CallStatic("AdWordsInit");
		}
		catch
		{
		}
	}
}
