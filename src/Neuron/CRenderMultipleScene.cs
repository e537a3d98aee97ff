/*
 * Sends touch and pinch events to the root elements in mRenderSceneList, from the last entry to
 * the first. Began, moved, ended and pinch stop at the first override that returns true, and
 * report true. Cancel reaches every element and reports whether any one handled it. An empty list
 * reports false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Neuron
{
	/// <summary>
	/// A screen made of several scenes (their root elements), touched from the last (topmost)
	/// to the first: the first that handles a touch takes it.
	/// </summary>
	[RequireComponent(typeof(CRenderScene))]
	public class CRenderMultipleScene : MonoBehaviour
	{
		public List<CRenderElement> mRenderSceneList = new List<CRenderElement>();

		public bool touchesBegan(List<CTouch> inTouches, CEvent inEvent)
		{
			// With entries A, B, C, C is asked first, then B, then A.
			for (int i = mRenderSceneList.Count - 1; i >= 0; i--)
			{
				if (mRenderSceneList[i].m_TouchesBeganOverride(inTouches, inEvent))
				{
					return true;
				}
			}
			return false;
		}

		public bool touchesMoved(List<CTouch> inTouches, CEvent inEvent)
		{
			for (int i = mRenderSceneList.Count - 1; i >= 0; i--)
			{
				if (mRenderSceneList[i].m_TouchesMovedOverride(inTouches, inEvent))
				{
					return true;
				}
			}
			return false;
		}

		public bool touchesEnded(List<CTouch> inTouches, CEvent inEvent)
		{
			for (int i = mRenderSceneList.Count - 1; i >= 0; i--)
			{
				if (mRenderSceneList[i].m_TouchesEndedOverride(inTouches, inEvent))
				{
					return true;
				}
			}
			return false;
		}

		public bool touchesCancelled(List<CTouch> inTouches, CEvent inEvent)
		{
			bool handled = false;
			for (int i = mRenderSceneList.Count - 1; i >= 0; i--)
			{
				// Cancel does not stop at a handler. The |= keeps true once any override returns
				// it, so false, true, false gives true.
				handled |= mRenderSceneList[i].m_TouchesCancelledOverride(inTouches, inEvent);
			}
			return handled;
		}

		public bool PinchGestureDetected(CGestureState inState, CPoint inTouchPoint, float inScale, float inVelocity)
		{
			for (int i = mRenderSceneList.Count - 1; i >= 0; i--)
			{
				if (mRenderSceneList[i].m_PinchGestureOverride(inState, inTouchPoint, inScale, inVelocity))
				{
					return true;
				}
			}
			return false;
		}
	}
}
