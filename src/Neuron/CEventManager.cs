/*
 * Turns Unity touch input into this framework's touch events and forwards them to the current
 * scene's root render element. UpdateInputEvents acts only when exactly one touch is down. It
 * builds a CTouch list with GetTouchSet, which converts screen positions through
 * ScreenToWorldPoint, and a CEvent with GetTouchEvent, then dispatches by phase to the touches*
 * methods. Those methods record the last event type and point, which GetTouchEventType and
 * GetTouchPoint read back. They call the scene's override delegates only while the scene element
 * has no animations. Move events are throttled by a squared pixel distance that is derived from
 * the screen DPI when the singleton is first created.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Neuron
{
	// -------------------------
	// Class CEvent
	// -------------------------
	public class CEvent
	{
		public CEventType eventType;
		public double timeStamp;
		/// <summary>
		/// Set to 1 by GetTouchEvent unless multi-touch is enabled.
		/// </summary>
		public int touchCount;
	    
		public CEvent ()
		{
		}
	}
	// -------------------------------------
	// End of Class CEvent
	// -------------------------------------
	
	// -------------------------
	// Class CEventManager
	// -------------------------
	public class CEventManager
	{
		/// <summary>
		/// While true, Instance returns null instead of creating or returning the singleton.
		/// </summary>
		static bool applicationIsQuitting = false;

		CTouchEventType mEventType;
		CPoint mTouchPoint;
		/// <summary>
		/// Squared pixel distance a touch must travel since the last forwarded move before another
		/// move is forwarded; set once in Instance.
		/// </summary>
		int mDistanceThreasholdSquare;
		
		/// <summary>
		/// Raw screen positions in pixels, not converted to world space; used only for the move
		/// threshold.
		/// </summary>
		public Vector3 mPrevPos;
		public Vector3 mCurPos;
		
		bool mUsePenInput;
		
		public CEventManager ()
		{
		}
		
		private static CEventManager _instance = null;
	    
		public static CEventManager Instance()
		{
			if (applicationIsQuitting)
			{
				return null;
			}

		    if (_instance == null)
		    {
		        _instance = new CEventManager();
				
				if (Screen.dpi >= 340)
				{
					// For example, at 440 dpi: (440 - 260) / 100 * 4.25 = 7.65, truncated to 7,
					// squared to 49. At 340 dpi: 0.8 * 4.25 = 3.4, which gives 3 and then 9. Below
					// 340 dpi the threshold is 1.
					_instance.mDistanceThreasholdSquare = (int)(((Screen.dpi - 260f)/100f) * 4.25f);
					_instance.mDistanceThreasholdSquare = _instance.mDistanceThreasholdSquare* _instance.mDistanceThreasholdSquare;
				}
				else
				{
					_instance.mDistanceThreasholdSquare = 1;
				}

		    }
		    return _instance;
		}
		
		
		public List<CTouch> GetTouchSet()
		{
			// With no touches the result is an empty list.
			List<CTouch>  touchSet = new List<CTouch>();
			
			int touchCount = Input.touches.Length;
			
			if (touchCount > 0)
			{
				for (int index = 0; index < touchCount; ++index)
				{
					Touch inputTouch = Input.GetTouch(index);
					
					CTouch touch = new CTouch();
					
					touch.touchPhase = inputTouch.phase;
					touch.tapCount = (uint)inputTouch.tapCount;
					touch.timeInterval = inputTouch.deltaTime;
					
					Vector3 touchPoint = ScreenToWorldPoint(inputTouch.position);
					
					touch.currentPoint = CGeometry.CPointMake(touchPoint.x, touchPoint.y);
					// The previous point is rebuilt as position minus deltaPosition and converted
					// the same way, so both points share one coordinate space.
					Vector3 previousTouchPoint = ScreenToWorldPoint(inputTouch.position - inputTouch.deltaPosition);
					touch.previousPoint = CGeometry.CPointMake(previousTouchPoint.x, previousTouchPoint.y);
					
					touchSet.Add(touch);
				}
			}
			
			return touchSet;
		}
		
		
		/// <summary>
		/// Flips y, scales from device pixels to the framework's screen size, then offsets by the
		/// main camera's local position; z passes through unchanged. For example, a 1080x1920
		/// screen with a 540x960 framework size maps (108, 1920) to y 0 and x 108 * 540 / 1080 =
		/// 54, before the camera offset is added.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 inPoint)
		{
			Vector3 outPoint = inPoint;
			
			CSize screenSize = CGameManagerWrapper.GetScreenSize();
			
			// For touch events, flip the world point as things in the scene are flipped on y-axis in View Renderer Settings - WithFB
			outPoint.y = (Screen.height - outPoint.y);
			outPoint.x = (outPoint.x * screenSize.width)/Screen.width;
			outPoint.y = (outPoint.y * screenSize.height)/Screen.height;
			
			outPoint.x += (Camera.main.transform.localPosition.x);
			outPoint.y += (Camera.main.transform.localPosition.y);
			
			return outPoint;
		}
		
		public void UpdateInputEvents()
		{
			int touchCount = Input.touches.Length;
			
			// Equivalent to exactly one touch: with two or more touches nothing is dispatched
			// here. Stationary touches match no case and are ignored.
			if (touchCount > 0 && touchCount == 1)
			{
				Touch t = Input.GetTouch(0);
				TouchPhase phase = t.phase;
				
				List<CTouch> touchSet = GetTouchSet();
				CEvent outEvent = GetTouchEvent();
				
				switch (phase)
				{
					case TouchPhase.Began:
						// Resetting mPrevPos on touch-down makes the first move measure from the
						// touch-down point.
						mPrevPos = t.position;
						Instance().touchesBegan(touchSet, outEvent);
						break;
					
					case TouchPhase.Moved:
						mCurPos = t.position;
						// Short moves are dropped without updating mPrevPos, so small steps add up
						// until the distance from the last forwarded position exceeds the
						// threshold. With a threshold of 49, the touch must be more than 7 pixels
						// away.
						if ((mPrevPos - mCurPos).sqrMagnitude > mDistanceThreasholdSquare)
						{
							Instance().touchesMoved(touchSet, outEvent);
						
							mPrevPos = mCurPos;
						}
						break;
					
					case TouchPhase.Ended:
						Instance().touchesEnded(touchSet, outEvent);
						break;
					
					case TouchPhase.Canceled:
						Instance().touchesCancelled(touchSet, outEvent);
						break;
				}
			}
		}
		
		
		public CEvent GetTouchEvent()
		{
			CEvent evt = new CEvent();
			
			evt.eventType = CEventType.CEventTypeTouches;
			evt.touchCount = 1;
			
			if (Input.multiTouchEnabled)
			{
				evt.touchCount = Input.touchCount;
			}
			
			return evt;
		}
		
		public CTouchEventType GetTouchEventType()
		{
			return mEventType;
		}
		
		public CPoint GetTouchPoint()
		{
			return mTouchPoint;
		}
		
		
		public void touchesBegan (List<CTouch> inTouches, CEvent inEvent)
		{
			// Expects a non-empty list; UpdateInputEvents always passes one touch.
			mEventType = CTouchEventType.CTouchBegin;

			CTouch firstTouch = inTouches[0];
			mTouchPoint = firstTouch.currentPoint;
			
			CRenderScene currentScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <CRenderScene>();
			
			if (currentScene != null)
			{
				// While the scene element has animations the touch is not forwarded, but the event
				// type and point above are still recorded.
				if(currentScene.renderElement.Animations().Count == 0)
				{
					currentScene.renderElement.m_TouchesBeganOverride(inTouches, inEvent);
				}
			}
		}
		
		
		public void touchesMoved (List<CTouch> inTouches, CEvent inEvent)
		{
			mEventType = CTouchEventType.CTouchDrag;

			CTouch firstTouch = inTouches[0];
			mTouchPoint = firstTouch.currentPoint;

			CRenderScene currentScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <CRenderScene>();

			if (currentScene != null)
			{
				if(currentScene.renderElement.Animations().Count == 0)
				{
					currentScene.renderElement.m_TouchesMovedOverride(inTouches, inEvent);
				}
			}
		}
		
		
		public void touchesEnded (List<CTouch> inTouches, CEvent inEvent)
		{
			mEventType = CTouchEventType.CTouchEnd;
			
			CTouch firstTouch = inTouches[0];
			
			mTouchPoint = firstTouch.currentPoint;
			
			// Exactly two taps turn the end into a double tap; any other tap count stays
			// CTouchEnd.
			if (firstTouch.tapCount == 2)
			{
				mEventType = CTouchEventType.CTouchDoubleTap;
			}
			
			CRenderScene currentScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <CRenderScene>();


			if (currentScene != null)
			{
				if(currentScene.renderElement.Animations().Count == 0)
				{
					currentScene.renderElement.m_TouchesEndedOverride(inTouches, inEvent);
				}
			}
		}
		
		
		public void touchesCancelled (List<CTouch> inTouches, CEvent inEvent)
		{
			mEventType = CTouchEventType.CTouchCancelled;
			
			// With an empty list only the event type changes; mTouchPoint keeps its previous value
			// and nothing is forwarded.
			if (inTouches.Count > 0)
			{
				CTouch firstTouch = inTouches[0];
				mTouchPoint = firstTouch.currentPoint;

				CRenderScene currentScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent <CRenderScene>();

				if (currentScene != null)
				{
					if(currentScene.renderElement.Animations().Count == 0)
					{
						currentScene.renderElement.m_TouchesCancelledOverride(inTouches, inEvent);
					}
				}
			}
		}

        /// <summary>
        /// Forwards a pinch under the same animation gate as touches, but leaves the recorded event
        /// type and point untouched.
        /// </summary>
        public void PinchGestureDetected(CGestureState inState, CPoint inTouchPoint, float inScale, float inVelocity)
        {
            CRenderScene currentScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<CRenderScene>();

            if (currentScene != null)
            {
                if (currentScene.renderElement.Animations().Count == 0)
                {
                    currentScene.renderElement.m_PinchGestureOverride(inState, inTouchPoint, inScale, inVelocity);
                }
            }
        }
		}
	// -------------------------------------
	// End of Class CEventManager
	// -------------------------------------
}
