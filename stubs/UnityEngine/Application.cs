// Stand-in for the Unity engine: Application (levels, paths, platform), Screen, SystemInfo,
// Caching and Profiler with the plain values of a desktop player.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer = 2,
		IPhonePlayer = 8,
		Android = 11
	}

	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4
	}

	public sealed class Application
	{
		static string streamingAssets;

		public static string loadedLevelName { get; private set; } = "";
		public static bool isPlaying { get { return true; } }
		public static bool isWebPlayer { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string absoluteURL { get { return ""; } }

		// A StreamingAssets folder beside the program, else src/StreamingAssets found upward from the
		// current directory; settable.
		public static string streamingAssetsPath
		{
			get
			{
				if (streamingAssets == null)
					streamingAssets = Host.FindFolder(Path.Combine("src", "StreamingAssets"), "StreamingAssets", true);
				return streamingAssets;
			}
			set { streamingAssets = value; }
		}

		public static void LoadLevel(string name)
		{
			Host.LoadScene(name);
		}

		public static void LoadLevel(int index)
		{
			Host.LoadScene(Host.SceneName(index));
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Host.LoadScene(name);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Host.LoadScene(Host.SceneName(index));
		}

		internal static void SetLoadedLevel(string name)
		{
			loadedLevelName = name;
		}

		internal static void ResetLevel()
		{
			streamingAssets = null;
			loadedLevelName = "";
		}

		public static void Quit()
		{
			Host.QuitRequested = true;
		}

		// A desktop player opens no browser and runs no page script.
		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
		}

		public static void ExternalEval(string script)
		{
		}
	}

	public sealed class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; } = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public sealed class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return 4096; } }
	}

	// Nothing is cached: asset bundles are read where they lie.
	public sealed class Caching
	{
		public static bool IsVersionCached(string url, int version)
		{
			return false;
		}
	}

	public sealed class Profiler
	{
		public static int GetRuntimeMemorySize(Object o)
		{
			return 0;
		}
	}
}
