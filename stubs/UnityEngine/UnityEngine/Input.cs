// Stand-in for the Unity engine: UnityEngine.Input. It reports the touches and the key that the host
// fed for the current frame.
namespace UnityEngine
{
	public static class Input
	{
		static Touch[] sTouches = new Touch[0];
		static KeyCode sKeyDown;

		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount { get { return sTouches.Length; } }
		public static Touch[] touches { get { return (Touch[])sTouches.Clone(); } }
		public static Touch GetTouch(int index) { return sTouches[index]; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == sKeyDown; }

		internal static void SetTouches(Touch[] inTouches) { sTouches = inTouches; }
		internal static void SetKeyDown(KeyCode inKey) { sKeyDown = inKey; }
	}
}
