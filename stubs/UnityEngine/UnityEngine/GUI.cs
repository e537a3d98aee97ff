// Stand-in for the Unity engine: UnityEngine.GUI (immediate-mode GUI). The stand-in sends no OnGUI, so
// no button is ever pressed.
namespace UnityEngine
{
	public sealed class GUI
	{
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
	}
}
