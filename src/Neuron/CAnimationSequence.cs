using System.Collections.Generic;

namespace Neuron
{
	/// <summary>
	/// Runs its animations one after another on its own receiver; each one's did-end selector
	/// is called when it ends, the sequence's own when the last one ends.
	/// </summary>
	public class CAnimationSequence : CAnimation
	{
		protected List<CAnimation> mAnimations = new List<CAnimation>();
		protected int mCurrentIndex;

		public CAnimationSequence Init(List<CAnimation> inAnimations)
		{
			mAnimations.Clear();
			AddAnimations(inAnimations);
			return this;
		}

		public void AddAnimations(List<CAnimation> inAnimations)
		{
			if (inAnimations != null)
			{
				mAnimations.AddRange(inAnimations);
			}
		}

		public override void SetAnimationReceiver(CRenderElement inReceiver)
		{
			base.SetAnimationReceiver(inReceiver);
			for (int i = 0; i < mAnimations.Count; i++)
			{
				mAnimations[i].SetAnimationReceiver(inReceiver);
			}
		}

		public override bool UpdateAnimation(float inDelta)
		{
			if (mIsFinished)
			{
				return true;
			}
			if (!PassDelay(ref inDelta))
			{
				return false;
			}
			while (mCurrentIndex < mAnimations.Count)
			{
				CAnimation current = mAnimations[mCurrentIndex];
				if (!current.UpdateAnimation(inDelta))
				{
					return false;
				}
				mCurrentIndex++;
				inDelta = 0;
				current.CallDidEndSelector();
			}
			mIsFinished = true;
			return true;
		}
	}
}
