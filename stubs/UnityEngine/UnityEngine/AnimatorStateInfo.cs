// Stand-in for the Unity engine: UnityEngine.AnimatorStateInfo, the state an Animator is in.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int fullPathHash { get; internal set; }
		public int shortNameHash { get; internal set; }
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
	}
}
