// Stand-in for the Unity engine: UnityEngine.AnimationEvent, a call an animation clip makes at a time.
namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public string functionName { get; set; } = "";
		public int intParameter { get; set; }
		public float time { get; set; }
	}
}
