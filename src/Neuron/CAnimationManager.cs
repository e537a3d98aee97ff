using System.Collections.Generic;

namespace Neuron
{
	/// <summary>
	/// Runs every animation added to an element, one step per PerformAnimations call, and drops
	/// it (calling its did-end selector) when it ends. Segmented animations only play while
	/// PlaySegmentedAnims is on, unless they are set to always play.
	/// </summary>
	public class CAnimationManager
	{
		/// <summary>
		/// How many of the engine's own animations (not segmented ones) are running.
		/// </summary>
		public static int mTotalOutOfBoxAnims = 0;

		/// <summary>
		/// Raised when a segmented animation is added; lowered after the next animation step.
		/// </summary>
		public static bool mHasNewSegmentedAnims = false;

		private static CAnimationManager _instance = null;

		private List<CAnimation> mAnimations;
		private bool mIsPaused;
		private bool mPlaySegmentedAnims;

		public CAnimationManager()
		{
			mAnimations = new List<CAnimation>();
			mIsPaused = false;
			mPlaySegmentedAnims = true;
		}

		public static CAnimationManager Instance()
		{
			if (_instance == null)
			{
				_instance = new CAnimationManager();
			}
			return _instance;
		}

		/// <summary>
		/// Drops every animation but keeps the same manager.
		/// </summary>
		public void DeleteInstance()
		{
			mAnimations.Clear();
			mIsPaused = false;
			mTotalOutOfBoxAnims = 0;
			mHasNewSegmentedAnims = false;
		}

		public bool PlaySegmentedAnims
		{
			get { return mPlaySegmentedAnims; }
			set { mPlaySegmentedAnims = value; }
		}

		public void SetPaused(bool inIsPaused)
		{
			mIsPaused = inIsPaused;
		}

		public void AddAnimation(CAnimation inAnimation, CRenderElement inReceiver)
		{
			if (inAnimation != null && !mAnimations.Contains(inAnimation))
			{
				inAnimation.Retain();
				inAnimation.SetAnimationReceiver(inReceiver);
				mAnimations.Add(inAnimation);
				if (inAnimation is CSegmentedAnimation)
				{
					mHasNewSegmentedAnims = true;
				}
				else
				{
					mTotalOutOfBoxAnims++;
				}
			}
		}

		public void RemoveAnimation(CAnimation inAnimation, CRenderElement inReceiver)
		{
			int index = mAnimations.IndexOf(inAnimation);
			if (index >= 0 && inAnimation.GetAnimationReceiver() == inReceiver)
			{
				Drop(index);
			}
		}

		public void RemoveAllAnimationsForReceiver(CRenderElement inReceiver)
		{
			for (int i = mAnimations.Count - 1; i >= 0; i--)
			{
				if (mAnimations[i].GetAnimationReceiver() == inReceiver)
				{
					Drop(i);
				}
			}
		}

		public List<CAnimation> GetAnimationsForReceiver(CRenderElement inReceiver)
		{
			List<CAnimation> animations = new List<CAnimation>();
			for (int i = 0; i < mAnimations.Count; i++)
			{
				if (mAnimations[i].GetAnimationReceiver() == inReceiver)
				{
					animations.Add(mAnimations[i]);
				}
			}
			return animations;
		}

		/// <summary>
		/// Advances every running animation by inDelta seconds. Ended animations are dropped
		/// before their did-end selector runs, so the selector may add new ones.
		/// </summary>
		public void PerformAnimations(float inDelta, bool shouldForce)
		{
			if (mIsPaused && !shouldForce)
			{
				return;
			}
			List<CAnimation> running = new List<CAnimation>(mAnimations);
			for (int i = 0; i < running.Count; i++)
			{
				CAnimation animation = running[i];
				if (!mAnimations.Contains(animation) || animation.IsPaused())
				{
					continue;
				}
				if (animation is CSegmentedAnimation && !mPlaySegmentedAnims && !animation.AlwaysPlay)
				{
					continue;
				}
				if (animation.UpdateAnimation(inDelta))
				{
					int index = mAnimations.IndexOf(animation);
					if (index >= 0)
					{
						animation.Retain();
						Drop(index);
						animation.CallDidEndSelector();
						animation.Release();
					}
				}
			}
			mHasNewSegmentedAnims = false;
		}

		private void Drop(int inIndex)
		{
			CAnimation animation = mAnimations[inIndex];
			mAnimations.RemoveAt(inIndex);
			if (!(animation is CSegmentedAnimation))
			{
				mTotalOutOfBoxAnims--;
			}
			animation.Release();
		}
	}
}
