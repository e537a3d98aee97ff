// Stand-in for the Unity engine: UnityEngine.TextAlignment.
namespace UnityEngine
{
	public enum TextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2
	}
}
