using Neuron;

namespace StarChef
{
	/// <summary>
	/// Base of an animation played on an element (a dialog opening, for one): keeps the element it
	/// animates and the will-start and did-end handlers set on it; subclasses start their
	/// animations in Start.
	/// </summary>
	public class SCAnimator
	{
		public delegate void AniamtorHandler(object inObject);

		private CRenderElement mAnimationReceiver;
		private AniamtorHandler mWillStartSelector;
		private AniamtorHandler mDidEndSelector;

		public SCAnimator()
		{
			mAnimationReceiver = null;
			mWillStartSelector = null;
			mDidEndSelector = null;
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
	}
}
