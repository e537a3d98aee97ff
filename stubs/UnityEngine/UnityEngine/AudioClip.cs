// Stand-in for the Unity engine: UnityEngine.AudioClip; nothing sounds here.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
