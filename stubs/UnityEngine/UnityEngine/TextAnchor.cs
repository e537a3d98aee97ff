// Stand-in for the Unity engine: UnityEngine.TextAnchor.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft = 0,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5
	}
}
