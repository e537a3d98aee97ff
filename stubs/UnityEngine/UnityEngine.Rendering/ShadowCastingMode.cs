// Stand-in for the Unity engine: UnityEngine.Rendering.ShadowCastingMode.
namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off = 0,
		On = 1
	}
}
