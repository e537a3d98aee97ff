// Stand-in for the Unity engine: UnityEngine.AnimatorClipInfo, a clip an Animator plays and its weight.
namespace UnityEngine
{
	public struct AnimatorClipInfo
	{
		public AnimationClip clip { get; internal set; }
	}
}
