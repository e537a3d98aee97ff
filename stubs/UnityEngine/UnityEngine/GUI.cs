// Stand-in for the Unity engine: UnityEngine.GUI (immediate-mode GUI). Taps reach the game as touches,
// so no GUI button is ever pressed.
namespace UnityEngine
{
	public sealed class GUI
	{
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
	}
}
