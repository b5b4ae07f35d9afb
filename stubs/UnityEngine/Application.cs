// Stand-in for the Unity engine: Application (levels, paths, platform), Screen, SystemInfo,
// Caching and Profiler with the plain values of a desktop player.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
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
		public static int loadedLevel { get; private set; } = -1;
		public static bool isLoadingLevel { get { return false; } }
		public static int levelCount { get { return Host.SceneCount; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }
		public static bool isMobilePlatform { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static string absoluteURL { get { return ""; } }
		public static string srcValue { get { return ""; } }
		public static string unityVersion { get { return "4.6.0f1"; } }
		public static string version { get { return "1.0"; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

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

		public static string dataPath
		{
			get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
		}

		public static string persistentDataPath
		{
			get
			{
				string p = Path.Combine(AppContext.BaseDirectory, "PersistentData");
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static string temporaryCachePath
		{
			get { return Path.GetTempPath(); }
		}

		public static void LoadLevel(string name)
		{
			Host.LoadScene(name, false);
		}

		public static void LoadLevel(int index)
		{
			Host.LoadScene(Host.SceneName(index), false);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Host.LoadScene(name, false);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Host.LoadScene(Host.SceneName(index), false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Host.LoadScene(name, true);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			return Host.LoadScene(name, true);
		}

		internal static void SetLoadedLevel(string name, int index)
		{
			loadedLevelName = name;
			loadedLevel = index;
			Time.levelLoadTime = Time.time;
		}

		internal static void ResetLevel()
		{
			streamingAssets = null;
			loadedLevelName = "";
			loadedLevel = -1;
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

		public static void CaptureScreenshot(string filename)
		{
		}
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
		Unknown = 42
	}

	public sealed class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; } = true;
		public static float dpi { get { return 96f; } }
		public static int sleepTimeout { get; set; }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Landscape;
		public static bool lockCursor { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			SetResolution(width, height, fullscreen);
		}
	}

	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		Landscape = 3,
		LandscapeRight = 4,
		AutoRotation = 5
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public sealed class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceUniqueIdentifier { get { return "desktop-" + Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 512; } }
		public static string graphicsDeviceName { get { return "Stand-in"; } }
	}

	public sealed class Caching
	{
		public static bool IsVersionCached(string url, int version)
		{
			return false;
		}

		public static bool CleanCache()
		{
			return true;
		}
	}

	public sealed class Profiler
	{
		public static bool enabled { get; set; }

		public static int GetRuntimeMemorySize(Object o)
		{
			return 0;
		}

		public static uint usedHeapSize
		{
			get { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }
		}

		public static void BeginSample(string name) { }
		public static void EndSample() { }
	}
}
