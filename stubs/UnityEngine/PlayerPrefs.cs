// Stand-in for the Unity engine: PlayerPrefs, kept in a JSON file (Host.PlayerPrefsPath; by
// default PlayerPrefs.json beside the program) and written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		internal static readonly string DefaultPath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		internal static string path = DefaultPath;
		static bool loaded;

		internal static void SetPath(string p)
		{
			path = p;
			values.Clear();
			loaded = false;
		}

		internal static void ClearMemory()
		{
			values.Clear();
			loaded = true;
		}

		static void Load()
		{
			if (loaded)
				return;
			loaded = true;
			if (path == null || !File.Exists(path))
				return;
			try
			{
				Dictionary<string, string> d = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
				if (d != null)
					foreach (var kv in d)
						values[kv.Key] = kv.Value;
			}
			catch (JsonException e)
			{
				Debug.LogWarning("PlayerPrefs: cannot read " + path + ": " + e.Message);
			}
		}

		static void Set(string key, string value)
		{
			Load();
			values[key] = value;
			Save();
		}

		static string Get(string key, char kind)
		{
			Load();
			string v;
			if (!values.TryGetValue(key, out v) || v.Length == 0 || v[0] != kind)
				return null;
			return v.Substring(1);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "i" + value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, "s" + (value ?? ""));
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			return Get(key, 's') ?? defaultValue;
		}

		public static bool HasKey(string key)
		{
			Load();
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Load();
			if (values.Remove(key))
				Save();
		}

		public static void Save()
		{
			if (path == null)
				return;
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}
	}
}
