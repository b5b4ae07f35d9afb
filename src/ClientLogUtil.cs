/*
 * Static logging entry points keyed by an integer id, with an optional message text.
 */
using UnityEngine;

public class ClientLogUtil
{
    public static string logUrl = "https://logs.example/log.php";
    public static void Log(int id)
    {
    }

    public static void Log(int id, string msg)
    {
    }
}
