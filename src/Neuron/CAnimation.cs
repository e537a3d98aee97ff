namespace Neuron
{
	/// <summary>
	/// Base of the engine's animations. CAnimationManager runs it on its receiver: after the
	/// delay it calls the will-start selector and captures the start values (Begin), then each
	/// step applies the eased progress (Apply), and at the end it applies the end values and
	/// calls the did-end selector.
	/// </summary>
	public class CAnimation : CRoot
	{
		protected float mDuration;
		protected float mElapsedTime;
		protected float mDelay;
		protected bool mIsStarted;
		protected bool mIsFinished;
		protected bool mIsPaused;
		protected bool mAlwaysPlay;
		protected int mTag;
		protected CRenderElement mInfo;
		protected object mHandlerTarget;
		protected CEaseBase mEase;
		protected CRenderElement mReceiver;
		protected AniamtionHandler mWillStartSelector;
		protected AniamtionHandler mDidEndSelector;

		public bool AlwaysPlay
		{
			get { return mAlwaysPlay; }
			set { mAlwaysPlay = value; }
		}

		public void SetDelay(float inDelay)
		{
			mDelay = inDelay;
		}

		public void SetEase(CEaseBase inEase)
		{
			mEase = inEase;
		}

		public CEaseBase GetEase()
		{
			return mEase;
		}

		public void SetTag(int inTag)
		{
			mTag = inTag;
		}

		public int GetTag()
		{
			return mTag;
		}

		/// <summary>
		/// An element the animation's callbacks need besides the receiver.
		/// </summary>
		public void SetInfo(CRenderElement inInfo)
		{
			mInfo = inInfo;
		}

		public CRenderElement GetInfo()
		{
			return mInfo;
		}

		public void SetIsPaused(bool inIsPaused)
		{
			mIsPaused = inIsPaused;
		}

		public bool IsPaused()
		{
			return mIsPaused;
		}

		public void SetHandlerTarget(object inTarget)
		{
			mHandlerTarget = inTarget;
		}

		public void SetAnimationWillStartSelector(AniamtionHandler inSelector)
		{
			mWillStartSelector = inSelector;
		}

		public void SetAnimationDidEndSelector(AniamtionHandler inSelector)
		{
			mDidEndSelector = inSelector;
		}

		public virtual void SetAnimationReceiver(CRenderElement inReceiver)
		{
			mReceiver = inReceiver;
		}

		public CRenderElement GetAnimationReceiver()
		{
			return mReceiver;
		}

		/// <summary>
		/// Advances the animation by inDelta seconds; returns true once it has ended. The did-end
		/// selector is called by the caller (CAnimationManager) after it has dropped the animation.
		/// </summary>
		public virtual bool UpdateAnimation(float inDelta)
		{
			if (mIsFinished)
			{
				return true;
			}
			if (!PassDelay(ref inDelta))
			{
				return false;
			}
			mElapsedTime += inDelta;
			float progress = mDuration > 0 ? mElapsedTime / mDuration : 1.0f;
			if (progress >= 1.0f)
			{
				progress = 1.0f;
				mIsFinished = true;
			}
			Apply(mEase != null ? mEase.Ease(progress) : progress);
			return mIsFinished;
		}

		/// <summary>
		/// Counts down the delay, then starts the animation once (will-start selector, Begin);
		/// false while it still waits. ioDelta keeps what is left of the step after the delay.
		/// </summary>
		protected bool PassDelay(ref float ioDelta)
		{
			if (mDelay > 0)
			{
				mDelay -= ioDelta;
				if (mDelay > 0)
				{
					return false;
				}
				ioDelta = -mDelay;
				mDelay = 0;
			}
			if (!mIsStarted)
			{
				mIsStarted = true;
				if (mWillStartSelector != null)
				{
					mWillStartSelector(this);
				}
				Begin();
			}
			return true;
		}

		public void CallDidEndSelector()
		{
			if (mDidEndSelector != null)
			{
				mDidEndSelector(this);
			}
		}

		/// <summary>
		/// Captures the start values from the receiver.
		/// </summary>
		protected virtual void Begin()
		{
		}

		/// <summary>
		/// Applies the eased progress, 0 at the start and 1 at the end.
		/// </summary>
		protected virtual void Apply(float inProgress)
		{
		}

		protected static float Lerp(float inFrom, float inTo, float inProgress)
		{
			return inFrom + (inTo - inFrom) * inProgress;
		}
	}
}
