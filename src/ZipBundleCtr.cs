using System.Collections;
using System.IO;
using Logic;
using UnityEngine;

/// <summary>
/// Zip packs of bundles fetched on the way into the main city or the trial tower (FullLoadingUI
/// shows their progress): the pack named after the step, under the bundle address of config.txt,
/// is downloaded once for each client version and unpacked into root, where ResourceCtr reads the
/// bundles by bare file name. Without a bundle address there is nothing to fetch. A failed download
/// leaves its message in error.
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
	/// Folder of the bundles ResourceCtr reads by bare file name: the built-in ones and those the
	/// packs bring.
	/// </summary>
	public static string root
	{
		get { return Application.streamingAssetsPath; }
	}

	/// <summary>
	/// True when the pack for step is being fetched (FullLoadingUI then waits for status 完成); false
	/// when this version has it already or there is no bundle address, and the caller enters at once.
	/// </summary>
	public static bool DownLoad(STEP step)
	{
		totalBytes = 0;
		downloadedBytes = 0;
		unpackProgress = 0;
		error = null;
		string url = GameSetting.GetBundle();
		if (string.IsNullOrEmpty(url) || PlayerPrefs.GetString("zip_" + step) == App.ver)
		{
			status = STATUS.完成;
			return false;
		}
		status = STATUS.下载中;
		Coroutine.DispatchService(_DownLoad(step, url + step + ".zip"));
		return true;
	}

	static IEnumerator _DownLoad(STEP step, string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			totalBytes = downloadedBytes = www.bytes.Length;
			status = STATUS.解压中;
			string zip = Path.GetTempFileName();
			File.WriteAllBytes(zip, www.bytes);
			if (ZipDir.Decompress(zip, root))
			{
				PlayerPrefs.SetString("zip_" + step, App.ver);
				unpackProgress = 100;
			}
			else
			{
				// ZipDir has logged why; the pack's address is what the player is shown.
				error = url;
			}
			File.Delete(zip);
		}
		else
		{
			error = www.error;
		}
		status = STATUS.完成;
	}

	/// <summary>
	/// Forgets the packs fetched, so each is fetched again on its next step.
	/// </summary>
	public static void ClearCache()
	{
		foreach (STEP step in System.Enum.GetValues(typeof(STEP)))
		{
			PlayerPrefs.DeleteKey("zip_" + step);
		}
		totalBytes = 0;
		downloadedBytes = 0;
		unpackProgress = 0;
		error = null;
		status = STATUS.无;
	}
}
