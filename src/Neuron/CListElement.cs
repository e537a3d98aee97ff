using System.Collections.Generic;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A scrolling grid of items that its delegate gives: ListElementItemOrder tells how many
	/// rows (x) and columns (y), ListElementItemSize their size, ListElementItemAtIndex each
	/// item. Item (x, y) sits at (border + y * (width + horizontal padding), border + x *
	/// (height + vertical padding)) in the list, moved by the scroll offset. A vertical list
	/// scrolls along its rows, a horizontal one along its columns.
	/// </summary>
	public class CListElement : CRenderElement
	{
		protected LISTDIR mListDirection = LISTDIR.eLIST_VERTICAL;
		protected CListElementDelegate mDelegate;
		protected CSelectorWithParam mScrollDelegate;
		protected float mHorizontalPadding;
		protected float mVerticalPadding;
		protected float mHorizontalBorderPadding;
		protected float mVerticalBorderPadding;
		protected bool mCanScroll = true;
		protected bool mIsListEnabled = true;
		protected bool mAutoLoad = true;
		protected CPoint mItemOrder;
		protected CSize mItemSize;
		protected CPoint mContentOffset;
		protected Dictionary<long, CRenderElement> mItems = new Dictionary<long, CRenderElement>();
		private CPoint mCurrentIndex = CGeometry.CPointMake(0, 0);
		private CControlElement mControlElement;

		public CRenderElement renderElement
		{
			get { return this; }
		}

		/// <summary>
		/// The control beside the list (made on first use), for touch targets.
		/// </summary>
		public CControlElement controlElement
		{
			get
			{
				if (mControlElement == null)
				{
					mControlElement = GetComponent<CControlElement>();
					if (mControlElement == null)
					{
						mControlElement = gameObject.AddComponent<CControlElement>();
					}
				}
				return mControlElement;
			}
		}

		public LISTDIR ListDirection
		{
			get { return mListDirection; }
			set { mListDirection = value; }
		}

		public LISTDIR GetListDirection()
		{
			return mListDirection;
		}

		/// <summary>
		/// Sets the delegate; with auto load on, the items are loaded when the list starts, after
		/// its set-up.
		/// </summary>
		public void SetDelegate(CListElementDelegate inDelegate)
		{
			mDelegate = inDelegate;
			mElementType = ElementType.ListElement;
		}

		public new void Start()
		{
			bool isFirstStart = !mIsStarted;
			base.Start();
			if (isFirstStart && mAutoLoad)
			{
				ReloadData();
			}
		}

		public void SetAutoLoad(bool inAutoLoad)
		{
			mAutoLoad = inAutoLoad;
		}

		public void SetScrollDelegate(CSelectorWithParam inDelegate)
		{
			mScrollDelegate = inDelegate;
		}

		public void SetHorizontalPadding(float inPadding)
		{
			mHorizontalPadding = inPadding;
			LayoutItems();
		}

		public float GetHorizontalPadding()
		{
			return mHorizontalPadding;
		}

		public void SetVerticalPadding(float inPadding)
		{
			mVerticalPadding = inPadding;
			LayoutItems();
		}

		public float GetVerticalPadding()
		{
			return mVerticalPadding;
		}

		public void SetHorizontalBorderPadding(float inPadding)
		{
			mHorizontalBorderPadding = inPadding;
			LayoutItems();
		}

		public void SetVerticalBorderPadding(float inPadding)
		{
			mVerticalBorderPadding = inPadding;
			LayoutItems();
		}

		public void SetCanScroll(bool inCanScroll)
		{
			mCanScroll = inCanScroll;
		}

		public bool CanScroll()
		{
			return mCanScroll;
		}

		public void SetListEnable(bool inEnable)
		{
			mIsListEnabled = inEnable;
			controlElement.SetIsActive(inEnable);
		}

		public CPoint GetItemOrder()
		{
			return mItemOrder;
		}

		/// <summary>
		/// Drops the items and asks the delegate for them again. With shouldSlide the new items
		/// slide in from the list's far edge at inSlideSpeed pixels a second; with shouldFade they
		/// fade in over inFadeDuration seconds.
		/// </summary>
		public void ReloadData(bool shouldSlide = false, float inSlideSpeed = 500, bool shouldFade = false, float inFadeDuration = 0.3f)
		{
			RemoveListElements();
			if (mDelegate == null)
			{
				return;
			}
			mItemOrder = mDelegate.ListElementItemOrder(this);
			mItemSize = mDelegate.ListElementItemSize(this);
			for (int x = 0; x < (int)mItemOrder.x; x++)
			{
				for (int y = 0; y < (int)mItemOrder.y; y++)
				{
					CRenderElement item = mDelegate.ListElementItemAtIndex(this, x, y);
					if (item != null)
					{
						mItems[Key(x, y)] = item;
						AddChild(item, false);
						// The list now holds the item the delegate made: removing it releases it.
						item.Release();
					}
				}
			}
			LayoutItems();
			foreach (CRenderElement item in mItems.Values)
			{
				if (shouldFade)
				{
					item.SetAlpha(0);
					CFadeAnimation fade = new CFadeAnimation().Init(inFadeDuration, 1);
					item.AddAnimation(fade);
					fade.Release();
				}
				if (shouldSlide && inSlideSpeed > 0)
				{
					CRect frame = item.GetFrame();
					CPoint end = frame.origin;
					float distance = mListDirection == LISTDIR.eLIST_HORIZONTAL ? GetFrame().size.width : GetFrame().size.height;
					frame.origin = mListDirection == LISTDIR.eLIST_HORIZONTAL ? CGeometry.CPointMake(end.x + distance, end.y) : CGeometry.CPointMake(end.x, end.y + distance);
					item.SetFrame(frame, false);
					CMoveAnimation slide = new CMoveAnimation().Init(distance / inSlideSpeed, end);
					item.AddAnimation(slide);
					slide.Release();
				}
			}
		}

		public void RemoveListElements()
		{
			foreach (CRenderElement item in mItems.Values)
			{
				RemoveChild(item);
			}
			mItems.Clear();
			mContentOffset = CGeometry.CPointZero;
		}

		public CRenderElement GetObjectAtIndex(int inX, int inY)
		{
			CRenderElement item;
			return mItems.TryGetValue(Key(inX, inY), out item) ? item : null;
		}

		/// <summary>
		/// Removes one item; the items after it are not moved up.
		/// </summary>
		public void RemoveObjectAtIndex(int inX, int inY, bool shouldAnimate, float inSpeed)
		{
			CRenderElement item = GetObjectAtIndex(inX, inY);
			if (item != null)
			{
				mItems.Remove(Key(inX, inY));
				RemoveChild(item);
			}
		}

		/// <summary>
		/// The frame of item (inX, inY) before scrolling.
		/// </summary>
		public CRect GetItemFrame(int inX, int inY)
		{
			return CGeometry.CRectMake(mHorizontalBorderPadding + inY * (mItemSize.width + mHorizontalPadding),
				mVerticalBorderPadding + inX * (mItemSize.height + mVerticalPadding), mItemSize.width, mItemSize.height);
		}

		private void LayoutItems()
		{
			foreach (KeyValuePair<long, CRenderElement> pair in mItems)
			{
				CRect frame = GetItemFrame((int)(pair.Key >> 32), (int)(pair.Key & 0xffffffff));
				frame.origin.x += mContentOffset.x;
				frame.origin.y += mContentOffset.y;
				pair.Value.SetFrame(frame, false);
			}
		}

		private static long Key(int inX, int inY)
		{
			return ((long)inX << 32) | (uint)inY;
		}

		/// <summary>
		/// How far the content reaches past the list's frame along the scroll direction (0 when
		/// it fits).
		/// </summary>
		public float GetScrollRange()
		{
			CRect frame = GetFrame();
			if (mListDirection == LISTDIR.eLIST_HORIZONTAL)
			{
				float width = 2 * mHorizontalBorderPadding + mItemOrder.y * mItemSize.width + System.Math.Max(0, mItemOrder.y - 1) * mHorizontalPadding;
				return System.Math.Max(0, width - frame.size.width);
			}
			float height = 2 * mVerticalBorderPadding + mItemOrder.x * mItemSize.height + System.Math.Max(0, mItemOrder.x - 1) * mVerticalPadding;
			return System.Math.Max(0, height - frame.size.height);
		}

		/// <summary>
		/// Scrolls the content by (inX, inY) pixels along the list's direction, within its range,
		/// and calls the scroll delegate.
		/// </summary>
		public void SlideBy(int inX, int inY)
		{
			if (!mCanScroll)
			{
				return;
			}
			float range = GetScrollRange();
			if (mListDirection == LISTDIR.eLIST_HORIZONTAL)
			{
				mContentOffset.x = Mathf.Clamp(mContentOffset.x - inX, -range, 0);
			}
			else
			{
				mContentOffset.y = Mathf.Clamp(mContentOffset.y - inY, -range, 0);
			}
			LayoutItems();
			if (mScrollDelegate != null)
			{
				mScrollDelegate(this);
			}
		}

		/// <summary>
		/// Scrolls to inPercent (0 to 100) of the scroll range, then calls inSelector.
		/// </summary>
		public void PanContentsBy(float inPercent, bool shouldAnimate = false, CSelector inSelector = null)
		{
			float offset = -GetScrollRange() * Mathf.Clamp(inPercent, 0, 100) / 100.0f;
			if (mListDirection == LISTDIR.eLIST_HORIZONTAL)
			{
				mContentOffset.x = offset;
			}
			else
			{
				mContentOffset.y = offset;
			}
			LayoutItems();
			if (inSelector != null)
			{
				inSelector();
			}
		}

		/// <summary>
		/// The current item (row, column): the one under the last touch that was on the list
		/// ((-1, -1) when that touch is on none); a touch elsewhere keeps it; the first at the start.
		/// </summary>
		public CPoint GetCurrentIndex()
		{
			CPoint touch = CEventManager.Instance().GetTouchPoint();
			if (CGeometry.CRectContainsPoint(GetTouchRect(), touch))
			{
				mCurrentIndex = CGeometry.CPointMake(-1, -1);
				foreach (KeyValuePair<long, CRenderElement> pair in mItems)
				{
					if (CGeometry.CRectContainsPoint(pair.Value.GetTouchRect(), touch))
					{
						mCurrentIndex = CGeometry.CPointMake(pair.Key >> 32, pair.Key & 0xffffffff);
					}
				}
			}
			return mCurrentIndex;
		}

		public int GetCurrentVisibilityLowerIndex
		{
			get
			{
				float step = StepLength();
				float offset = mListDirection == LISTDIR.eLIST_HORIZONTAL ? -mContentOffset.x : -mContentOffset.y;
				return step > 0 ? (int)(offset / step) : 0;
			}
		}

		public int GetCurrentVisibilityUpperIndex
		{
			get
			{
				float step = StepLength();
				CRect frame = GetFrame();
				float offset = mListDirection == LISTDIR.eLIST_HORIZONTAL ? frame.size.width - mContentOffset.x : frame.size.height - mContentOffset.y;
				int count = (int)(mListDirection == LISTDIR.eLIST_HORIZONTAL ? mItemOrder.y : mItemOrder.x);
				return step > 0 ? System.Math.Min(count - 1, (int)(offset / step)) : count - 1;
			}
		}

		private float StepLength()
		{
			return mListDirection == LISTDIR.eLIST_HORIZONTAL ? mItemSize.width + mHorizontalPadding : mItemSize.height + mVerticalPadding;
		}
	}
}
