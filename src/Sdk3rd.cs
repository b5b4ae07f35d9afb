using System;
using UnityEngine;

/// <summary>
/// Persistent holder of the active platform SDK. It renames its GameObject to "vellano", most
/// likely so native code can find it by that name.
/// </summary>
public class Sdk3rd : MonoBehaviour
{
	public static SdkBase instance;

	private static string _lastLoginPlatform = string.Empty;

	public static bool isLoad
	{
		get
		{
			if (instance == null)
			{
				return false;
			}
			return instance.bInit;
		}
	}

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		base.gameObject.name = "vellano";
		base.gameObject.AddComponent<VellaNo>();
		// The SDK installed here is always IXRINIA_GOOGLEPLAY.
		instance = base.gameObject.AddComponent<IXRINIA_GOOGLEPLAY>();
		base.gameObject.AddComponent<ADSupport>();
	}

	public static void RecordLoginPlatform(string platform)
	{
		_lastLoginPlatform = platform;
	}

	public static bool CheckLoginPlatform(string platform)
	{
		// The comparison ignores case and uses the current culture.
		return string.Equals(platform, _lastLoginPlatform, StringComparison.CurrentCultureIgnoreCase);
	}

	public static string GetLoginPlatform()
	{
		return _lastLoginPlatform;
	}

	public static void OnEvent(string type, string value)
	{
		if (instance != null)
		{
			instance.OnEvent(type, value);
		}
	}
}
