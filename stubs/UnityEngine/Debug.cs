// Stand-in for the Unity engine: Debug, writing to the console's error stream (standard output
// stays for the start program's answers).
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public sealed class Debug
	{
		static readonly object gate = new object();

		// Every message also goes here (the start program and tests may watch the log).
		public static event Action<LogType, string> Logged;

		/// <summary>
		/// The context object is ignored here, whereas Unity uses it to link the console entry to
		/// that object.
		/// </summary>
		static void Write(LogType type, object message, Object context)
		{
			string text = message == null ? "Null" : message.ToString();
			lock (gate)
			{
				Console.Error.WriteLine(type == LogType.Log ? text : type + ": " + text);
			}
			Action<LogType, string> h = Logged;
			if (h != null)
				h(type, text);
		}

		public static void Log(object message) { Write(LogType.Log, message, null); }
		public static void Log(object message, Object context) { Write(LogType.Log, message, context); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message, context); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception, null); }
		public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception, context); }

		/// <summary>
		/// These draw nothing, unlike Unity, which shows the lines in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
