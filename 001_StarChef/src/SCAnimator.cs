using Neuron;

namespace StarChef
{
	/// <summary>
	/// Base of an animation played on an element (a dialog opening, for one). Subclasses start
	/// their animations in Start with AnimationWillStart and AnimationDidEnd as handlers; the
	/// will-start handler is told when the first one starts and the did-end handler when the
	/// last running one ends, each with that animation.
	/// </summary>
	public class SCAnimator
	{
		public delegate void AniamtorHandler(object inObject);

		private CRenderElement mAnimationReceiver;
		private AniamtorHandler mWillStartSelector;
		private AniamtorHandler mDidEndSelector;
		private int mRunningCount;

		public SCAnimator()
		{
			mAnimationReceiver = null;
			mWillStartSelector = null;
			mDidEndSelector = null;
			mRunningCount = 0;
		}

		public void SetAnimationReceiver(CRenderElement inReceiver)
		{
			mAnimationReceiver = inReceiver;
		}

		public CRenderElement GetAnimationReceiver()
		{
			return mAnimationReceiver;
		}

		public void SetWillStartSelector(AniamtorHandler inHandler)
		{
			mWillStartSelector = inHandler;
		}

		public void SetDidEndSelector(AniamtorHandler inHandler)
		{
			mDidEndSelector = inHandler;
		}

		public virtual void Start()
		{
		}

		public void AnimationWillStart(CAnimation inAnimation)
		{
			mRunningCount++;
			if (mRunningCount == 1 && mWillStartSelector != null)
			{
				mWillStartSelector(inAnimation);
			}
		}

		public void AnimationDidEnd(CAnimation inAnimation)
		{
			if (mRunningCount > 0)
			{
				mRunningCount--;
				if (mRunningCount == 0 && mDidEndSelector != null)
				{
					mDidEndSelector(inAnimation);
				}
			}
		}
	}
}
