// Stand-in for the Unity engine: UnityEngine.RuntimeAnimatorController; it holds its name and clips.
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}
}
