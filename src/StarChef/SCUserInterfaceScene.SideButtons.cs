/*
 * Slides groups of scene buttons on or off screen by moving each element's frame between its
 * original layout position and a position past a screen edge, either at once or through move
 * animations. Each method looks up its elements by tag under renderElement and does nothing unless
 * every one is found. It then removes any animation tagged 80001 left by an earlier call, and
 * either sets the frames directly or queues CMoveAnimation steps with staggered delays. Show
 * targets come from GetOriginalFrame, and hide targets change only x, using the UI screen width or
 * the element width. The durations come from SC_BOTTOM_UI_SHOW_ANIM_DURATION and
 * SC_BOTTOM_UI_HIDE_ANIM_DURATION, which are shared with the rest of the partial class.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	public partial class SCUserInterfaceScene: MonoBehaviour 
	{

		#region Public

		/// <summary>
		/// Show or hide the right buttons
		/// </summary>
		/// <param name="inState">
		/// [IN] if set to <c>true</c> should show.
		/// </param>
		/// <param name="canAnimate">
		/// [IN] if set to <c>true</c> should animate.
		/// </param>
		public void ShowRightButtons(bool inState, bool canAnimate)
		{

			// Any of these ten lookups can return null, and the check below makes the whole method
			// a no-op unless all ten are found, so the buttons are never moved as a partial set.
			CControlElement settingsButton = renderElement.ChildWithTag<CControlElement>(7200, false);
			CControlElement shoppingBasketButton = renderElement.ChildWithTag<CControlElement>(7100, false);
			CControlElement helpButton = renderElement.ChildWithTag<CControlElement>(10174, false);
			CControlElement caterTruckButton = renderElement.ChildWithTag<CControlElement>((int)SCUserInterfaceTag.CaterTruck, false);
			CControlElement caterTruckEventButton = renderElement.ChildWithTag<CControlElement>((int)SCUserInterfaceTag.CommunityEvent, false);
			CControlElement shareFacebookButton = renderElement.ChildWithTag<CControlElement>((int)SCUserInterfaceTag.ShareFBButton, false);
			CControlElement recipeAccessButton = renderElement.ChildWithTag<CControlElement>(12053, false);
			CControlElement oldSchoolButton = renderElement.ChildWithTag<CControlElement>(12450, false);
			CControlElement starChefKitchenshopButton = renderElement.ChildWithTag<CControlElement>(13421, false);
			CControlElement equipKitchenshopButton = renderElement.ChildWithTag<CControlElement>(15197, false);

			// When any button is missing, the method returns without moving anything, whatever
			// inState and canAnimate are.
			if( starChefKitchenshopButton != null && equipKitchenshopButton != null && caterTruckEventButton != null && shoppingBasketButton != null && 
				settingsButton != null && helpButton != null && shareFacebookButton != null && recipeAccessButton != null &&
			   	oldSchoolButton != null && caterTruckButton != null)
			{
				// ================
				// Getting all buttons and expected Frame
				// ================

				CRect settingsButtonFrame = settingsButton.renderElement.GetOriginalFrame();
				CRect shoppingBasketButtonFrame = shoppingBasketButton.renderElement.GetOriginalFrame();
				CRect helpButtonFrame = helpButton.renderElement.GetOriginalFrame();
				CRect shareFacebookButtonFrame = shareFacebookButton.renderElement.GetOriginalFrame();
				CRect caterTruckFrame = caterTruckButton.renderElement.GetOriginalFrame();
				CRect caterTruckEventFrame = caterTruckEventButton.renderElement.GetOriginalFrame();
				CRect recipeAccessButtonFrame = recipeAccessButton.renderElement.GetOriginalFrame();
				CRect oldSchoolButtonFrame = oldSchoolButton.renderElement.GetOriginalFrame();
				CRect starChefKitchenshopFrame = starChefKitchenshopButton.renderElement.GetOriginalFrame();
				CRect equipKitchenshopFrame = equipKitchenshopButton.renderElement.GetOriginalFrame();

				// ================
				// Save current Y position, although only moving right they want to stay in their original position y
				// ================
				CRect currFrame = settingsButton.renderElement.GetFrame();
				// Only the settings and shopping basket frames take their current y. The other
				// eight keep the y of their original frame, so showing or hiding them also returns
				// them to the layout's y.
				settingsButtonFrame.origin.y = currFrame.origin.y;

				currFrame = shoppingBasketButton.renderElement.GetFrame();
				shoppingBasketButtonFrame.origin.y = currFrame.origin.y;

				// ================
				// Remove anims on all elements
				// ================
				CMoveAnimation anim = null;
				// Tag 80001 marks the move animations this file creates. Only that one animation
				// is removed, and other animations on the element keep running. Clearing it first
				// means the origin checks below compare against where the element is now, not
				// against an older move still queued.
				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(settingsButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					settingsButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(shoppingBasketButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					shoppingBasketButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(helpButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					helpButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(shareFacebookButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					shareFacebookButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(caterTruckButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					caterTruckButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(caterTruckEventButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					caterTruckEventButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(recipeAccessButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					recipeAccessButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(oldSchoolButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					oldSchoolButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(starChefKitchenshopButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					starChefKitchenshopButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(equipKitchenshopButton.renderElement.Animations(), 80001);
				if (anim != null)
				{
					equipKitchenshopButton.renderElement.RemoveAnimation(anim);
					anim = null;
				}

				// Both branches end with every frame either set directly or given one fresh 80001
				// move toward the target computed here.
				if (inState)
				{
					// ================
					// Should Show the right buttons, with animation if needed
					// ================
					if (canAnimate)
					{
						// The delays form two groups. Settings and shopping basket add 0.125 each,
						// so if both move they wait 0.125 and 0.25. Help, share, cater truck and
						// event each set the delay to exactly 0.125. Recipe, old school, kitchen
						// shop and equip then add to whatever value is left. If every button
						// moves, they wait 0.25, 0.375, 0.5 and 0.625.
						float delay = 0;

						// A button already at its target gets no animation and does not advance
						// the delay, so the stagger counts only buttons that actually move.
						if (!CGeometry.CPointEqualToPoint(settingsButton.renderElement.GetFrame().origin,settingsButtonFrame.origin))
						{
							delay += 0.125f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, settingsButtonFrame.origin);
							// The tag is what the removal steps at the start of this method and in
							// MoveAnimBtn search for. Without it, a later call could not cancel
							// this move.
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							settingsButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(shoppingBasketButton.renderElement.GetFrame().origin,shoppingBasketButtonFrame.origin))
						{
							delay += 0.125f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, shoppingBasketButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							shoppingBasketButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						// The right-hand group starts its own stagger from zero, independent of
						// how far the settings and shopping basket delays reached.
						delay = 0;

						if (!CGeometry.CPointEqualToPoint(helpButton.renderElement.GetFrame().origin,helpButtonFrame.origin))
						{
							// This assigns rather than adds, so each of the next four buttons that
							// moves starts after the same 0.125.
							delay = 0.125f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, helpButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							helpButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(shareFacebookButton.renderElement.GetFrame().origin, shareFacebookButtonFrame.origin))
						{
							delay = 0.125f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, shareFacebookButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							shareFacebookButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(caterTruckButton.renderElement.GetFrame().origin, caterTruckFrame.origin))
						{
							delay = 0.125f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, caterTruckFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							caterTruckButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(caterTruckEventButton.renderElement.GetFrame().origin, caterTruckEventFrame.origin))
						{
							delay = 0.125f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, caterTruckEventFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							caterTruckEventButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(recipeAccessButton.renderElement.GetFrame().origin, recipeAccessButtonFrame.origin))
						{
							// Adding resumes the stagger from the value left above. If none of the
							// four earlier right buttons moved, delay is still 0 here, and this
							// button waits 0.125.
							delay += 0.125f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, recipeAccessButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							recipeAccessButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(oldSchoolButton.renderElement.GetFrame().origin, oldSchoolButtonFrame.origin))
						{
							// Each further moving button waits another 0.125 after the previous
							// one. For example, when recipe and old school both move after a moved
							// help button, they wait 0.25 and 0.375.
							delay += 0.125f;						

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, oldSchoolButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							oldSchoolButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(starChefKitchenshopButton.renderElement.GetFrame().origin, starChefKitchenshopFrame.origin))
						{
							delay += 0.125f;						

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, starChefKitchenshopFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							starChefKitchenshopButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(equipKitchenshopButton.renderElement.GetFrame().origin, equipKitchenshopFrame.origin))
						{
							delay += 0.125f;						

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, equipKitchenshopFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							anim.SetDelay(delay);
							equipKitchenshopButton.renderElement.AddAnimation(anim);
							anim.Release();
						}
					}
					else
					{
						// ================
						// Set frame directly without animation.
						// ================
						settingsButton.renderElement.SetFrame(settingsButtonFrame, false);
						// Unlike the animated path, every frame is applied here, including frames
						// already in place, so the call also snaps buttons that were partway
						// through a move.
						shoppingBasketButton.renderElement.SetFrame(shoppingBasketButtonFrame, false);
						helpButton.renderElement.SetFrame(helpButtonFrame, false);
						shareFacebookButton.renderElement.SetFrame(shareFacebookButtonFrame, false);
						caterTruckButton.renderElement.SetFrame(caterTruckFrame, false);
						recipeAccessButton.renderElement.SetFrame(recipeAccessButtonFrame, false);
						caterTruckEventButton.renderElement.SetFrame(caterTruckEventFrame, false);
						oldSchoolButton.renderElement.SetFrame(oldSchoolButtonFrame, false);
						starChefKitchenshopButton.renderElement.SetFrame(starChefKitchenshopFrame, false);
						equipKitchenshopButton.renderElement.SetFrame(equipKitchenshopFrame, false);
					}
				}
				else
				{
					CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
					// Putting a button's left edge at screen width plus 10 places it fully past
					// the right edge, whatever its own width. For example, a width of 1024 gives x
					// = 1034.
					float hideOffset = screenSize.width + 10;

					// ================
					// Should Hide the right buttons, with animation if needed
					// ================
					settingsButtonFrame.origin.x = -settingsButtonFrame.size.width - 10; 
					// The settings and shopping basket buttons leave to the left. Setting x to
					// minus their width minus 10 puts their right edge 10 units past the left
					// edge: a width of 80 gives x = -90. Their y stays at the current value saved
					// above.
					shoppingBasketButtonFrame.origin.x = -shoppingBasketButtonFrame.size.width - 10;

					// The remaining eight buttons all share the same off-screen x, so they end up
					// stacked at one x and differ only by their original y.
					helpButtonFrame.origin.x = hideOffset;
					shareFacebookButtonFrame.origin.x = hideOffset;
					caterTruckFrame.origin.x = hideOffset;
					caterTruckEventFrame.origin.x = hideOffset;
					recipeAccessButtonFrame.origin.x = hideOffset;
					oldSchoolButtonFrame.origin.x = hideOffset;
					starChefKitchenshopFrame.origin.x = hideOffset;
					equipKitchenshopFrame.origin.x = hideOffset;

					if (canAnimate)
					{
						// Hiding uses the same two-group stagger as showing, with a step of 0.09
						// and a CubicIn ease. If every button moves, settings and basket wait 0.09
						// and 0.18, the next four wait 0.09 each, and recipe through equip wait
						// 0.18, 0.27, 0.36 and 0.45.
						float delay = 0;

						if (!CGeometry.CPointEqualToPoint(settingsButton.renderElement.GetFrame().origin,settingsButtonFrame.origin))
						{
							delay += (0.09f );

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, settingsButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							settingsButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(shoppingBasketButton.renderElement.GetFrame().origin,shoppingBasketButtonFrame.origin))
						{
							delay += (0.09f );

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, shoppingBasketButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							shoppingBasketButton.renderElement.AddAnimation(anim);
							anim.Release();
						}					

						delay = 0;

						if (!CGeometry.CPointEqualToPoint(helpButton.renderElement.GetFrame().origin,helpButtonFrame.origin))
						{
							// This assigns rather than adds, as in the show branch, so help,
							// share, cater truck and event start together.
							delay = 0.09f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, helpButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							helpButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(shareFacebookButton.renderElement.GetFrame().origin, shareFacebookButtonFrame.origin))
						{
							delay = 0.09f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, shareFacebookButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							shareFacebookButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(caterTruckButton.renderElement.GetFrame().origin, caterTruckFrame.origin))
						{
							delay = 0.09f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, caterTruckFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							caterTruckButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(caterTruckEventButton.renderElement.GetFrame().origin, caterTruckEventFrame.origin))
						{
							delay = 0.09f;

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, caterTruckEventFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							caterTruckEventButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(recipeAccessButton.renderElement.GetFrame().origin, recipeAccessButtonFrame.origin))
						{
							// Adds on from the 0.09 left by the assignments above, or from 0 if
							// none of those four buttons moved.
							delay += (0.09f );

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, recipeAccessButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							recipeAccessButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(oldSchoolButton.renderElement.GetFrame().origin, oldSchoolButtonFrame.origin))
						{
							delay += (0.09f );

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, oldSchoolButtonFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							oldSchoolButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(starChefKitchenshopButton.renderElement.GetFrame().origin, starChefKitchenshopFrame.origin))
						{
							delay += (0.09f );

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, starChefKitchenshopFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							starChefKitchenshopButton.renderElement.AddAnimation(anim);
							anim.Release();
						}

						if (!CGeometry.CPointEqualToPoint(equipKitchenshopButton.renderElement.GetFrame().origin, equipKitchenshopFrame.origin))
						{
							delay += (0.09f );

							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, equipKitchenshopFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetDelay(delay);
							equipKitchenshopButton.renderElement.AddAnimation(anim);
							anim.Release();
						}
					}
					else
					{
						// Sets every hidden frame immediately, with no check against the current
						// position, so hiding works even when an element is mid-move.
						settingsButton.renderElement.SetFrame(settingsButtonFrame, false);
						shoppingBasketButton.renderElement.SetFrame(shoppingBasketButtonFrame, false);
						helpButton.renderElement.SetFrame(helpButtonFrame, false);
						shareFacebookButton.renderElement.SetFrame(shareFacebookButtonFrame, false);
						caterTruckButton.renderElement.SetFrame(caterTruckFrame, false);
						caterTruckEventButton.renderElement.SetFrame(caterTruckEventFrame, false);
						recipeAccessButton.renderElement.SetFrame(recipeAccessButtonFrame, false);
						oldSchoolButton.renderElement.SetFrame(oldSchoolButtonFrame, false);
						starChefKitchenshopButton.renderElement.SetFrame(starChefKitchenshopFrame, false);
						equipKitchenshopButton.renderElement.SetFrame(equipKitchenshopFrame, false);
					}
				}
			}	
		}

		/// <summary>
		/// Moves one button, looked up by inTag, using the same targets as the right-hand group:
		/// its original frame on show, or x = screen width + 10 on hide. Each move waits a single
		/// 0.125 delay, with no stagger. When a move is animated, certain tags also get a callback
		/// at the end. Nothing happens if no child carries the tag.
		/// </summary>
		private void MoveAnimBtn(bool inState,bool canAnimate,uint inTag)
		{
			CControlElement moveBtn = renderElement.ChildWithTag<CControlElement>((int)inTag,false);
			
			if(moveBtn != null)
			{
				CRect moveBtnFrame = moveBtn.renderElement.GetOriginalFrame();
				// ================
				// Remove anims on all elements
				// ================
				CMoveAnimation anim = null;
	
				// The tagged animation is only a trigger here. If one exists, RemoveAllAnimations
				// clears every animation on the button, not just the 80001 one. If none is tagged
				// 80001, other animations are left alone.
				anim = (CMoveAnimation)SCUtilities.AnimationWithTag(moveBtn.renderElement.Animations(), 80001);
				if (anim != null)
				{
					moveBtn.renderElement.RemoveAllAnimations();
					anim = null;
				}

				if (inState)
				{
					// ================
					// Should Show the right buttons, with animation if needed
					// ================
					if (canAnimate)
					{
						float delay = 0;
						
						// When the button is already at its original origin, no animation is
						// created. In that case CaterTruckButtonDidArrive is not invoked for the
						// cater truck tag.
						if (!CGeometry.CPointEqualToPoint(moveBtn.renderElement.GetFrame().origin,moveBtnFrame.origin))
						{
							delay = 0.125f;
							
							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, moveBtnFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicOut());
							// The handler target is set on every show animation, but only the
							// cater truck tag gets an end selector. Other tags animate with no
							// callback.
							anim.SetHandlerTarget(this);
							if(inTag == (uint)SCUserInterfaceTag.CaterTruck)
							{
								// This callback is attached only on the animated path. Showing
								// with canAnimate false sets the frame without ever calling
								// CaterTruckButtonDidArrive.
								anim.SetAnimationDidEndSelector(new AniamtionHandler(CaterTruckButtonDidArrive));
							}
							anim.SetDelay(delay);
							moveBtn.renderElement.AddAnimation(anim);
							anim.Release();
						}
					}
					else
					{
						// ================
						// Set frame directly without animation.
						// ================
						moveBtn.renderElement.SetFrame(moveBtnFrame, false);
					}
				}
				else
				{
					CSize screenSize = SCUserInterfaceManager.Instance().GetUIScreenSize();
					// This is the same right-edge offset the right-hand group uses, so a button
					// moved here lines up with buttons hidden by ShowRightButtons.
					float hideOffset = screenSize.width + 10;
					
					// ================
					// Should Hide the right buttons, with animation if needed
					// ================
					moveBtnFrame.origin.x = hideOffset;
				
					if (canAnimate)
					{
						float delay = 0;
						// A button already at the hidden x gets no animation, so its hide callback
						// below does not fire a second time.
						if (!CGeometry.CPointEqualToPoint(moveBtn.renderElement.GetFrame().origin,moveBtnFrame.origin))
						{
							delay = 0.125f;
							
							anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, moveBtnFrame.origin);
							anim.SetTag(80001);
							anim.SetEase(new CEaseCubicIn());
							anim.SetHandlerTarget(this);

							// Only the share, cater truck and community event tags get a hide-end
							// callback, each with its own handler. Any other tag hides silently,
							// as does the instant path at the end.
							if(inTag == (uint)SCUserInterfaceTag.ShareFBButton)
							{
								anim.SetAnimationDidEndSelector(new AniamtionHandler(FBShareButtonHideAnimDidEnd));
							}
							else if(inTag == (uint)SCUserInterfaceTag.CaterTruck)
							{
								anim.SetAnimationDidEndSelector(new AniamtionHandler(CaterTruckHideBtnAnimDidEnd));
							}
							else if(inTag == (uint)SCUserInterfaceTag.CommunityEvent)
							{
								anim.SetAnimationDidEndSelector(new AniamtionHandler(CommunityEventTruckHideBtnAnimDidEnd));
							}
							anim.SetDelay(delay);
							moveBtn.renderElement.AddAnimation(anim);
							anim.Release();
						}
					}
					else
					{
						moveBtn.renderElement.SetFrame(moveBtnFrame, false);
					}
				}
			}	
		}
		/// <summary>
		/// Moves three elements together: the bottom-left parent, the bottom-right control, and a
		/// background found under the bottom panel. They move between their original frames and an
		/// x shifted left by 1.1 times the bottom-right control's current width. There is no
		/// stagger between them, and the method does nothing if any of the four lookups fails.
		/// </summary>
		public void ShowBottomLeftButtons(bool inState, bool canAnimate)
		{
			
			CRenderElement bottomPanel = renderElement.ChildWithTag(1002,false);

			// The two parents are looked up with true as the second argument, while the panel uses
			// false. The two lookups are not interchangeable, so keep each argument as it is.
			CRenderElement bottomLeftParent = renderElement.ChildWithTag<CRenderElement>(4339, true);
			CControlElement bottomRightParent = renderElement.ChildWithTag<CControlElement>(5010, true);

			if ( bottomPanel != null  &&  bottomLeftParent != null && bottomRightParent != null )
			{
				// The background is looked up under bottomPanel, not renderElement. If it is
				// missing, the method stops here, after the other three lookups have already
				// succeeded.
				CRenderElement bottomRightBG = bottomPanel.ChildWithTag(1150);
				if ( bottomRightBG != null )
				{
					CRect bottomLeftFrame = bottomLeftParent.GetOriginalFrame();
					CRect bottomRightFrame = bottomRightParent.renderElement.GetOriginalFrame();
					CRect bottomRightBGFrame = bottomRightBG.GetOriginalFrame();

					CMoveAnimation anim = null;

					// ================
					// Remove anims on all elements
					// ================
					anim = (CMoveAnimation)SCUtilities.AnimationWithTag(bottomLeftParent.Animations(), 80001);
					if (anim != null)
					{
						bottomLeftParent.RemoveAnimation(anim);
						anim = null;
					}

					// Each of the three elements has only its 80001 animation removed, as in
					// ShowRightButtons. Any other animations keep running.
					anim = (CMoveAnimation)SCUtilities.AnimationWithTag(bottomRightParent.renderElement.Animations(), 80001);
					if (anim != null)
					{
						bottomRightParent.renderElement.RemoveAnimation(anim);
						anim = null;
					}	

					anim = (CMoveAnimation)SCUtilities.AnimationWithTag(bottomRightBG.Animations(), 80001);
					if (anim != null)
					{
						bottomRightBG.RemoveAnimation(anim);
						anim = null;
					}	



					if(inState)
					{
						// ================
						// Position on screen
						// ================
						if (canAnimate)
						{

							// Show moves have no delay, so all three elements that need to move
							// start together with a CubicOut ease.
							if (!CGeometry.CPointEqualToPoint(bottomLeftParent.GetFrame().origin,bottomLeftFrame.origin))
							{
								anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, bottomLeftFrame.origin);
								anim.SetTag(80001);
								anim.SetEase(new CEaseCubicOut());
								bottomLeftParent.AddAnimation(anim);
							}

							if (!CGeometry.CPointEqualToPoint(bottomRightParent.renderElement.GetFrame().origin,bottomRightFrame.origin))
							{
								anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, bottomRightFrame.origin);
								anim.SetTag(80001);
								anim.SetEase(new CEaseCubicOut());
								bottomRightParent.renderElement.AddAnimation(anim);
							}

							if (!CGeometry.CPointEqualToPoint(bottomRightBG.GetFrame().origin,bottomRightBGFrame.origin))
							{
								anim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, bottomRightBGFrame.origin);
								anim.SetTag(80001);
								anim.SetEase(new CEaseCubicOut());
								bottomRightBG.AddAnimation(anim);
							}
						}
						else
						{

							// The instant path applies all three original frames, whether or not
							// the elements are already there.
							bottomLeftParent.SetFrame(bottomLeftFrame,false);
							bottomRightParent.renderElement.SetFrame(bottomRightFrame,false);
							bottomRightBG.SetFrame(bottomRightBGFrame,false);
						}
					}
					else
					{
						float hideOffset;
						CRect imageRect = bottomRightParent.renderElement.GetFrame();
						// The offset uses the control's current width from GetFrame, but it is
						// added to the original origins. For example, a width of 200 gives -220,
						// so an original x of 30 becomes -190. All three elements shift by the
						// same amount and keep their relative spacing.
						hideOffset = -imageRect.size.width*1.1f;
						bottomLeftFrame.origin.x += hideOffset;
						bottomRightFrame.origin.x += hideOffset;
						bottomRightBGFrame.origin.x += hideOffset;
						if (canAnimate)
						{
							if (!CGeometry.CPointEqualToPoint(bottomLeftParent.GetFrame().origin,bottomLeftFrame.origin))
							{
								anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, bottomLeftFrame.origin);
								anim.SetTag(80001);
								anim.SetEase(new CEaseCubicIn());
								// All three hide moves share the same 0.015 delay, so they leave
								// together rather than one after another.
								anim.SetDelay(0.015f);
								bottomLeftParent.AddAnimation(anim);
							}

							if (!CGeometry.CPointEqualToPoint(bottomRightParent.renderElement.GetFrame().origin,bottomRightFrame.origin))
							{
								anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, bottomRightFrame.origin);
								anim.SetTag(80001);
								anim.SetEase(new CEaseCubicIn());
								anim.SetDelay(0.015f);
								bottomRightParent.renderElement.AddAnimation(anim);
							}

							if (!CGeometry.CPointEqualToPoint(bottomRightBG.GetFrame().origin,bottomRightBGFrame.origin))
							{
								anim = new CMoveAnimation().Init(SC_BOTTOM_UI_HIDE_ANIM_DURATION, bottomRightBGFrame.origin);
								anim.SetTag(80001);
								anim.SetEase(new CEaseCubicIn());
								anim.SetDelay(0.015f);
								bottomRightBG.AddAnimation(anim);
							}
						}
						else
						{
							// The instant hide sets all three shifted frames at once, overriding
							// any movement still under way on these elements.
							bottomLeftParent.SetFrame(bottomLeftFrame,false);
							bottomRightParent.renderElement.SetFrame(bottomRightFrame,false);
							bottomRightBG.SetFrame(bottomRightBGFrame,false);
						}

					}
				}
			}	
		}	
		#endregion
	}
}
