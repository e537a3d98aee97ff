// Stand-in for the Unity engine: UnityEngine.Time. The player loop advances game time by a fixed step
// each frame; realtimeSinceStartup is the real time since the run started.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch sClock = Stopwatch.StartNew();
		static float sUnscaledDeltaTime;

		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get { return sUnscaledDeltaTime * timeScale; } }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void NextFrame(float inDelta)
		{
			sUnscaledDeltaTime = inDelta;
			time += inDelta * timeScale;
			unscaledTime += inDelta;
			frameCount++;
		}

		internal static void Reset()
		{
			sUnscaledDeltaTime = 0f;
			time = 0f;
			unscaledTime = 0f;
			frameCount = 0;
			timeScale = 1f;
			sClock.Restart();
		}
	}
}
