/*
 * Hooks the control element's pressed-state callback to SetPushed, which shifts this element and
 * each related element by the offset on press and back on release. The control element is found or
 * added lazily. Both setters read it first, so the callback is in place before any press.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A button whose pressed look moves it, and the elements related to it, by the pressed
	/// state offset while it is held down.
	/// </summary>
	public class CPushElement : CRenderElement
	{
		protected CPoint mPressedStateOffset;
		protected List<CRenderElement> mRelatedElements = new List<CRenderElement>();
		protected bool mIsPushed;
		private CControlElement mControlElement;

		public CRenderElement renderElement
		{
			get { return this; }
		}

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
					mControlElement.m_PressedStateOverride = SetPushed;
				}
				return mControlElement;
			}
		}

		public void SetPressedStateOffset(CPoint inOffset)
		{
			CControlElement control = controlElement;
			mPressedStateOffset = inOffset;
		}

		public void AddRelatedElement(CRenderElement inElement)
		{
			CControlElement control = controlElement;
			if (inElement != null && !mRelatedElements.Contains(inElement))
			{
				mRelatedElements.Add(inElement);
			}
		}

		private void SetPushed(bool inIsPushed)
		{
			controlElement.SetPressedState(inIsPushed);
			// The pressed state is passed on before this check. A repeated state stops here, so an
			// element is never shifted twice in a row in the same direction.
			if (inIsPushed == mIsPushed)
			{
				return;
			}
			mIsPushed = inIsPushed;
			// Pushing adds the offset and releasing subtracts it. With offset (2, 3), origin (10,
			// 10) becomes (12, 13), then (10, 10) again.
			float sign = inIsPushed ? 1 : -1;
			Move(this, sign);
			for (int i = 0; i < mRelatedElements.Count; i++)
			{
				Move(mRelatedElements[i], sign);
			}
		}

		private void Move(CRenderElement inElement, float inSign)
		{
			CRect frame = inElement.GetFrame();
			frame.origin.x += mPressedStateOffset.x * inSign;
			frame.origin.y += mPressedStateOffset.y * inSign;
			inElement.SetFrame(frame, false);
		}
	}
}
