// Stand-in for the Unity engine: UnityEngine.Screen, a 1024x768 landscape screen (the size the game's
// views are laid out for); the host may set another size with SetResolution.
namespace UnityEngine
{
	public sealed class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static float dpi { get; set; } = 320f;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}
}
