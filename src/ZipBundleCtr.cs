using UnityEngine;

/// <summary>
/// Zip packs of bundles fetched on the way into the main city or the trial tower (FullLoadingUI
/// shows their progress). This client ships no packs for any step: its bundles come one by one
/// through ResourceCtr, and those of the built-in lists (HideDownload) lie under root. So DownLoad
/// has nothing to fetch, reports it by returning false, and leaves the status done without error.
/// </summary>
public static class ZipBundleCtr
{
	public enum STATUS
	{
		无,
		下载中,
		解压中,
		完成,
	}

	public enum STEP
	{
		主城,
		试炼塔,
	}

	public static STATUS status = STATUS.无;
	public static string error = null;
	public static int totalBytes = 0;
	public static int downloadedBytes = 0;
	public static int unpackProgress = 0;

	/// <summary>
	/// Folder of the built-in bundles ResourceCtr reads by bare file name.
	/// </summary>
	public static string root
	{
		get { return Application.streamingAssetsPath; }
	}

	/// <summary>
	/// True when a pack for step is being fetched (FullLoadingUI then waits for status 完成); false
	/// when the step needs none, and the caller enters at once.
	/// </summary>
	public static bool DownLoad(STEP step)
	{
		totalBytes = 0;
		downloadedBytes = 0;
		unpackProgress = 0;
		error = null;
		status = STATUS.完成;
		return false;
	}

	/// <summary>
	/// No pack is kept on this client, so only the download state is reset.
	/// </summary>
	public static void ClearCache()
	{
		totalBytes = 0;
		downloadedBytes = 0;
		unpackProgress = 0;
		error = null;
		status = STATUS.无;
	}
}
