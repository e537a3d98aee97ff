using System.Collections.Generic;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A row of elements with the selected one in the middle, scaled up and moved by the
	/// info's y displacement; the others sit a gap apart on each side, and those more than the
	/// visible count away from the selected one are hidden.
	/// </summary>
	public class CCoverFlowElement : CRenderElement
	{
		protected CoverFlowInfo mInfo = new CoverFlowInfo();
		protected List<CRenderElement> mElements = new List<CRenderElement>();
		protected CCoverFlowDelegate mDelegate;
		protected int mSelectedIndex;
		protected bool mIsActive = true;
		protected bool mIsAnimating;

		public CRenderElement renderElement
		{
			get { return this; }
		}

		public void SetDelegate(CCoverFlowDelegate inDelegate)
		{
			mDelegate = inDelegate;
		}

		public void InitializeAndCreateCoverFlowElements(CoverFlowInfo inInfo, List<CRenderElement> inElements)
		{
			ResetCoverFlow();
			mInfo = inInfo;
			for (int i = 0; i < inElements.Count; i++)
			{
				mElements.Add(inElements[i]);
				AddChild(inElements[i], false);
			}
			LayoutElements();
			// The cover flow takes the touches on it: a tap on an element beside the selected one
			// slides to that element.
			m_TouchesBeganOverride = (inTouches, inEvent) => m_IsTouchBeginHandled = mIsActive;
			m_TouchesEndedOverride = CoverFlowTouchesEnded;
		}

		private bool CoverFlowTouchesEnded(List<CTouch> inTouches, CEvent inEvent)
		{
			// Only a touch that began on the cover flow ends here.
			bool handled = m_IsTouchBeginHandled;
			m_IsTouchBeginHandled = false;
			for (int i = 0; handled && i < mElements.Count; i++)
			{
				if (i != mSelectedIndex && mElements[i].IsVisible() && CGeometry.CRectContainsPoint(mElements[i].GetTouchRect(), inTouches[0].currentPoint))
				{
					CoverFlowSlideToIndex(i, 0);
					break;
				}
			}
			if (handled && mDelegate != null)
			{
				mDelegate.CoverFlowTouchesEnded();
			}
			return handled;
		}

		public void ResetCoverFlow()
		{
			for (int i = 0; i < mElements.Count; i++)
			{
				RemoveChild(mElements[i]);
			}
			mElements.Clear();
			mSelectedIndex = 0;
			mIsAnimating = false;
		}

		public void SetActiveState(bool inIsActive)
		{
			mIsActive = inIsActive;
		}

		/// <summary>
		/// Selects element inOffset without telling the delegate.
		/// </summary>
		public void SetOffset(long inOffset)
		{
			mSelectedIndex = (int)Mathf.Clamp(inOffset, 0, System.Math.Max(0, mElements.Count - 1));
			LayoutElements();
		}

		public int GetOffset()
		{
			return mSelectedIndex;
		}

		public void SetSlideAnimation()
		{
			LayoutElements();
		}

		public bool GetIsCoverFlowAnimating()
		{
			return mIsAnimating;
		}

		/// <summary>
		/// Selects element inIndex and tells the delegate (will start, reached, selected).
		/// </summary>
		public void CoverFlowSlideToIndex(int inIndex, float inSpeed)
		{
			if (!mIsActive || mElements.Count == 0)
			{
				return;
			}
			int index = Mathf.Clamp(inIndex, 0, mElements.Count - 1);
			if (mDelegate != null)
			{
				mDelegate.WillStartToMoveToIndex(index);
			}
			mSelectedIndex = index;
			LayoutElements();
			if (mDelegate != null)
			{
				mDelegate.ReachedToIndex(index);
				mDelegate.SelectedCoverFlowElementIndex(index);
			}
		}

		private void LayoutElements()
		{
			CRect frame = GetFrame();
			for (int i = 0; i < mElements.Count; i++)
			{
				int distance = i - mSelectedIndex;
				bool isSelected = distance == 0;
				float scale = isSelected ? mInfo.elementScaleValue : 1.0f;
				float x = frame.size.width * 0.5f + distance * mInfo.gapBetweenElement - mInfo.elementSize.width * 0.5f;
				float y = frame.size.height * 0.5f - mInfo.elementSize.height * 0.5f + (isSelected ? mInfo.elementYDisplacementValue : 0);
				CRenderElement element = mElements[i];
				element.SetFrame(CGeometry.CRectMake(x, y, mInfo.elementSize.width, mInfo.elementSize.height), false);
				element.SetScaleValue(CGeometry.CPointMake(scale, scale));
				element.SetIsVisible(Mathf.Abs(distance) <= mInfo.visibleCountOfElementInOneEnd);
			}
		}
	}
}
