using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads the text the client ships: files under StreamingAssets (config.txt, agency.txt,
/// config3rd.ini, the announcement and agreements) and text resources loaded by path (etc/game/...).
/// A file or resource that is not there reads as empty.
/// </summary>
public static class FileUtil2
{
    public static string StreamingAssetsPath
    {
        get { return Application.streamingAssetsPath; }
    }

    // A relative path (combatview.txt, the combat preview's) is read under StreamingAssets.
    public static string ReadFile(string path)
    {
        if (!Path.IsPathRooted(path))
            path = Path.Combine(StreamingAssetsPath, path);
        if (!File.Exists(path))
            return string.Empty;
        return File.ReadAllText(path);
    }

    public static string[] ReadLines(string path)
    {
        return SplitLines(ReadFile(path));
    }

    public static string ReadResourceFile(string path)
    {
        TextAsset asset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
        if (asset == null)
            return string.Empty;
        return asset.text;
    }

    public static string[] ReadResourceLines(string path)
    {
        return SplitLines(ReadResourceFile(path));
    }

    // Lines end in "\n" or "\r\n"; a final line break adds no empty line.
    static string[] SplitLines(string text)
    {
        if (string.IsNullOrEmpty(text))
            return new string[0];
        string[] lines = text.Replace("\r\n", "\n").Split('\n');
        if (lines[lines.Length - 1].Length == 0)
            Array.Resize(ref lines, lines.Length - 1);
        return lines;
    }
}
