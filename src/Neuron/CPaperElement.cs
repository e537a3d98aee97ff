using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A page of a book: opening turns it over (flip started, it folds shut: its x scale goes
	/// to 0, flip ended), unless it may not be flipped; flipping lays a page down from the fold
	/// and restoring unfolds it (restored), each over a short scale animation, the selectors
	/// called with the page.
	/// </summary>
	public class CPaperElement : CRenderElement
	{
		public const float kFlipDuration = 0.3f;

		protected int mPaperIndex;
		protected bool mCanFlipPage = true;
		protected EPaperSides mPaperSide = EPaperSides.ePaperSideRight;
		protected object mHandlerTarget;
		protected CSelectorWithParam mPaperFlipStarted;
		protected CSelectorWithParam mPaperFlipEnded;
		protected CSelectorWithParam mPaperRestored;

		public CRenderElement renderElement
		{
			get { return this; }
		}

		public void SetPaperIndex(int inIndex)
		{
			mPaperIndex = inIndex;
		}

		public int GetPaperIndex()
		{
			return mPaperIndex;
		}

		public void SetCanFlipPage(bool inCanFlip)
		{
			mCanFlipPage = inCanFlip;
		}

		public void SetPaperSide(EPaperSides inSide)
		{
			mPaperSide = inSide;
		}

		public void SetHandlerTarget(object inTarget)
		{
			mHandlerTarget = inTarget;
		}

		public void SetPaperFlipStarted(CSelectorWithParam inSelector)
		{
			mPaperFlipStarted = inSelector;
		}

		public void SetPaperFlipEnded(CSelectorWithParam inSelector)
		{
			mPaperFlipEnded = inSelector;
		}

		public void SetPaperRestored(CSelectorWithParam inSelector)
		{
			mPaperRestored = inSelector;
		}

		public void FlipPage()
		{
			SetScaleValue(CGeometry.CPointMake(0, 1));
			Fold(1, mPaperRestored);
		}

		public void OpenPage()
		{
			if (!mCanFlipPage)
			{
				return;
			}
			if (mPaperFlipStarted != null)
			{
				mPaperFlipStarted(this);
			}
			Fold(0, mPaperFlipEnded);
		}

		public void RestorePage()
		{
			Fold(1, mPaperRestored);
		}

		public void resetScaleToChild()
		{
			SetScaleValue(CGeometry.CPointMake(1, 1));
		}

		private void Fold(float inEndScaleX, CSelectorWithParam inSelector)
		{
			RemoveAllAnimations();
			CScaleAnimation fold = new CScaleAnimation().Init(kFlipDuration, GetScaleValue(), CGeometry.CPointMake(inEndScaleX, 1));
			if (inSelector != null)
			{
				fold.SetAnimationDidEndSelector(inAnimation => inSelector(this));
			}
			AddAnimation(fold);
			fold.Release();
		}
	}
}
