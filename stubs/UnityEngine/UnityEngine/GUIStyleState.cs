// Stand-in for the Unity engine: UnityEngine.GUIStyleState.
namespace UnityEngine
{
	public sealed class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}
}
