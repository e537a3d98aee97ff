/*
 * Turns raw touches and pinch gestures into panning and zooming of the tile-map view, and drives
 * the scene's periodic updates. A one-finger drag is offered first to the selected game object,
 * then to the render element, and otherwise pans the view. Two-finger moves and pinches change
 * mScreenZoomVal. Touch end, cancel, slide and move requests compute a target frame origin
 * (mFinalOrigin) and arm the pan animation through StartAnimation. Each tick, UpdatePaning and
 * UpdateAnimationAtTime ease the frame toward that target and move the camera, and EndAnimation
 * clears the state and fires any pending selector once. UpdateScene runs zoom easing every frame,
 * but throttles manager updates according to mDontUpdate, which the touch handlers set.
 */
using System.Collections.Generic;

using UnityEngine;

using Neuron;

namespace StarChef
{
	public partial class SCTileMapScene : MonoBehaviour
	{
		/// <summary>
		/// Returns true when the move was consumed. mDontUpdate is set to 1 when nothing is
		/// selected and to 2 otherwise. UpdateScene reads it: with 1 it skips all manager updates
		/// while the finger is down, and with 2 it runs them every frame.
		/// </summary>
		public bool touchesMoved( List<CTouch> inTouches, CEvent inEvent )
		{
			bool lRetVal = false;
			if ( mCanRender )
			{
				// Only the first touch supplies the current point, so the list must not be empty,
				// or indexing it throws.
				CTouch lTouch = inTouches[ 0 ];
				CPoint lCurrentPoint = lTouch.currentPoint;
				SCGameObject lSelectedGameObj = SCGameObjectManager.Instance.GetCurrentSelectedGameObject();
				if ( lSelectedGameObj == null )
				{
					mDontUpdate = 1;
				}
				else
				{
					mDontUpdate = 2;
				}
				// After a pinch has begun, every tracking point is re-anchored to the current
				// finger. Velocity is cleared and any pan animation is stopped, so the first pan
				// delta after the pinch does not jump from a point recorded before it.
				if ( mIsPinchStarted ) //this is workaround till we ensure the first touch moved is registered
				{
					mTouchPoint = mPreviousPos = mPrevTouchPt = inTouches[ 0 ].currentPoint;
					// mPrevTouchPt and mInitialTouchPt are kept relative to the camera (touch
					// point minus camera local position). mTouchPoint and mPreviousPos stay in raw
					// touch coordinates.
					mPrevTouchPt.x -= mMainCamera.localPosition.x;
					mPrevTouchPt.y -= mMainCamera.localPosition.y;
					mInitialTouchPt = mPrevTouchPt;
					mPrevVelocity = 0;
					mVelocity = Vector3.zero;
					mPreviousTouchTime = SCGameTimeManager.Instance().GetCurrentTime();
					EndAnimation();
					mIsPinchStarted = false;
				}
				// Nothing is done when the finger is still at the last recorded mTouchPoint.
				if ( !CGeometry.CPointEqualToPoint( mTouchPoint, lCurrentPoint ) )
				{
					if ( SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf )
					{
						// In the player's own scene the selected object gets the first chance at
						// the move. If it takes it, the velocity baseline is reset to this point,
						// so a later fling measures only motion made after the object drag.
						if ( SCGameObjectManager.Instance.HandleGameObjectTouchMove( lCurrentPoint ) )
						{
							lRetVal = true;
							mPrevVelocity = 0;
							mPreviousTouchTime = SCGameTimeManager.Instance().GetCurrentTime ();
							mPreviousPos = lCurrentPoint;
							mPrevTouchPt = lCurrentPoint;
							mPrevTouchPt.x -= mMainCamera.localPosition.x;
							mPrevTouchPt.y -= mMainCamera.localPosition.y;
							mInitialTouchPt = mPrevTouchPt;
						}
						else if ( !mIsTouchMoved == true )
						{
							// The render element gets the move only until a pan has started; after
							// that the scene keeps the drag.
							lRetVal = renderElement.touchesMoved( inTouches, inEvent );
						}
					}
					else
					{
						if ( !mIsTouchMoved )
						{
							lRetVal = renderElement.touchesMoved( inTouches, inEvent );
						}
					}
					// Panning runs when nobody consumed the move, or when it was consumed but the
					// object manager reports the idle state.
					if ( !lRetVal || ( lRetVal && SCGameObjectManager.Instance.IsIdleState() ) )
					{
						CRect lPanableViewRect = GetPanableViewRect();
						// A zero mTouchPoint counts as "no start point recorded", so a
						// single-finger pan needs a prior non-zero point.
						if ( inTouches.Count == 1 && CGeometry.CPointEqualToPoint( mTouchPoint, CGeometry.CPointZero ) == false )
						{
							int lXDiff = ( int )( Mathf.Abs( lCurrentPoint.x - mTouchPoint.x ) );
							int lYDiff = ( int )( Mathf.Abs( lCurrentPoint.y - mTouchPoint.y ) );
							double lCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
							double lTimeDiff = lCurrentTime - mPreviousTouchTime;
							// The pan starts once the finger has moved more than 3 units on either
							// axis, or more than 0.2 s have passed since the last sample. For
							// example, a move from (100,100) to (102,105) gives diffs of 2 and 5,
							// so the pan begins.
							if ( lXDiff > 3 || lYDiff > 3 || lTimeDiff > 0.2 )
							{
								if ( !mIsTouchMoved )
								{
									mIsTouchMoved = true;
									mTouchPoint = lCurrentPoint;
									// Segmented animations pause during the pan unless a dialog is
									// showing or queued. touchesEnded turns them back on.
									if ( !SCDialogManager.Instance.IsShowingOrQueuedAnyDialog() )
									{
										CAnimationManager.Instance().PlaySegmentedAnims = false;
									}
								}
							}
							if ( mIsTouchMoved )
							{
								CRect lRenderFrame = renderElement.GetFrame();
								// The frame origin offset by half the panable view gives the
								// visible center in render coordinates.
								CPoint lRenderPoint = CGeometry.CPointMake( lRenderFrame.origin.x + lPanableViewRect.size.width / 2, lRenderFrame.origin.y + lPanableViewRect.size.height / 2 );
								CPoint lDistance = new CPoint();
								// The finger delta becomes map units after dividing by
								// mScaleFactor and the zoom, and its sign is reversed so the
								// content follows the finger. For example, x going from 200 to 180
								// with scale 1 and zoom 2 gives 10, so the center moves 10 to the
								// right.
								lDistance.x = ( ( mTouchPoint.x / mScaleFactor - lCurrentPoint.x / mScaleFactor ) / mScreenZoomVal );
								lDistance.y = ( ( mTouchPoint.y / mScaleFactor - lCurrentPoint.y / mScaleFactor ) / mScreenZoomVal );
								lRenderPoint = CGeometry.CPointMake( lRenderPoint.x + lDistance.x, lRenderPoint.y + lDistance.y );
								CPoint lCenterPos = lCurrentPoint;
								lCenterPos.x -= mMainCamera.localPosition.x;
								lCenterPos.y -= mMainCamera.localPosition.y;
								SetCenterOfTheScene( lRenderPoint, lCenterPos );
								// mTouchPoint advances every step, so each delta is incremental
								// rather than measured from the drag start.
								mTouchPoint = lCurrentPoint;
								mPrevTouchPt = lCenterPos;
								// Velocity is sampled only after more than 0.2 s. It is the
								// map-unit displacement from mInitialTouchPt, divided by the
								// container's lossy scale, over the elapsed time. The baseline
								// point and time then move to now, ready for the fling in
								// CheckContainerVisibility.
								if ( lTimeDiff > 0.2 )
								{
									Vector3 lScale = renderElement.mContainerTransform.transform.lossyScale;
									CPoint lVerCenterPos = lCurrentPoint;
									lVerCenterPos.x -= mMainCamera.localPosition.x;
									lVerCenterPos.y -= mMainCamera.localPosition.y;
									mDistance.x = ( ( -mInitialTouchPt.x + lVerCenterPos.x ) / mScaleFactor / mScreenZoomVal ) / lScale.x;
									mDistance.y = ( ( -mInitialTouchPt.y + lVerCenterPos.y ) / mScaleFactor / mScreenZoomVal ) / lScale.y;
									float lScreenDist = Mathf.Sqrt( mDistance.x * mDistance.x + mDistance.y * mDistance.y );
									mPrevVelocity = ( lScreenDist / ( float )lTimeDiff );
									mInitialTouchPt = mPrevTouchPt;
									mPreviousTouchTime = lCurrentTime;
								}
								mInitialDistance = 0.0f;
							}
						}
						else if ( inTouches.Count == 2 )
						{
							// Pinch by two fingers: lScale is 1 minus the change in finger spacing
							// over the panable width. For example, with width 1000 and a spacing
							// going from 300 to 400, lScale = 1 - (300 - 400) / 1000 = 1.1. The
							// zoom is multiplied only when lScale falls outside [mMinZoomValue,
							// mMaxZoomValue].
							CPoint lPreviousPt0 = inTouches[ 0 ].previousPoint;
							CPoint lPreviousPt1 = inTouches[ 1 ].previousPoint;
							float lPrevFxDiff = lPreviousPt0.x - lPreviousPt1.x;
							float lPrevFyDiff = lPreviousPt0.y - lPreviousPt1.y;
							mInitialDistance = Mathf.Sqrt( lPrevFxDiff * lPrevFxDiff + lPrevFyDiff * lPrevFyDiff );
							CPoint lCurrentPt0 = inTouches[ 0 ].currentPoint;
							CPoint lCurrentPt1 = inTouches[ 1 ].currentPoint;
							float lFxDiff = lCurrentPt0.x - lCurrentPt1.x;
							float lFyDiff = lCurrentPt0.y - lCurrentPt1.y;
							float lFinalDist = Mathf.Sqrt( lFxDiff * lFxDiff + lFyDiff * lFyDiff );
							float lScale = 1.0f - ( mInitialDistance - lFinalDist ) / lPanableViewRect.size.width;
							if ( lScale < mMinZoomValue || lScale > mMaxZoomValue )
							{
								mScreenZoomVal *= lScale;
							}
							mInitialDistance = lFinalDist;
						}
						// Reaching the pan branch always reports the move as handled, whatever the
						// earlier handlers returned.
						lRetVal = true;
					}
				}
			}
			return lRetVal;
		}
		
		/// <summary>
		/// Resetting mDontUpdate to 0 puts UpdateScene back on its throttled cadence. When
		/// rendering is enabled, the release is always forwarded to the render element, even when
		/// it is inactive or the list is empty.
		/// </summary>
		public bool touchesEnded( List<CTouch> inTouches, CEvent inEvent )
		{
			mDontUpdate = 0;
			bool lRetVal = false;
			if ( mCanRender )
			{
				if ( renderElement.gameObject.activeInHierarchy
					&& renderElement.gameObject.activeSelf
					&& inTouches.Count > 0 )
				{
					CPoint lReldPoint = inTouches[ 0 ].currentPoint;
					Vector3 lR = new Vector3( lReldPoint.x, lReldPoint.y, 0 );
					Vector3 lP = new Vector3( mPreviousPos.x, mPreviousPos.y, 0 );
					// lSqDist is the squared distance from mPreviousPos to the release point, and
					// it serves as the tap tolerance against 6.0. Above 165 dpi it is divided by
					// the truncated factor dpi/165. For example, 400 dpi gives factor 2 (2.42
					// truncated).
					float lSqDist = Vector3.SqrMagnitude( lP - lR );
					if ( Screen.dpi > 165 )
					{
						int lFactor = ( int )( Screen.dpi / 165 );
						lSqDist /= lFactor;
					}
					// Segmented animations resume on every release while the render element is
					// active and touches exist.
					CAnimationManager.Instance().PlaySegmentedAnims = true;
					// A double tap (one touch, tapCount of 2 or more) skips both the fling and the
					// tap handling of objects.
					bool lIsDoubleTap = ( inTouches.Count == 1 && inTouches[ 0 ].tapCount >= 2 );
					if ( !lIsDoubleTap )
					{
						if ( mIsTouchMoved )//touch is moved and has ended, so message go straight to the view.
						{
							CPoint lCurrentPoint = inTouches[ 0 ].currentPoint;
							// Fling: the target origin is computed from the release point and the
							// sampled velocity, then eased gradually.
							CheckContainerVisibility( lCurrentPoint );
							StartAnimation( true );
							mIsTouchMoved = false;
						}
						else
						{
							bool lHandled = false;
							// Tap handling: a release within the tolerance goes to the object
							// manager's handler for the current scene. The own-scene handler runs
							// first, and the friend-scene handler runs only when that did not
							// handle it.
							if ( SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf
								&& lSqDist < 6.0f )
							{
								lHandled = SCGameObjectManager.Instance.HandleGameObjectTouchEnded( inTouches[ 0 ].currentPoint );
							}
							if ( !lHandled
								&& SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneFriend
								&& lSqDist < 6.0f )//touch is released in X pixels without moving, this is the definite game object.
							{
								SCGameObjectManager.Instance.HandleGameObjectTouchEndedInFriendScene( inTouches[ 0 ].currentPoint );
							}
						}
					}
				}
				mInitialDistance = 0.0f;
				lRetVal = renderElement.touchesEnded( inTouches, inEvent );
			}
			return lRetVal;
		}
		
		/// <summary>
		/// Like touchesEnded, but with no tap handling. A pan interrupted while a pinch is in
		/// progress stops dead instead of flinging. lRetVal is returned only when rendering is
		/// disabled.
		/// </summary>
		public bool touchesCancelled( List<CTouch> inTouches, CEvent inEvent )
		{
			bool lRetVal = false;
			if ( mCanRender )
			{
				mDontUpdate = 0;
				if ( mIsTouchMoved == true )
				{
					if ( mIsPinchStarted )
					{
						mIsMoving = false;
						EndAnimation();
					}
					else
					{
						// The first touch is indexed here too, so a cancel during a pan needs a
						// non-empty list.
						CPoint lCurrentPoint = inTouches[ 0 ].currentPoint;
						CheckContainerVisibility( lCurrentPoint );
						StartAnimation( true );
					}
					mIsTouchMoved = false;
				}
				mInitialDistance = 0.0f;
				return renderElement.touchesCancelled( inTouches, inEvent );
			}
			return lRetVal;
		}
		/*!
     invokes the GameObject
     */
		
		public void HandleTouchBeginEvent(CControlElement inObject)
		{
			// The render element's tag is used as the game object ID. The object is selected and
			// made current before touch-begin is dispatched with the event manager's touch point,
			// so the manager already sees the new selection.
			CControlElement lHandler = inObject;
			SCGameObject lSelectedObject = SCGameObjectManager.Instance.SelectAndGetObjectWithID(( uint )lHandler.renderElement.GetTag());
			SCGameObjectManager.Instance.SetCurrentSelectedGameObject(lSelectedObject);
			SCGameObjectManager.Instance.HandleGameObjectTouchBegin(CEventManager.Instance().GetTouchPoint());
		}           /*!
     invokes the GameObject
     */
		
		public void HandleTouchEndEvent(CControlElement inObject)
		{
			CControlElement lHandler = inObject;
			// The tag is passed as the ID, unconverted, to end the object's touch.
			SCGameObjectManager.Instance.GameObjectTouchEndWithID(lHandler.renderElement.GetTag());
		}
		
		/// <summary>
		/// Began sets mIsPinchStarted, which touchesMoved uses once to re-anchor the drag. Ended
		/// sets mZoomPinchEnded, which lets UpdateZoomAniamtion spring the zoom back into range.
		/// While no pan is active, each update applies inScale as a factor on the current zoom,
		/// resets the velocity baseline to the pinch point and recomputes the target origin. The
		/// gesture is always forwarded to the render element.
		/// </summary>
		public bool PinchGestureDetected( CGestureState inState, CPoint inTouchPoint, float inScale, float inVelocity )
		{
			if ( inState == CGestureState.CGestureStateBegan )
			{
				mIsPinchStarted = true;
				mZoomPinchEnded = false;
				if ( SCDialogManager.Instance.IsShowingOrQueuedAnyDialog() == false )
				{
					CAnimationManager.Instance().PlaySegmentedAnims = false;
				}
				EndAnimation();
			}
			else if ( inState == CGestureState.CGestureStateEnded )
			{
				mZoomPinchEnded = true;
				CAnimationManager.Instance().PlaySegmentedAnims = true;
			}
			if ( mIsTouchMoved == false )
			{
				ScaleToVal( inScale );
				mPreviousPos = inTouchPoint;
				mPrevTouchPt = inTouchPoint;
				mPrevTouchPt.x -= mMainCamera.localPosition.x;
				mPrevTouchPt.y -= mMainCamera.localPosition.y;
				mPrevVelocity = 0.0f;
				mPreviousTouchTime = SCGameTimeManager.Instance().GetCurrentTime();
				CheckContainerVisibility( inTouchPoint );
			}
			return renderElement.PinchGestureDetected( inState, inTouchPoint, inScale, inVelocity );
		}
		
		/// <summary>
		/// A factor is applied only if the resulting zoom lies within [mMinBaseZoomValue,
		/// mMaxZoomValue]; otherwise it is ignored. Zoom-in factors are damped linearly between mid
		/// and max. For example, with mid 1, max 2, zoom 1 and inScale 1.5, the percentage is (2 -
		/// 1.5) / 1 = 0.5, so the final factor is 1.25. Zoom-out factors are damped the same way
		/// between mMinBaseZoomValue and mMinZoomValue.
		/// </summary>
		public void ScaleToVal( float inScaleVal )
		{
			float lNewScaleVal = mScreenZoomVal * inScaleVal;
			if ( lNewScaleVal >= mMinBaseZoomValue && lNewScaleVal <= mMaxZoomValue )
			{
				float lPercentage = 1.0f;
				float lFinalScaleVal = inScaleVal;
				if ( lNewScaleVal > mMidZoomValue && lNewScaleVal < mMaxZoomValue )
				{
					lPercentage = ( mMaxZoomValue - lNewScaleVal ) / ( mMaxZoomValue - mMidZoomValue );
					if ( inScaleVal > 1.0f )
					{
						lFinalScaleVal = 1.0f + ( inScaleVal - 1.0f ) * lPercentage;
					}
				}
				else if ( lNewScaleVal > mMinBaseZoomValue && lNewScaleVal <= mMinZoomValue )
				{
					lPercentage = ( lNewScaleVal - mMinBaseZoomValue ) / ( mMinZoomValue - mMinBaseZoomValue );
					if ( inScaleVal < 1.0f )
					{
						lFinalScaleVal = 1.0f - ( 1.0f - inScaleVal ) * lPercentage;
					}
				}
				mScreenZoomVal *= lFinalScaleVal;
				// The render element gets a uniform scale of zoom times mScaleFactor.
				renderElement.SetScaleValue( CGeometry.CPointMake( mScreenZoomVal * mScaleFactor, mScreenZoomVal * mScaleFactor ) );
			}
		}
		
		/// <summary>
		/// This sets the direction that UpdateZoomAniamtion follows each frame, multiplying by 1 +
		/// speed/100 until the zoom reaches mMidZoomValue. Without inChangeSpeed the previous speed
		/// is reused.
		/// </summary>
		public void ZoomInAnimating( bool inChangeSpeed, float inSpeed )
		{
			if ( inChangeSpeed )
			{
				mScreenZoomSpeed = inSpeed;
			}
			mZoomDirection = SCSCeneZoomDirection.eSCSCeneZoomDirectionIn;
			if ( SCDialogManager.Instance.IsShowingOrQueuedAnyDialog() == false )
			{
				CAnimationManager.Instance().PlaySegmentedAnims = false;
			}
		}
		
		/// <summary>
		/// The mirror of ZoomInAnimating: it steps by 1 - speed/100 until the zoom reaches
		/// mMinZoomValue.
		/// </summary>
		public void ZoomOutAnimating( bool inChangeSpeed, float inSpeed )
		{
			if ( inChangeSpeed )
			{
				mScreenZoomSpeed = inSpeed;
			}
			mZoomDirection = SCSCeneZoomDirection.eSCSCeneZoomDirectionOut;
			if ( SCDialogManager.Instance.IsShowingOrQueuedAnyDialog() == false )
			{
				CAnimationManager.Instance().PlaySegmentedAnims = false;
			}
		}
		
		/// <summary>
		/// Computes mFinalOrigin, the pan target. When more than 0.02 s has passed since the last
		/// sample, velocity is recomputed from the displacement since mInitialTouchPt, scaled by
		/// mScaleFactor, and mIsMoving is set. Otherwise the stored mDistance and mPrevVelocity are
		/// used.
		/// </summary>
		public void CheckContainerVisibility( CPoint inTouchPoint )
		{
			double lCurrentTime = SCGameTimeManager.Instance().GetCurrentTime();
			double lTimeDiff = lCurrentTime - mPreviousTouchTime;
			CRect lPanableViewRect = GetPanableViewRect();
			if ( lTimeDiff > 0.02f )//holding it after drag then slide
			{
				CPoint lCenterPos = inTouchPoint;
				lCenterPos.x -= mMainCamera.localPosition.x;
				lCenterPos.y -= mMainCamera.localPosition.y;
				mDistance.x = ( ( -mInitialTouchPt.x + lCenterPos.x ) / mScaleFactor / mScreenZoomVal );
				mDistance.y = ( ( -mInitialTouchPt.y + lCenterPos.y ) / mScaleFactor / mScreenZoomVal );
				float lScreenDist = Mathf.Sqrt( mDistance.x * mDistance.x + mDistance.y * mDistance.y );
				mPrevVelocity = ( lScreenDist / ( float )lTimeDiff );
				mPrevVelocity *= mScaleFactor;
				mIsMoving = true;
			}
			// The displacement is stretched by velocity over view size plus one. For example,
			// mDistance.x 50, velocity 500 and width 1000 give 75.
			mDistance.x = ( mDistance.x * ( mPrevVelocity / lPanableViewRect.size.width + 1 ) );
			mDistance.y = ( mDistance.y * ( mPrevVelocity / lPanableViewRect.size.height + 1 ) );
			Vector3 lScale = renderElement.mContainerTransform.transform.lossyScale;
			Vector3 lFinalOrigin = new Vector3( -mDistance.x * lScale.x, -mDistance.y * lScale.x, 0 );
			Vector3 lPos = mMainCamera.transform.localPosition;
			lFinalOrigin += lPos;
			float lPanableViewXSize = lPanableViewRect.size.width;
			float lPanableViewYSize = lPanableViewRect.size.height;
			// The target camera position is clamped to the scaled bounding rect. Its maxima are
			// reduced by the view size so the view stays on the map. For example, origin 0, width
			// 2000, scale 1 and view 800 limit x to [0, 1200].
			Rect lBoundary = new Rect( 0, 0, 0, 0 );
			lBoundary.xMin = mBoundingRect.origin.x * lScale.x;
			lBoundary.yMin = mBoundingRect.origin.y * lScale.x;
			lBoundary.xMax = ( mBoundingRect.origin.x + mBoundingRect.size.width ) * lScale.x - lPanableViewXSize;
			lBoundary.yMax = ( mBoundingRect.origin.y + mBoundingRect.size.height ) * lScale.x - lPanableViewYSize;
			if ( lBoundary.xMin > lFinalOrigin.x )
			{
				lFinalOrigin.x = lBoundary.xMin;
			}
			else if ( lBoundary.xMax < lFinalOrigin.x )
			{
				lFinalOrigin.x = lBoundary.xMax;
			}
			if ( lBoundary.yMin > lFinalOrigin.y )
			{
				lFinalOrigin.y = lBoundary.yMin;
			}
			else if ( lBoundary.yMax < lFinalOrigin.y )
			{
				lFinalOrigin.y = lBoundary.yMax;
			}
			// The camera position is turned back into a frame origin: it is negated, then
			// un-scaled about the render element's anchor point.
			lFinalOrigin *= -1;
			Vector3 lAnchor = Vector3.zero;
			lAnchor.x = renderElement.m_AnchorPoint.x;
			lAnchor.y = renderElement.m_AnchorPoint.y;
			lFinalOrigin -= lAnchor;
			lFinalOrigin.x = ( lFinalOrigin.x / lScale.x );
			lFinalOrigin.y = ( lFinalOrigin.y / lScale.y );
			lFinalOrigin += lAnchor;
			mFinalOrigin.x = lFinalOrigin.x;
			mFinalOrigin.y = lFinalOrigin.y;
		}
		
		/// <summary>
		/// Moves the camera immediately by the frame offset (inX, inY) through UpdateCamPos. The
		/// fling target is then computed from the touch-rect origin shifted by the same offset, and
		/// a non-gradual animation starts. Velocity is zeroed first.
		/// </summary>
		public void SlideBy( int inX, int inY )
		{
			mPrevVelocity = 0;
			mPreviousTouchTime = SCGameTimeManager.Instance().GetCurrentTime();
			mPreviousPos = renderElement.GetTouchRect().origin;
			CPoint lTouchedPoint = CGeometry.CPointMake( mPreviousPos.x + inX, mPreviousPos.y + inY );
			CRect lNewFrame = renderElement.GetFrame();
			lNewFrame.origin.x = lNewFrame.origin.x + inX;
			lNewFrame.origin.y = lNewFrame.origin.y + inY;
			CPoint lDistance = new CPoint( 0,0 );
			CPoint originPt = renderElement.m_Frame.origin;
			lDistance.x = ( -originPt.x + lNewFrame.origin.x );
			lDistance.y = ( -originPt.y + lNewFrame.origin.y );
			UpdateCamPos( lDistance, false );
			CheckContainerVisibility( lTouchedPoint );
			StartAnimation();
		}
		/*!
     Primary method to animate a relative movement
     */
		
		public void PanContentsBy( float inXPercent, float inYPercent, CSelectorWithParam inSelector )
		{
			mPanEndSelector = inSelector;
			CRect lFrameRect = renderElement.GetFrame();
			CRect lPanableViewRect = GetPanableViewRect();
			mDistance.y = 0;
			mDistance.x = 0;
			float lBackUpXMaxDist = lFrameRect.origin.x + lFrameRect.size.width - ( lPanableViewRect.origin.x + lPanableViewRect.size.width );
			float lBackUpXMinDist = lFrameRect.origin.x;
			float lCurrentXMaxDist = lBackUpXMaxDist * ( inXPercent / 100 ) + lBackUpXMinDist * ( ( 100 - inXPercent ) / 100 );
			mDistance.x = -lCurrentXMaxDist;
			float lBackUpYMaxDist = lFrameRect.origin.y + lFrameRect.size.height - ( lPanableViewRect.origin.y + lPanableViewRect.size.height );
			float lBackUpYMinDist = lFrameRect.origin.y;
			float lCurrentYMaxDist = lBackUpYMaxDist * ( inYPercent / 100 ) + lBackUpYMinDist * ( ( 100 - inYPercent ) / 100 );
			mDistance.y = -lCurrentYMaxDist;
			mIsAnimating = true;
			StartAnimation();
		}
		
		/// <summary>
		/// An ID of 0 clears the follow target, and an unknown ID leaves the previous target
		/// unchanged. While a target is set, NeedsUpdatePaning stays true and UpdatePaning
		/// re-centers on it every tick.
		/// </summary>
		public void SetFollowObjectWithID( uint inObjectID )
		{
			if ( inObjectID != 0 )
			{
				SCGameObject lGameObject = SCGameObjectManager.Instance.GetGameObjectFromId( inObjectID );
				if ( lGameObject != null )
				{
					mFollowElement = lGameObject.GetRenderElementRef();
				}
			}
			else
			{
				mFollowElement = null;
			}
		}
		
		/// <summary>
		/// Calls without a selector are ignored when the coordinate lies within sqrt(60), about 7.7
		/// units, of the last accepted one. This lets the per-tick follow calls restart the
		/// animation only after a real move.
		/// </summary>
		public void MoveToCoord( CPoint inCoord, CSelectorWithParam inSelector, bool isGradually )
		{
			Vector3 lNewCoord = new Vector3( inCoord.x, inCoord.y, 0 );
			Vector3 lPrevCoord = new Vector3( mPrevMoveCoord.x, mPrevMoveCoord.y, 0 );
			float lSqDist = Vector3.SqrMagnitude( lPrevCoord - lNewCoord );
			if ( lSqDist > 60 || inSelector != null )
			{
				mPrevMoveCoord = inCoord;
				CRect lFrameRect = renderElement.GetFrame();
				CRect lPanableViewRect = GetPanableViewRect();
				mPanEndSelector = inSelector;
				mDistance.y = 0;
				mDistance.x = 0;
				CPoint lViewCenter = new CPoint( 0,0 );
				// This is (origin + size) / 2 on each axis; for example, view origin 0 and width
				// 1000 give 500.
				lViewCenter.x = ( lPanableViewRect.origin.x + lPanableViewRect.size.width ) / 2; //input
				lViewCenter.y = ( lPanableViewRect.origin.y + lPanableViewRect.size.height ) / 2; //input
				// This is the frame offset that puts inCoord at lViewCenter. For example, frame
				// origin -100, coord 800 and center 500 give a distance of -200 and a target
				// origin of -300.
				float distanceToMoveInX = -lFrameRect.origin.x - inCoord.x + lViewCenter.x;
				float distanceToMoveInY = -lFrameRect.origin.y - inCoord.y + lViewCenter.y;
				mDistance.x = distanceToMoveInX;
				mDistance.y = distanceToMoveInY;
				mFinalOrigin.x = lFrameRect.origin.x + mDistance.x;
				mFinalOrigin.y = lFrameRect.origin.y + mDistance.y;
				CanRender( true, false );
				mIsAnimating = true;
				StartAnimation( isGradually );
			}
		}
		public void MoveToPoint( CPoint inPointInMap, CSelectorWithParam inSelector = null )
		{
			// Defaults to a non-gradual move.
			MoveToPoint( inPointInMap, inSelector, false );
		}
		public void MoveToPoint( CPoint inPointInMap, CSelectorWithParam inSelector, bool isGradually )
		{
			// Tile coordinates become a map position through the tile map info. Nothing happens
			// when it is null.
			if ( mTileMapInfo != null )
			{
				CPoint lPoint = mTileMapInfo.PositionForTileCoord( inPointInMap );
				MoveToCoord( lPoint, inSelector, isGradually );
			}
		}
		
		/// <summary>
		/// Each call moves the frame by a fixed fraction of the remaining distance: 1 minus the
		/// speed while flinging (0.5), or 1 minus the slowdown otherwise (0.6). Gradual mode uses
		/// 0.2 while flinging, and otherwise 1 minus kMidZoomValue. Once within 1 unit it snaps.
		/// For example, 100 remaining and not flinging moves 60, then 24.
		/// </summary>
		public void UpdateAnimationAtTime( float elapsed )
		{
			float lMovementSpeed = 0.5f;
			float lMoveSlowdown = 0.4f;
			CRect lUpdateRect = renderElement.GetFrame();
			if ( mIsGradually )
			{
				lMovementSpeed = 0.8f;
				lMoveSlowdown = kMidZoomValue;
			}
			float xDist = mFinalOrigin.x - lUpdateRect.origin.x;
			mRunDelta.x = ( Mathf.Abs( xDist ) > 1.0f ) ? ( mIsMoving ? ( xDist - ( xDist * lMovementSpeed ) ) : ( xDist - ( xDist * lMoveSlowdown ) ) ) : xDist;
			lUpdateRect.origin.x += mRunDelta.x;
			float yDist = mFinalOrigin.y - lUpdateRect.origin.y;
			mRunDelta.y = ( Mathf.Abs( yDist ) > 1.0f ) ? ( mIsMoving ? ( yDist - ( yDist * lMovementSpeed ) ) : ( yDist - ( yDist * lMoveSlowdown ) ) ) : yDist;
			lUpdateRect.origin.y += mRunDelta.y;
			// The new origin is turned into a camera position (anchor removed, lossy scale
			// applied, anchor restored, negated). Its difference from the current camera local
			// position goes to UpdateCamPos.
			CPoint lDistance = new CPoint( 0,0 );
			Vector3 lOriginPoint = new Vector3( lUpdateRect.origin.x, lUpdateRect.origin.y, 0 );
			Vector3 lAnchor = Vector3.zero;
			lAnchor.x = renderElement.m_AnchorPoint.x;
			lAnchor.y = renderElement.m_AnchorPoint.y;
			lOriginPoint -= lAnchor;
			Vector3 lScale = renderElement.mContainerTransform.transform.lossyScale;
			lOriginPoint.x = lOriginPoint.x * lScale.x;
			lOriginPoint.y = lOriginPoint.y * lScale.y;
			lOriginPoint += lAnchor;
			Vector3 lDist = -lOriginPoint - mMainCamera.localPosition;
			lDistance.x = lDist.x;
			lDistance.y = lDist.y;
			UpdateCamPos( lDistance, true );
			float lDistanceToRun = Mathf.Sqrt( mRunDelta.x * mRunDelta.x + mRunDelta.y * mRunDelta.y );
			// Segmented animations resume once a step falls below 2 units.
			if ( lDistanceToRun < 2.0f )
			{
				CAnimationManager.Instance().PlaySegmentedAnims = true;
			}
			// The animation ends when both axis steps fall below 0.5. mPrevMoveCoord is cleared so
			// the next MoveToCoord is not filtered by its distance check.
			if ( Mathf.Abs( mRunDelta.x ) < 0.5 && Mathf.Abs( mRunDelta.y ) < 0.5 )
			{
				mPrevMoveCoord = CGeometry.CPointZero;
				EndAnimation();
			}
		}
		
		/// <summary>
		/// Does nothing unless an animation is running. The selector is cleared before it is
		/// invoked, so the callback may start a new pan with its own selector without that selector
		/// being wiped.
		/// </summary>
		public void EndAnimation()
		{
			if ( mIsAnimating )
			{
				mIsAnimating = false;
				mIsMoving = false;
				mDistance.y = 0;
				mDistance.x = 0;
				if ( mPanEndSelector != null )
				{
					CSelectorWithParam lPanEndSelector = mPanEndSelector;
					mPanEndSelector = null;
					lPanEndSelector.Invoke( this );
				}
			}
		}
		
		public void StartAnimation()
		{
			StartAnimation( false );
		}
		
		/// <summary>
		/// Resets the per-animation step state and arms the animation. Segmented animations pause
		/// only when mDistance exceeds 2 units, nothing is being followed, the menu bar is neither
		/// animating nor visible, and rendering is enabled.
		/// </summary>
		public void StartAnimation( bool isGradually )
		{
			mIsGradually = isGradually;
			mMoveDeltaTime = 0.0f;
			mRunDelta.y = 0;
			mRunDelta.x = 0;
			float lDistance = Mathf.Sqrt( mDistance.x * mDistance.x + mDistance.y * mDistance.y );
			if ( lDistance > 2.0f
				&& mFollowElement == null
				&& !SCUserInterfaceManager.Instance().GetUserInterfaceScene().IsMenuBarAnimating()
				&& !SCUserInterfaceManager.Instance().GetUserInterfaceScene().IsMenuBarVisible()  && mCanRender )
			{
				CAnimationManager.Instance().PlaySegmentedAnims = false;
			}
			mIsAnimating = true;
		}
		
		public bool NeedsUpdatePaning()
		{
			return mIsAnimating || mFollowElement != null;
		}
		//called by scene controller only when there is animation
		
		public void UpdatePaning( float inDelta )
		{
			float lDelta = inDelta;
			if ( mIsAnimating )
			{ //first check
				UpdateAnimationAtTime( lDelta );
			}
			if ( mFollowElement != null )
			{
				MoveToCoord( mFollowElement.GetFrame().origin, null, true );
			}
		}
		
		/// <summary>
		/// Once a pinch has ended, the zoom springs back toward range. Above mid it uses the factor
		/// 1 - sin((zoom - mid) * 0.4); for example, zoom 2 and mid 1.5 give about 0.80. Below min
		/// it uses a factor above 1. Factors that ScaleToVal rejects leave the zoom unchanged.
		/// </summary>
		public void UpdateZoomAniamtion( float inDeleta )
		{
			if ( mScreenZoomVal - Mathf.Epsilon > ( mMidZoomValue + Mathf.Epsilon ) && mZoomPinchEnded )
			{
				float lOffset = 1.0f - Mathf.Sin( ( mScreenZoomVal - mMidZoomValue ) * 0.4f );
				if ( lOffset != 1.0f )
				{
					ScaleToVal( lOffset );
				}
			}
			else if ( mScreenZoomVal + Mathf.Epsilon < ( mMinZoomValue - Mathf.Epsilon ) && mZoomPinchEnded )
			{
				float lOffset = 1.0f + Mathf.Sin( ( mMinZoomValue - mScreenZoomVal ) * kMaxZoomValueIPhone );
				if ( lOffset != 1.0f )
				{
					ScaleToVal( lOffset );
				}
			}
			if ( mZoomDirection == SCSCeneZoomDirection.eSCSCeneZoomDirectionIn )
			{
				if ( mScreenZoomVal < mMidZoomValue )
				{
					float lOffset = 1.0f + mScreenZoomSpeed / 100;
					ScaleToVal( lOffset );
					// The stop check multiplies the already-updated zoom by the offset again, so
					// it looks one step ahead. When reached, it clears the direction and resumes
					// segmented animations.
					float lZoomVal = mScreenZoomVal * lOffset;
					if ( lZoomVal >= mMidZoomValue )
					{
						mZoomDirection = SCSCeneZoomDirection.eSCSCeneZoomDirectionNone;
						CAnimationManager.Instance().PlaySegmentedAnims = true;
					}
				}
			}
			if ( mZoomDirection == SCSCeneZoomDirection.eSCSCeneZoomDirectionOut )
			{
				if ( mScreenZoomVal > mMinZoomValue )
				{
					float lOffset = 1.0f - ( mScreenZoomSpeed / 100 );
					ScaleToVal( lOffset );
					float lZoomVal = mScreenZoomVal * lOffset;
					if ( lZoomVal <= mMinZoomValue )
					{
						mZoomDirection = SCSCeneZoomDirection.eSCSCeneZoomDirectionNone;
						CAnimationManager.Instance().PlaySegmentedAnims = true;
					}
				}
			}
		}
		//this method is the main update method for scene;
		//it calls all other update methods of other Managers which need to update regularly.
		
		public void UpdateScene( double inVal )
		{
			// Nothing updates until loading completes. Zoom easing is skipped for frames of 1 s or
			// more.
			if ( mIsGameLoadingCompleted )
			{
				float lDelta = ( float )inVal;
				if ( lDelta < 1.0f ) //ensures the capping of clcula
				{ //re position the neurongraphics according to the zoom values
					UpdateZoomAniamtion( lDelta );
				}
				mDragUpdateAccum += lDelta;
				if ( mDontUpdate == 1 )
				{
					return;
				}
				// With mDontUpdate 0, the managers run only once at least 0.15 s has accumulated,
				// or when new segmented animations are flagged. For example, with 0.04 s frames
				// they run on the fourth frame with a delta of 0.16. The whole accumulated time is
				// passed on, so no time is lost.
				if ( mDontUpdate == 0 && mDragUpdateAccum < 0.15f
					&& !CAnimationManager.mHasNewSegmentedAnims )
				{
					return;
				}
				lDelta = mDragUpdateAccum;
				mDragUpdateAccum = 0.0f;
				SCGameObjectManager.Instance.UpdateGameObjects( lDelta );
				SCBackYardManager.Instance.UpdateBackYard( lDelta );
				SCRestaurentManager.Instance.UpdateRestaurent( lDelta );
				SCWaiterManager.Instance.UpdateTablesToAttend();
				CheckAndShowTutorialForLevel();
				SCMessageDispatcher.Instance().DispatchDelayedMessages( lDelta );
				SCUserStateManager.Instance.UpdateUserState( lDelta );
				// The slower group runs when more than 1 s has accumulated across update batches,
				// and achievements run when 3 s or more have built up from that group's deltas.
				mTerrainUpdateAccum += lDelta;
				if ( mTerrainUpdateAccum > 1.0f )
				{
					lDelta = mTerrainUpdateAccum;
					mTerrainUpdateAccum = 0.0f;
					SCTerrainUnlockManager.Instance.UpdateTerrainToUnlock();
					SCUserDetailsManager.Instance.UpdateUserDetails( lDelta );
					SCBotInfoManager.Instance.UpdateBotInfo();
					SCTrafficManager.Instance.UpdateTraffic( lDelta );
					SCChefStoreManager.Instance.UpdateItems( lDelta );
					SCHelpRequestManager.Instance.UpdateItems( lDelta );
					if ( SCGameVariablesConfigManager.Instance().IsRestaurantLikeEnabled() )
					{
						SCRestaurantLikeManager.Instance.Update( lDelta );
					}
					if ( SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf )
					{
						SCOrderNowManager.Instance.UpdateOrderNowDetails();
					}
					SCCateringOrderManager.Instance.UpdateCateringOrders();
					SCPoolPartyManager.Instance.Update( lDelta );
					mAchievementDeltaAccum += lDelta;
					if ( mAchievementDeltaAccum >= 3.0f )
					{
						mAchievementDeltaAccum = 0;
						UpdateAchievements();
					}
				}
			}
		}
		
		public void CheckAndShowTutorialForLevel()
		{
			// While any dialog is showing or queued, this reschedules itself with a delay of 3.
			// Otherwise it shows the level tutorial only in the player's own scene and clears
			// mShowTutorial in every scene, so the tutorial is shown at most once.
			if ( mShowTutorial && mCanContinueWithTutorial )
			{
				if ( SCDialogManager.Instance.IsShowingOrQueuedAnyDialog() )
				{
					renderElement.PerformSelectorAfterDelay( new CSelector( CheckAndShowTutorialForLevel ), 3 );
				}
				else
				{
					if ( SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf )
					{
						SCTutorialManager.Instance().GetTutorialHandler().ShowTutorialForLevel();
					}
					mShowTutorial = false;
				}
			}
		}
		//called by object only
		
		public void ObjectSelectedOfType( SCGameEntity inGameEntity )
		{
			// The UI is always told about the selection; the rearrange type is set only in
			// rearrange mode. The first matching branch wins, so the specific decorative subtypes
			// must stay ahead of the generic decorative fallback. Unmatched types, such as other
			// farm subtypes, leave mRearrangeType unchanged.
			SCUserInterfaceManager.Instance().InformGameObjectSelected( inGameEntity );
			if ( mTMMode == SCTileMapMode.eTMModeRearrange )
			{
				uint lEntityType = ( uint )inGameEntity.GetEntityType();
				uint lEntitySubType = inGameEntity.GetEntitySubType();
				if ( lEntityType == SCTileMap.kLayerTypeDecorative && ( lEntitySubType == ( uint )SCDecoType.eTM_Dec_Wall4 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_Fence4 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_HRoyal ) )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeSpecialWall;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeDecorative && ( lEntitySubType == ( uint )SCDecoType.eTM_Dec_Floor5 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_Tile5 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_VRoyal ) )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeSpecialFloor;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeDecorative && ( lEntitySubType == ( uint )SCDecoType.eTM_Dec_Wall9 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_Fence9 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_HGrass ) )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeWallDecorative;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeDecorative && ( lEntitySubType == ( uint )SCDecoType.eTM_Dec_Wall12F2 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_Fence12 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_VGrass ) )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeWallDecorative;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeDecorative && ( lEntitySubType == ( uint )SCDecoType.eTM_Dec_FenceF ||  lEntitySubType == ( uint )SCDecoType.eTM_Dec_FenceH || lEntitySubType == ( uint )SCDecoType.eTM_Dec_Fence3 ) )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeWallDecorative;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeDecorative && ( lEntitySubType == ( uint )SCDecoType.eTM_Dec_Wall10 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_Fence8 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_VWall ) )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangePillar;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeFarm && lEntitySubType == ( uint )SCDecoType.eTM_Dec_Soil2 )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeSoil;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeFarm && ( lEntitySubType == ( uint )SCDecoType.eTM_Dec_Carrot || lEntitySubType == ( uint )SCDecoType.eTM_Dec_Apple ) )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeTree;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeFarm && ( lEntitySubType == ( uint )SCDecoType.eTM_Dec_Seed1 || lEntitySubType == ( uint )SCDecoType.eTM_Dec_Seed5 ) )
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeSeed;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeStation)
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeStation;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeDecorative)
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeDecorative;
				}
				else if ( lEntityType == SCTileMap.kLayerTypeStore)
				{
					mRearrangeType = SCTMModeRearrangeType.eTMRearrangeStorage;
				}
			}
		}
		
		public void FlipGameObject()
		{
			SCGameObjectManager.Instance.FlipGameObject();
		}
	}
}
