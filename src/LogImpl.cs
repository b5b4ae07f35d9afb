using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The log behind App.log. Every line goes to the engine console and is kept in debugLogList,
/// which GDLog shows in its window. Print writes a plain line, Trace a line tagged with the file
/// that wrote it, Error an error line, To a finished message for a file.
/// </summary>
public class LogImpl
{
    public List<string> debugLogList = new List<string>();

    public void Print(string fmt, params object[] args)
    {
        Add(Format(fmt, args), false);
    }

    public void Trace(string file, string fmt, params object[] args)
    {
        Add(string.Format("[{0}] {1}", file, Format(fmt, args)), false);
    }

    public void Error(string file, string fmt, params object[] args)
    {
        Add(string.Format("[{0}] {1}", file, Format(fmt, args)), true);
    }

    public void To(string file, string msg)
    {
        Add(string.Format("[{0}] {1}", file, msg), false);
    }

    // A line given without arguments is written as it is, so braces in it are kept.
    static string Format(string fmt, object[] args)
    {
        if (args == null || args.Length == 0)
            return fmt;
        return string.Format(fmt, args);
    }

    void Add(string line, bool error)
    {
        debugLogList.Add(line);
        if (error)
            Debug.LogError(line);
        else
            Debug.Log(line);
    }
}
