using UnityEngine;

// Stand-in for Spine-Unity's SkeletonAnimation, as a renderer stand-in: the component holds its
// skeleton (skin and flip) and animation state (animation names per track); nothing is drawn.
namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		public Skeleton skeleton = new Skeleton(new SkeletonData());
		public AnimationState state = new AnimationState();

		public Skeleton Skeleton
		{
			get { return skeleton; }
		}

		public string AnimationName
		{
			get { return state.GetCurrentName(0); }
		}
	}
}
