// Stand-in for the Unity engine: UnityEngine.RuntimePlatform.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		Android = 11
	}
}
