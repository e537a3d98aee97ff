// Stand-in for the Unity engine: UnityEngine.Rendering.ReflectionProbeUsage.
namespace UnityEngine.Rendering
{
	public enum ReflectionProbeUsage
	{
		Off = 0,
		BlendProbes = 1
	}
}
