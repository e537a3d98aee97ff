// Stand-in for the Unity engine: UnityEngine.Debug. Logs go to standard output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogError(object message) { Console.Out.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Out.WriteLine("Exception: " + exception); }

		// Nothing is drawn here.
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
