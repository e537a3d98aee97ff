/*
 * Drives the gameplay HUD's side controls: the event-goal icon shared by special events and daily
 * challenges, the chef hats button and panel, the daily calendar event and coming-soon controls,
 * and the offer pack control. Each method looks its element up by tag under renderElement on every
 * call instead of caching it, and most do nothing when the element is missing or hidden. The
 * update methods turn remaining seconds from the game time manager and the event managers into
 * countdown text, and they hide or swap controls once the count runs out. Sparkle effects loop by
 * passing their own method as the animation-end selector and advancing index fields kept on the
 * class, while the slide methods move panels one frame width to the right and back.
 * BringChefHatsButtonToFront saves the button's z-order in a field on a true call so that a later
 * false call can restore it.
 */
using Neuron;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace StarChef
{
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		#region Event Methods
		
		/// <summary>
		/// Show special event goal Sparkle animation
		/// </summary>
		/// <param name="inObject">The animation object that called this method if not null</param>
		public void ShowSpecialEventGoalSparkleAnimation(object inObject)
		{
			// Hides the sparkle at the current index, advances the index with wrap-around, then
			// loads the sparkle animation on the next sibling. The selector handed to the loader
			// is this method, so each finished sparkle starts the next one and the cycle keeps
			// running. Sparkle tags are the base tag plus the index, so the children must carry
			// consecutive tag values starting at MESSAGE_ICON_SPARKLE.
			CRenderElement parent = renderElement.ChildWithTag(SCTags.MESSAGE_ICON, false);
			parent.ChildWithTag(SCTags.MESSAGE_ICON_SPARKLE + mSpecialEventSparkleIndex).SetIsVisible(false);
			// Example: when the index is SC_SPARKLE_ANIM_COUNT - 1, the modulo wraps it back to 0
			// and the first sparkle plays next.
			mSpecialEventSparkleIndex = (mSpecialEventSparkleIndex + 1) % SCDefaults.SC_SPARKLE_ANIM_COUNT;
			CRenderElement animElement = parent.ChildWithTag(SCTags.MESSAGE_ICON_SPARKLE + mSpecialEventSparkleIndex);
			// Update Sparkle animation
			CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(animElement, renderScene, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, new AniamtionSelector(ShowSpecialEventGoalSparkleAnimation));
			animator.AlwaysPlay = true;
		}
		#endregion
		
		#region Daily Challenge Event Methods
		
		/// <summary>
		/// Show daily challenge event goal Sparkle animation
		/// </summary>
		/// <param name="inObject">The animation object that called this method if not null</param>
		public void ShowDailyEventGoalSparkleAnimation(object inObject)
		{
			// Same cycle as the special event sparkle, on the same MESSAGE_ICON element and with
			// the same mSpecialEventSparkleIndex field, so the two methods advance one shared
			// index. Only the selector passed back differs, which keeps this loop re-entering
			// itself.
			CRenderElement parent = renderElement.ChildWithTag(SCTags.MESSAGE_ICON, false);
			parent.ChildWithTag(SCTags.MESSAGE_ICON_SPARKLE + mSpecialEventSparkleIndex).SetIsVisible(false);
			mSpecialEventSparkleIndex = (mSpecialEventSparkleIndex + 1) % SCDefaults.SC_SPARKLE_ANIM_COUNT;
			CRenderElement animElement = parent.ChildWithTag(SCTags.MESSAGE_ICON_SPARKLE + mSpecialEventSparkleIndex);
			// Update Sparkle animation
			CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(animElement, renderScene, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, new AniamtionSelector(ShowDailyEventGoalSparkleAnimation));
			animator.AlwaysPlay = true;
		}
		#endregion
		
		#region Event Methods
		
		/// <summary>
		/// Refreshes the countdown label on the event-goal icon from SCSpecialEventGoalManager and
		/// hides the icon once the remaining time is zero or less. Nothing happens when the icon is
		/// missing or already hidden, so after the hide, later calls stop touching it.
		/// </summary>
		public void UpdateSpecialEventGoalControl()
		{
			CRenderElement specialEventGoalControl = renderElement.ChildWithTag(SCTags.MESSAGE_ICON);
			if (specialEventGoalControl != null && specialEventGoalControl.IsVisible() == true)
			{
				CTextImageElement text = specialEventGoalControl.ChildWithTag<CTextImageElement>(SCTags.MESSAGE_ICON_TIME_TEXT, true);
				double currentTimeLeft = SCSpecialEventGoalManager.Instance.GetEventRemainingTime();
				
				// Update special event text display
				string time = SCUtilities.GetShortStringForTime(currentTimeLeft);
				text.SetText(time);
				
				// If event is finished then remove from screen
				if (currentTimeLeft <= 0)
				{
					// Runs after the label is written, so the last text shown is the non-positive
					// time as formatted by GetShortStringForTime.
					RemoveSpecialEventGoalControl();
				}
			}
		}
		#endregion

		#region Daily Challenge Event Methods
		/// <summary>
		/// Daily challenge counterpart of UpdateSpecialEventGoalControl. It reads the same
		/// MESSAGE_ICON element but takes the remaining time from SCDailyChallengeGoalManager, and
		/// it also skips the update when the time label child is missing.
		/// </summary>
		public void UpdateDailyChallengeGoalControl()
		{
			CRenderElement specialEventGoalControl = renderElement.ChildWithTag(SCTags.MESSAGE_ICON);
			if (specialEventGoalControl != null && specialEventGoalControl.IsVisible() == true)
			{
				CTextImageElement text = specialEventGoalControl.ChildWithTag<CTextImageElement>(SCTags.MESSAGE_ICON_TIME_TEXT, true);
				if (text != null)
				{
					double currentTimeLeft = SCDailyChallengeGoalManager.Instance.GetEventRemainingTime();
					
					// Update special event text display
					string time = SCUtilities.GetShortStringForTime(currentTimeLeft);
					text.SetText(time);
					
					// If event is finished then remove from screen
					if (currentTimeLeft <= 0)
					{
						RemoveDailyChallengeGoalControl();
					}
				}	
			}
		}
		
		/// <summary>
		/// Only visibility changes, and the element stays in the tree. The update and slide methods
		/// check IsVisible, so they ignore the icon afterwards.
		/// </summary>
		public void RemoveDailyChallengeGoalControl()
		{
			CRenderElement specialEventGoalControl = renderElement.ChildWithTag(SCTags.MESSAGE_ICON);
			if (specialEventGoalControl != null)
			{
				specialEventGoalControl.SetIsVisible(false);
			}
		}
		#endregion

		#region Event Methods
		/// <summary>
		/// Same body as RemoveDailyChallengeGoalControl, because both event types share the
		/// MESSAGE_ICON element.
		/// </summary>
		public void RemoveSpecialEventGoalControl()
		{
			CRenderElement specialEventGoalControl = renderElement.ChildWithTag(SCTags.MESSAGE_ICON);
			if (specialEventGoalControl != null)
			{
				specialEventGoalControl.SetIsVisible(false);
			}
		}
		#endregion

		#region Event Methods
		/// <summary>
		/// Only in the user's own scene (eSCUserSceneSelf), animates the visible event-goal icon to
		/// a point one frame width to the right of its original origin. Example: an original frame
		/// at x 500 with width 120 moves to x 620, with y unchanged. The target comes from
		/// GetOriginalFrame, not the current frame, so repeated calls aim at the same destination.
		/// </summary>
		public void SlideOutSpecialEventPanel()
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				CRenderElement specialEventGoalControl = renderElement.ChildWithTag(SCTags.MESSAGE_ICON);
				if (specialEventGoalControl != null && specialEventGoalControl.IsVisible() == true)
				{
					CRect rect = specialEventGoalControl.GetOriginalFrame();

					CMoveAnimation moveAnim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, CGeometry.CPointMake(rect.origin.x + rect.size.width, rect.origin.y));
					moveAnim.SetTag(SCTags.GP_SCENE_UI_SHOW_HIDE_ANIM);
					moveAnim.SetEase(new CEaseCubicOut());
					// The animation carries the GP_SCENE_UI_SHOW_HIDE_ANIM tag and is handed to
					// the element before the local reference is released.
					specialEventGoalControl.AddAnimation(moveAnim);
					moveAnim.Release();
				}
			}
		}
		#endregion

		#region Daily Challenge Event Methods
		/// <summary>
		/// Same slide-out as SlideOutSpecialEventPanel on the same element, also limited to the
		/// user's own scene.
		/// </summary>
		public void SlideOutDailyChallengePanel()
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				CRenderElement specialEventGoalControl = renderElement.ChildWithTag(SCTags.MESSAGE_ICON);
				if (specialEventGoalControl != null && specialEventGoalControl.IsVisible() == true)
				{
					CRect rect = specialEventGoalControl.GetOriginalFrame();
					
					CMoveAnimation moveAnim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, CGeometry.CPointMake(rect.origin.x + rect.size.width, rect.origin.y));
					moveAnim.SetTag(SCTags.GP_SCENE_UI_SHOW_HIDE_ANIM);
					moveAnim.SetEase(new CEaseCubicOut());
					specialEventGoalControl.AddAnimation(moveAnim);
					moveAnim.Release();
				}
			}
		}
		#endregion

		#region Chef Hat Methods
		/// <summary>
		/// Check if the user has unlocked chef hats, and show the panel.
		/// </summary>
		public void LoadChefHatsPanel()
		{
			// Loads the chef hats panel into renderScene, shows it with both flags false, and
			// hides the chef hats button; CheckAndShowChefHatsPanel is what makes the button
			// visible again. Panel and button both move to the BottomMenu sorting layer, the same
			// layer BringChefHatsButtonToFront restores on a false call.
			SCChefHatsPanel chefHats = renderElement.ChildWithTag<SCChefHatsPanel>(SCTags.CHEF_HATS_PANEL, false);
			chefHats.Load(renderScene);
			chefHats.Show(false, false);
			CControlElement chefHatsbtn = renderElement.ChildWithTag<CControlElement>(SCTags.UI_CHEF_HATS_BUTTON, false);
			chefHatsbtn.renderElement.SetIsVisible(false);

			string newLayer = "BottomMenu";
			chefHats.renderElement.UpdateSortingLayer(newLayer, true);
			chefHatsbtn.renderElement.UpdateSortingLayer(newLayer, true);
		}

		/// <summary>
		/// Check if the user has unlocked chef hats, and show the panel.
		/// </summary>
		public void CheckAndShowChefHatsPanel()
		{
			// Shows the button when the configured chef hats level is at or below the user's
			// current level, and hides it otherwise. Example: with the config level at 10, a level
			// 10 user sees it and a level 9 user does not. A missing button is skipped in both
			// branches.
			CControlElement chefHatsbtn = renderElement.ChildWithTag<CControlElement>(SCTags.UI_CHEF_HATS_BUTTON, false);
			if (SCGameVariablesConfigManager.Instance().GetChefHatsLevel() <= SCUserDetailsManager.Instance.GetCurrentUserLevelNumber())
			{
				if (chefHatsbtn != null)
				{
					chefHatsbtn.renderElement.SetIsVisible(true);	
				}
			}
			else
			{
				if (chefHatsbtn != null)
				{
					chefHatsbtn.renderElement.SetIsVisible(false);	
				}
			}
		}

		/// <summary>
		/// Toggle the placement of the chef hats button.
		/// </summary>
		/// <param name="inState">If set to <c>true</c> put the button in front of everything .</param>
		public void BringChefHatsButtonToFront(bool inState)
		{
			// A true call saves the current z-order into chefHatsBtnZOrder before raising it to
			// 140, and a false call restores that saved value, so a false call undoes only the
			// most recent true call. Two true calls in a row store 140 as the saved value.
			CControlElement chefHatsbtn = renderElement.ChildWithTag<CControlElement>(SCTags.UI_CHEF_HATS_BUTTON, false);

			if (inState)
			{
				//send to the front
				chefHatsBtnZOrder = chefHatsbtn.renderElement.GetZorder();
				chefHatsbtn.renderElement.SetZOrder(140.0f); 
			}
			else
			{
				//send to the back
				chefHatsbtn.renderElement.SetZOrder(chefHatsBtnZOrder);
			}

			// The sorting layer switches together with the z-order: AnimationElement while in
			// front, BottomMenu otherwise, which matches the layer LoadChefHatsPanel sets.
			if(inState)
			{
				string newLayer = "AnimationElement";
				chefHatsbtn.renderElement.UpdateSortingLayer(newLayer, true);
			}
			else
			{
				string newLayer = "BottomMenu";
				chefHatsbtn.renderElement.UpdateSortingLayer(newLayer, true);

			}

			// The parent is re-sorted so the sibling order reflects the new z-order and layer.
			chefHatsbtn.renderElement.GetParentElement().Sort();
		}

		/// <summary>
		/// Called as the panel is about to show. Any CHEF_HATS_FADE animation still on the button
		/// is removed, with the button reactivated first, and the button is then left transparent
		/// and inactive while the panel is up.
		/// </summary>
		public void ChefHatsPanelWillShow(object inObject)
		{
			CControlElement chefHatsbtn = renderElement.ChildWithTag<CControlElement>(SCTags.UI_CHEF_HATS_BUTTON, false);
			if (chefHatsbtn != null)
			{
				CFadeAnimation chefHatsAnim = (CFadeAnimation)SCUtilities.AnimationWithTag(chefHatsbtn.renderElement.Animations(), SCTags.CHEF_HATS_FADE);
				if (chefHatsAnim != null)
				{
					SetUIChefHatsButtonActive(true);
					chefHatsbtn.renderElement.RemoveAnimation(chefHatsAnim);
					chefHatsAnim = null;
				}

				// These two calls run whether or not a fade was found, so the button always ends
				// at alpha 0 and inactive.
				chefHatsbtn.renderElement.SetAlpha(0.0f);
				SetUIChefHatsButtonActive(false);
			}
		}

		public void ChefHatsPanelDidHide(object inObject)
		{
			// Called after the panel hides. It restores full alpha, swaps in the single
			// chef_hat_icon_s graphic, replaces any running CHEF_HATS_FADE with a fresh one, and
			// then slides the daily challenge, coming-soon and calendar panels back to their
			// original positions.
			CControlElement chefHatsbtn = renderElement.ChildWithTag<CControlElement>(SCTags.UI_CHEF_HATS_BUTTON, false);
			if (chefHatsbtn != null)
			{
				chefHatsbtn.renderElement.SetAlpha(1.0f);
				chefHatsbtn.renderElement.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/gameplay_scene/chef_hat_icon_s.png", null));
				CFadeAnimation chefHatsAnim = (CFadeAnimation)SCUtilities.AnimationWithTag(chefHatsbtn.renderElement.Animations(), SCTags.CHEF_HATS_FADE);
				if (chefHatsAnim != null)
				{
					SetUIChefHatsButtonActive(true);
					chefHatsbtn.renderElement.RemoveAnimation(chefHatsAnim);
					chefHatsAnim = null;
				}

				// The new fade reports to ChefHatsButtonFadeAnimationDidEnd, which reactivates the
				// button and sets its two-image graphics. The tag lets ChefHatsPanelWillShow and
				// the next ChefHatsPanelDidHide find and remove it.
				chefHatsAnim = new CFadeAnimation().Init(0.1f, 1.0f);
				chefHatsAnim.SetTag(SCTags.CHEF_HATS_FADE);
				chefHatsAnim.SetAnimationDidEndSelector(ChefHatsButtonFadeAnimationDidEnd);
				chefHatsbtn.renderElement.AddAnimation(chefHatsAnim);
				chefHatsAnim.Release();
			}

			//this is here because it needs to be called from somewhere when the chef hat panel closes, and this is convenient
			SlideInDailyChallengePanel();
			SlideInDailyCalendarCmngSoonPanel();
			SlideInDailyCalendarEventPanel();
		}

		public void ChefHatsButtonFadeAnimationDidEnd(CAnimation inObject)
		{
			if (inObject != null)
			{
				// The button is recovered from the animation receiver's GameObject rather than
				// looked up by tag; a null animation makes the call a no-op.
				CControlElement chefHatsbtn = inObject.GetAnimationReceiver().gameObject.GetComponent<CControlElement>();

				SetUIChefHatsButtonActive(true);
				chefHatsbtn.renderElement.SetGraphics(SCUtilities.GetStringArray("assets/images/ui_graphics/gameplay_scene/chef_hat_icon_n.png", "assets/images/ui_graphics/gameplay_scene/chef_hat_icon_p.png", null));
			}
		}
		#endregion

		/// <summary>
		/// Moves the visible event-goal icon back to its original origin, undoing
		/// SlideOutSpecialEventPanel; unlike the slide-out, it has no user-scene check.
		/// </summary>
		public void SlideInSpecialEventPanel()
		{
			CRenderElement specialEventGoalControl = renderElement.ChildWithTag(SCTags.MESSAGE_ICON);
			if (specialEventGoalControl != null && specialEventGoalControl.IsVisible() == true)
			{
				CRect rect = specialEventGoalControl.GetOriginalFrame();
				
				CMoveAnimation moveAnim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, rect.origin);
				moveAnim.SetTag(SCTags.GP_SCENE_UI_SHOW_HIDE_ANIM);
				moveAnim.SetEase(new CEaseCubicOut());
				moveAnim.GetEase().Dispose();
				specialEventGoalControl.AddAnimation(moveAnim);
				moveAnim.Release();
			}
		}

		#region Daily Challenge Event Methods
		/// <summary>
		/// Same slide-in as SlideInSpecialEventPanel on the shared MESSAGE_ICON element;
		/// ChefHatsPanelDidHide calls it when the chef hats panel closes.
		/// </summary>
		public void SlideInDailyChallengePanel()
		{
			CRenderElement specialEventGoalControl = renderElement.ChildWithTag(SCTags.MESSAGE_ICON);
			if (specialEventGoalControl != null && specialEventGoalControl.IsVisible() == true)
			{
				CRect rect = specialEventGoalControl.GetOriginalFrame();
				
				CMoveAnimation moveAnim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, rect.origin);
				moveAnim.SetTag(SCTags.GP_SCENE_UI_SHOW_HIDE_ANIM);
				moveAnim.SetEase(new CEaseCubicOut());
				moveAnim.GetEase().Dispose();
				specialEventGoalControl.AddAnimation(moveAnim);
				moveAnim.Release();
			}
		}
		#endregion
		#region Daily Calendar Event Methods
		/// <summary>
		/// Show the daily calendar event control if daily calendar is active for the 
		/// event id.
		/// </summary>
		/// <param name="inEventId">In event identifier.</param>
		public void ShowDailyCalendarEventControlIfHiddenForEvent(int inEventId)
		{
			// The body runs only while HasShownDailyCalendarCloseAnim is false. The flag is set to
			// true before anything else, so later calls skip past it.
			CRenderElement dailyCalendarControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			if (dailyCalendarControl != null) 
			{
				if(!SCUserDetailsManager.Instance.HasShownDailyCalendarCloseAnim())
				{
					SCUserDetailsManager.Instance.SetHasShownDailyCalendarCloseAnim(true);

					SCDailyCalendarScene dailyCalendarScene = renderElement.ChildWithTag<SCDailyCalendarScene>(SCTags.G2G_DAILY_CALENDAR_MAIN_SCENE, false);
					if(dailyCalendarScene != null)
					{
						// When the calendar dialog is open, its show and hide animation is
						// anchored to the calendar icon: the start point lies a quarter of the
						// width and half the height from the origin of the icon's UI rect.
						// Example: a rect at (400, 200) sized 80 by 60 gives (420, 230). The
						// dialog starts at 5% scale, shows over 1 s and hides over 1.5 s.
						CRect icnRect =  SCUserInterfaceManager.Instance().GetUIRect(renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL, false).GetTouchRect());
						CPoint dailyCalendarIconInWorld = CGeometry.CPointMake(icnRect.origin.x + (icnRect.size.width / 4), icnRect.origin.y + (icnRect.size.height / 2));
						dailyCalendarScene.dialogScene.SetDialogShowStartPoint(dailyCalendarIconInWorld); 
						dailyCalendarScene.dialogScene.SetDialogShowStartScale(CGeometry.CPointMake(0.05f,0.05f));
						dailyCalendarScene.dialogScene.SetShowAnimDuration(1.0f);
						dailyCalendarScene.dialogScene.SetHideAnimDuration(1.5f);
					}

					//perform a selector that shows the events icon
					renderElement.PerformSelectorAfterDelay(ShowDailyCalendarEventControlAnimation,1.5f);
					//move the event control into place here
					dailyCalendarControl.SetFrame(dailyCalendarControl.GetOriginalFrame(), false);

					ShowDailyCalendarEventControlForEvent();
				}				
			}
		}

		/// <summary>
		/// Delayed effect for the calendar icon: plays the guide/attribute_bounce guide animation
		/// and a star blast on the control, provided the control still exists when the delay fires.
		/// </summary>
		private void ShowDailyCalendarEventControlAnimation()
		{
			//guide/attribute_bounce
			CRenderElement dailyCalendarControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			if (dailyCalendarControl != null) 
			{	
				SCSchemaManager.Instance.LoadGuideAnimationForElement(dailyCalendarControl, "guide/attribute_bounce", false, null);
				ShowSpecialAnimForElement(dailyCalendarControl,"ui/star_blast_anim", "assets/images/particles",null);
			}

		}

		/// <summary>
		/// Shows the completed-day tick on the calendar control when the control exists and the
		/// tick is hidden; RemoveTickOnDayGoalStart undoes it. Both methods do nothing when the
		/// tick is already in the target state.
		/// </summary>
		public void AddTickAfterDayGoalCompletion()
		{
			CRenderElement dailyCalendarControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			
			if (dailyCalendarControl != null)
			{
				CRenderElement tickMarkCompleted = dailyCalendarControl.ChildWithTag(SCTags.DE_CAL_BTTN_GRPH_TICK);
				if(tickMarkCompleted != null && !tickMarkCompleted.IsVisible()) 
				{
					tickMarkCompleted.SetIsVisible(true);
				}
			}
		}
		public void RemoveTickOnDayGoalStart()
		{
			CRenderElement dailyCalendarControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			
			if (dailyCalendarControl != null)
			{
				CRenderElement tickMarkCompleted = dailyCalendarControl.ChildWithTag(SCTags.DE_CAL_BTTN_GRPH_TICK);
				if(tickMarkCompleted != null && tickMarkCompleted.IsVisible()) 
				{
					tickMarkCompleted.SetIsVisible(false);
				}
			}
		}
		/// <summary>
		/// Acts only while the control is hidden, so repeated calls do not restart the glow or the
		/// sparkle loop. It starts the looping glow ring, hides the three sparkles before starting
		/// the sparkle cycle, sets the calendar icon, and applies text configs to the labels.
		/// </summary>
		private void ShowDailyCalendarEventControlForEvent()
		{
			CRenderElement dailyCalendarUIControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			
			if (dailyCalendarUIControl != null && !dailyCalendarUIControl.IsVisible())//only show if not already visible
			{
				dailyCalendarUIControl.SetIsVisible(true);

				// Update Background 
				CRenderElement glowElement = dailyCalendarUIControl.ChildWithTag(SCTags.DE_CAL_BTTN_GLOW);
				
				// Update Glow Ring animation
				CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(glowElement, renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
				animator.AlwaysPlay = true;
				
				// Setup Sparlkes
				dailyCalendarUIControl.ChildWithTag(SCTags.DE_CAL_BTTN_SPRKLE1).SetIsVisible(false);
				dailyCalendarUIControl.ChildWithTag(SCTags.DE_CAL_BTTN_SPRKLE2).SetIsVisible(false);
				dailyCalendarUIControl.ChildWithTag(SCTags.DE_CAL_BTTN_SPRKLE3).SetIsVisible(false);
				
				// A null argument starts the cycle; every later step comes from the animation-end
				// selector.
				ShowDailyCalendarEventSparkleAnimation(null);
				
				// Set calendar icon
				CRenderElement specialEventIcon = dailyCalendarUIControl.ChildWithTag(SCTags.DE_CAL_BTTN_GRPH);
				specialEventIcon.ClearGraphics();
				string dailyCalendarIconPath = "assets/images/ui_graphics/common/daily_calendar_icon.png";
				List<string> tmpGraphicsArray = new List<string>();
				tmpGraphicsArray.Add(dailyCalendarIconPath);
				specialEventIcon.SetGraphics(tmpGraphicsArray);
				
				// Setup Labels
				CTextImageElement eventStroke = dailyCalendarUIControl.ChildWithTag<CTextImageElement>(SCTags.DE_CAL_BTTN_TIME_LBL_STRK, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(eventStroke, "offer_pack_time");
				
				CTextImageElement eventDayText = dailyCalendarUIControl.ChildWithTag<CTextImageElement>(SCTags.DE_CAL_BTTN_DAY_LBL_TXT, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(eventDayText, "dly_cal_scne_day");
				// Both day labels get the same 13 degree rotation, and their colors are passed
				// through CRectMake as four components in the 0-255 range.
				eventDayText.renderElement.SetRotationAngle(13.0f);
				eventDayText.SetFgColor(CGeometry.CRectMake(231, 76, 60, 255)); 
				
				CTextImageElement eventNumDayText = dailyCalendarUIControl.ChildWithTag<CTextImageElement>(SCTags.DE_CAL_BTTN_DAY_LBL_STRK, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(eventNumDayText, "dl_cal_day_num_text");
				eventNumDayText.renderElement.SetRotationAngle(13.0f);
				eventNumDayText.SetFgColor(CGeometry.CRectMake(135, 129, 124, 255));  
			}
		}
		/// <summary>
		/// Coming-soon counterpart of ShowDailyCalendarEventControlForEvent. It acts only while the
		/// control is hidden: it colors the time label and applies the offer_pack_time config to
		/// it, starts a looping glow, and runs its own sparkle cycle driven by
		/// mDailyCalCmngSoonSparkleIndex.
		/// </summary>
		private void ShowDailyCalendarCmngSoonControlForEvent()
		{
			CRenderElement dailyCalendarCmngSoonUICntrol = renderElement.ChildWithTag(SCTags.DE_CAL_COMING_SOON_CONTRL, false);
			if (dailyCalendarCmngSoonUICntrol != null && !dailyCalendarCmngSoonUICntrol.IsVisible())//only show if not already visible
			{
				dailyCalendarCmngSoonUICntrol.SetIsVisible(true);
				
				// Setup Labels
				CTextImageElement eventStroke = dailyCalendarCmngSoonUICntrol.ChildWithTag<CTextImageElement>(SCTags.DE_CAL_CMMNG_SOON_LBL_STRK, true);
				eventStroke.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE_TXT);
				
				//offer_pack_time
				SCTextConfigManager.Instance().ApplyConfigToTextElement(eventStroke, "offer_pack_time");

				eventStroke.renderElement.SetIsVisible(true);
				
				// Update Background 
				CRenderElement glowElement = dailyCalendarCmngSoonUICntrol.ChildWithTag(SCTags.DE_CAL_CMMNG_SOON_BG_GLOW);
				
				// Update Glow Ring animation
				CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(glowElement, renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
				animator.AlwaysPlay = true;
				
				// Setup Sparlkes
				dailyCalendarCmngSoonUICntrol.ChildWithTag(SCTags.DE_CAL_BTTN_CMNG_SOON_SPRKLE1).SetIsVisible(false);
				dailyCalendarCmngSoonUICntrol.ChildWithTag(SCTags.DE_CAL_BTTN_CMNG_SOON_SPRKLE1).SetIsVisible(false);
				dailyCalendarCmngSoonUICntrol.ChildWithTag(SCTags.DE_CAL_BTTN_CMNG_SOON_SPRKLE1).SetIsVisible(false);
				
				ShowDailyCalendarCmngSoonEvntSparkleAnim(null);
			}
		}
		#endregion
		#region Daily Calendar Event Animation Methods
		/// <summary>
		/// Sparkle loop for the calendar control. It follows the same scheme as the event-goal
		/// sparkles, on DE_CAL_BTTN_SPRKLE1 plus mDailyCalendarEventSparkleIndex, so the sparkle
		/// tags must be consecutive values for the offset to reach them.
		/// </summary>
		private void ShowDailyCalendarEventSparkleAnimation(object inObject)
		{
			CRenderElement dailyCalendarUIControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL, false);
			dailyCalendarUIControl.ChildWithTag(SCTags.DE_CAL_BTTN_SPRKLE1 + mDailyCalendarEventSparkleIndex ).SetIsVisible(false);
			mDailyCalendarEventSparkleIndex = (mDailyCalendarEventSparkleIndex + 1) % SCDefaults.SC_SPARKLE_ANIM_COUNT;
			CRenderElement animElement = dailyCalendarUIControl.ChildWithTag(SCTags.DE_CAL_BTTN_SPRKLE1 + mDailyCalendarEventSparkleIndex);
			// Update Sparkle animation
			CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(animElement, renderScene, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, new AniamtionSelector(ShowDailyCalendarEventSparkleAnimation));
			animator.AlwaysPlay = true;
		}
		
		/// <summary>
		/// Same loop for the coming-soon control. Its own index field lets it run independently of
		/// the calendar sparkles.
		/// </summary>
		private void ShowDailyCalendarCmngSoonEvntSparkleAnim(object inObject)
		{
			CRenderElement dailyCalendarCmngSoonUICntrol = renderElement.ChildWithTag(SCTags.DE_CAL_COMING_SOON_CONTRL, false);
			dailyCalendarCmngSoonUICntrol.ChildWithTag(SCTags.DE_CAL_BTTN_CMNG_SOON_SPRKLE1 + mDailyCalCmngSoonSparkleIndex, false).SetIsVisible(false);
			mDailyCalCmngSoonSparkleIndex = (mDailyCalCmngSoonSparkleIndex + 1) % SCDefaults.SC_SPARKLE_ANIM_COUNT;
			CRenderElement animElement = dailyCalendarCmngSoonUICntrol.ChildWithTag(SCTags.DE_CAL_BTTN_CMNG_SOON_SPRKLE1 + mDailyCalCmngSoonSparkleIndex);
			// Update Sparkle animation
			CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(animElement, renderScene, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, new AniamtionSelector(ShowDailyCalendarCmngSoonEvntSparkleAnim));
			animator.AlwaysPlay = true;
		}
		#endregion
		#region Daily Calendar Event Life Cycle Methods
		/// <summary>
		/// Countdown for the calendar control: remaining = goal duration - (now - start time of the
		/// current day's goal). Example: duration 86400, day start 10000 and now 16000 give 80400
		/// seconds. Below zero, the day's scenes are closed, CheckForDailyCalendarEvent runs and
		/// the tick is cleared; the label is still written afterwards in the same call.
		/// </summary>
		private void UpdateDailyCalendarEventControl()
		{
			CRenderElement dailyCalendarControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			if (dailyCalendarControl != null && dailyCalendarControl.IsVisible() == true)
			{
				CTextImageElement text = dailyCalendarControl.ChildWithTag<CTextImageElement>(SCTags.DE_CAL_BTTN_TIME_LBL_STRK, true);
				double completionTime = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalDayStartTimeForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());

				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();

				int duration = SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalDuration();

				double currentTimeLeft = (duration - (currentTime - completionTime));
				if (currentTimeLeft < 0)
				{
					//End of day - clean up
					CloseAllDailyCalendarMainScenes();
					CloseAllDailyCalendarGoalCompletedScene();
					CheckForDailyCalendarEvent();
					RemoveTickOnDayGoalStart();
				}
				  
				// Update special event text display
				string time = SCUtilities.GetShortStringForTime(currentTimeLeft);
				text.SetText(time);

				// The day label shows GetDailyCalendarDayNumber, and 0 is written when that number
				// is 0.
				CTextImageElement dayNumText = dailyCalendarControl.ChildWithTag<CTextImageElement>(SCTags.DE_CAL_BTTN_DAY_LBL_STRK, true);
				int dayNum = SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber();
				if(dayNum != 0)
				{
					dayNumText.SetText(CUtilities.CStringWithFormat("%d", dayNum));
				}else
				{
					dayNumText.SetText(CUtilities.CStringWithFormat("%d", 0));
				}
			}
		}

		/// <summary>
		/// Counts down to the start of the event that follows the coming-soon period, converting
		/// the configured start date with GetLocalTime before subtracting the current game time.
		/// Once the difference is negative, any visible coming-soon dialog is closed, this control
		/// is hidden, the calendar event is set up and its control shown, so the switch-over
		/// happens on the first update after the start time.
		/// </summary>
		private void UpdateDailyCalendarCmngSoonControl()
		{
			CRenderElement dailyCalendarCmngSoonControl = renderElement.ChildWithTag(SCTags.DE_CAL_COMING_SOON_CONTRL);
			if (dailyCalendarCmngSoonControl != null && dailyCalendarCmngSoonControl.IsVisible() == true)
			{
				double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
				double eventStartTime = SCUtilities.GetLocalTime(SCDailyCalendarEventConfigManager.Instance.GetCalendarEventStartDate(SCDailyCalendarEventConfigManager.Instance.GetEventIdForEventAfterComingSoon()));
				double currentTimeLeft = eventStartTime - currentTime;
				if(currentTimeLeft < 0)
				{
					//Show new daily calendar
					SCDailyCalendarComingSoonDialog cmngSoonDialogIfActive = renderElement.ChildWithTag<SCDailyCalendarComingSoonDialog>(SCTags.G2G_DAILY_CALENDAR_COMING_SOON_SCENE, false);
					if(cmngSoonDialogIfActive != null && cmngSoonDialogIfActive.renderElement.IsVisible())
					{
						cmngSoonDialogIfActive.CloseDialog();
					}
					RemoveDailyCalendarCmngSoonControl();
					SCDailyCalendarEventManager.Instance.SetupDailyCalendarEvent();
					ShowDailyCalendarEventControlForEvent();
				}else
				{
					CTextImageElement text = dailyCalendarCmngSoonControl.ChildWithTag<CTextImageElement>(SCTags.DE_CAL_CMMNG_SOON_LBL_STRK, true);
					// Update special event text display
					string time = SCUtilities.GetTimeStringWithHHMMSSFormat((int)(currentTimeLeft), false);
					if(time != text.GetText())//prevent repeating sets though probaby wouldn't matter.
					{
						text.SetText(time);	
					}
				}
			}
		}
		#endregion
		#region Daily Calendar Event Visibility Methods
		/// <summary>
		/// Remove the daily calendar event control.
		/// </summary>
		public void RemoveDailyCalendarEventControl()
		{
			// Hides the calendar control. UpdateDailyCalendarEventControl and the slide methods
			// then skip it because they require it to be visible, while
			// ShowDailyCalendarEventControlForEvent can show it again because it acts only on a
			// hidden control.
			CRenderElement dailyCalendarControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			if (dailyCalendarControl != null)
			{
				dailyCalendarControl.SetIsVisible(false);
			}
		}
		
		/// <summary>
		/// Called by UpdateDailyCalendarCmngSoonControl when its countdown ends, just before the
		/// calendar control is set up and shown.
		/// </summary>
		private void RemoveDailyCalendarCmngSoonControl()
		{
			CRenderElement dailyCalendarCmngSoonControl = renderElement.ChildWithTag(SCTags.DE_CAL_COMING_SOON_CONTRL);
			if (dailyCalendarCmngSoonControl != null)
			{
				dailyCalendarCmngSoonControl.SetIsVisible(false);
			}
		}
		#endregion
		#region Daily Calendar Event UI Slidable Panel Methods
		/// <summary>
		/// Slides the visible calendar control one original-frame width to the right;
		/// SlideInDailyCalendarEventPanel moves it back to the original origin. Neither method
		/// checks the user scene.
		/// </summary>
		private void SlideOutDailyCalendarEventPanel()
		{
			CRenderElement dailyCalendarControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			if (dailyCalendarControl != null && dailyCalendarControl.IsVisible() == true)
			{
				CRect rect = dailyCalendarControl.GetOriginalFrame();
				
				CMoveAnimation moveAnim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, CGeometry.CPointMake(rect.origin.x + rect.size.width, rect.origin.y));
				moveAnim.SetTag(SCTags.GP_SCENE_UI_SHOW_HIDE_ANIM);
				moveAnim.SetEase(new CEaseCubicOut());
				dailyCalendarControl.AddAnimation(moveAnim);
				moveAnim.Release();
			}
		}
		
		private void SlideInDailyCalendarEventPanel()
		{
			CRenderElement dailyCalendarControl = renderElement.ChildWithTag(SCTags.DAILY_CALENDAR_EVENT_CONTROL);
			if (dailyCalendarControl != null && dailyCalendarControl.IsVisible() == true)
			{
				CRect rect = dailyCalendarControl.GetOriginalFrame();
				
				CMoveAnimation moveAnim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, rect.origin);
				moveAnim.SetTag(SCTags.GP_SCENE_UI_SHOW_HIDE_ANIM);
				moveAnim.SetEase(new CEaseCubicOut());
				dailyCalendarControl.AddAnimation(moveAnim);
				moveAnim.Release();
			}
		}
		
		/// <summary>
		/// Coming-soon slide-in, the inverse of SlideOutDailyCalendarCmngSoonPanel; both act only
		/// while the control is visible.
		/// </summary>
		private void SlideInDailyCalendarCmngSoonPanel()
		{
			CRenderElement dailyCalendarCmngSoonControl = renderElement.ChildWithTag(SCTags.DE_CAL_COMING_SOON_CONTRL);
			if (dailyCalendarCmngSoonControl != null && dailyCalendarCmngSoonControl.IsVisible() == true)
			{
				CRect rect = dailyCalendarCmngSoonControl.GetOriginalFrame();
				
				CMoveAnimation moveAnim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, rect.origin);
				moveAnim.SetTag(SCTags.GP_SCENE_UI_SHOW_HIDE_ANIM);
				moveAnim.SetEase(new CEaseCubicOut());
				dailyCalendarCmngSoonControl.AddAnimation(moveAnim);
				moveAnim.Release();
			}
		}
		
		private void SlideOutDailyCalendarCmngSoonPanel()
		{
			CRenderElement dailyCalendarCmngSoonControl = renderElement.ChildWithTag(SCTags.DE_CAL_COMING_SOON_CONTRL);
			if (dailyCalendarCmngSoonControl != null && dailyCalendarCmngSoonControl.IsVisible() == true)
			{
				CRect rect = dailyCalendarCmngSoonControl.GetOriginalFrame();
				
				CMoveAnimation moveAnim = new CMoveAnimation().Init(SC_BOTTOM_UI_SHOW_ANIM_DURATION, CGeometry.CPointMake(rect.origin.x + rect.size.width, rect.origin.y));
				moveAnim.SetTag(SCTags.GP_SCENE_UI_SHOW_HIDE_ANIM);
				moveAnim.SetEase(new CEaseCubicOut());
				dailyCalendarCmngSoonControl.AddAnimation(moveAnim);
				moveAnim.Release();
			}
		}
		#endregion
		/// <summary>
		/// Hides the chef hats panel when it exists, reports itself visible and no
		/// CLICK_TO_TRIGGER_TUTORIAL element is present. Unlike LoadChefHatsPanel, it passes true
		/// as the second Show flag.
		/// </summary>
		public void HideChefHatsPanelIfVisible()
		{
			SCChefHatsPanel chefHatsPanel = renderElement.ChildWithTag<SCChefHatsPanel>(SCTags.CHEF_HATS_PANEL, false);

			//Don't auto hide panel if click to trigger tutorial is about hide/help/profile feature so the tutorial panel won't cover it.
			if (chefHatsPanel != null && chefHatsPanel.GetVisibilityState()
			    && renderElement.ChildWithTag(SCTags.CLICK_TO_TRIGGER_TUTORIAL, false) == null) {
				chefHatsPanel.Show (false, true);
			} 
		}

		#region Offer Pack Methods
		
		/// <summary>
		/// Show the offer pack control.
		/// </summary>
		/// <param name="inPackId">In PackID.</param> 
		public void ShowOfferPackControl(string inPackId)
		{
			// The pack id is stored as the element's info so HideOfferPackControl can clear it.
			// The glow and time label are set up, the countdown start is recorded on first
			// display, the three sparkles are blanked and the cycle restarted, and
			// UpdateOfferPanels runs last.
			CRenderElement offerPackUIControl = renderElement.ChildWithTag(SCTags.OFFER_PACK_CONTROL, false);
			if (offerPackUIControl != null)
			{				
				// Set the Pack ID from here
				string offerPackId = inPackId;
				offerPackUIControl.SetInfo(offerPackId);
				
				// Show control
				offerPackUIControl.SetIsVisible(true);
				
				// Update Background 
				CRenderElement bgElement = offerPackUIControl.ChildWithTag(SCTags.OFFER_PACK_BG);
				
				// Update Glow Ring animation
				CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(bgElement, renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up", true, 1, null);
				animator.AlwaysPlay = true;
				
				// Update time label
				CTextImageElement text = offerPackUIControl.ChildWithTag<CTextImageElement>(SCTags.OFFER_PACK_TIME_LABEL, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(text, "offer_pack_time");
				text.SetTextAlignment( TextAlignment.Center);
				text.mAdjustWidth = 15;
				
				//If the offer has not been shown before, then start the offer pack count down.
				if(!SCUserDetailsManager.Instance.HasStartedShowingOfferWithId(inPackId))
				{
					// The start time is recorded only the first time this pack id is shown, so
					// reopening the control resumes the same countdown. The offer's store details
					// are saved alongside it, and UpdateOfferPackControl later reads the duration
					// from them.
					double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
					SCUserDetailsManager.Instance.AddOfferPackStartTimeWithId(inPackId, currentTime);
					SCUserDetailsManager.Instance.AddInAppOfferInfo(SCInAppOfferConfigManager.Instance.GetOfferStoreDetailsForID(inPackId));
				}
				
				// Each sparkle has its graphics cleared and its color set to SC_CLEAR_COLOR, so
				// all three start blank before the cycle loads an animation onto one of them.
				CRenderElement sparkle01Element = offerPackUIControl.ChildWithTag(SCTags.OFFER_PACK_SPARKLE01);
				sparkle01Element.ClearGraphics();
				sparkle01Element.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				CRenderElement sparkle02Element = offerPackUIControl.ChildWithTag(SCTags.OFFER_PACK_SPARKLE02);
				sparkle02Element.ClearGraphics();
				sparkle02Element.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				CRenderElement sparkle03Element = offerPackUIControl.ChildWithTag(SCTags.OFFER_PACK_SPARKLE03);
				sparkle03Element.ClearGraphics();
				sparkle03Element.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				UpdateOfferPackControlSparkleAnimation(null);
				
				UpdateOfferPanels();
			}
		}
		
		/// <summary>
		/// Updates the offer pack control.
		/// </summary>
		public void UpdateOfferPackControl(string inPackId)
		{
			// Remaining seconds are duration - (now - start), where start is the recorded offer
			// start time and duration comes from the saved offer info. Example: duration 3600,
			// start 5000 and now 5500 give 3100, formatted with GetTimeStringWithHHMMSSFormat. A
			// start time of zero or less, or missing offer info (duration 0), yields no positive
			// time, so the offer is treated as finished.
			CRenderElement offerPackUIControl = renderElement.ChildWithTag(SCTags.OFFER_PACK_CONTROL, false);
			if (offerPackUIControl != null)
			{
				double secondsLeft = 0;
				double startTime = SCUserDetailsManager.Instance.GetOfferStartTimeWithId(inPackId);
				if(startTime > 0)
				{
					double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
									
									
					SCOfferStore offerStoreDetails = SCUserDetailsManager.Instance.GetInAppOfferInfo();
					int duration = 0;
					
					if(offerStoreDetails != null)
					{
						duration = (int)offerStoreDetails.GetOfferDuration();
					}					
					
					double timePassed = currentTime - startTime;
									
					secondsLeft = (duration - timePassed);
				}
				if(secondsLeft > 0 )
				{
					// Update the time label
					CTextImageElement text = offerPackUIControl.ChildWithTag<CTextImageElement>(SCTags.OFFER_PACK_TIME_LABEL, true);
					text.SetText( SCUtilities.GetTimeStringWithHHMMSSFormat((int)secondsLeft, false));
					text.SetTextAlignment( TextAlignment.Center);
					
					
				}else // else the offer has completed, remove it.
				{
					// Remove start time so it will count down the next time its shown
					SCUserDetailsManager.Instance.RemoveOfferPackStartTimeWithId(inPackId);
					
					// Add the ID of the pack to the completed list so we do not do it again...
					SCUserDetailsManager.Instance.AddCompletedOfferPackWithId(inPackId);
					
					// The start time, the completed entry and the offer info are all updated
					// before HideOfferPackControl clears the element's info and glow.
					SCUserDetailsManager.Instance.RemoveInAppOfferInfo();
					HideOfferPackControl();
				}
			}
		}
		
		/// <summary>
		/// Hides the offer pack control.
		/// </summary>
		public void HideOfferPackControl()
		{
			// Hides the control, clears the stored pack id, removes every animation on the
			// background element (where the looping glow was loaded) and refreshes the offer
			// panels.
			CRenderElement offerControl = renderElement.ChildWithTag(SCTags.OFFER_PACK_CONTROL, false);
			if (offerControl != null)
			{
				offerControl.SetIsVisible(false);
				
				// Remove Pack ID
				string offerPackId = (string)offerControl.GetInfo();
				
				// If a pack is being currently used then we need to remove its local data.
				if (offerPackId != null)
				{
					offerControl.SetInfo(null);
				}
				// Update Glow Ring animation.
				CRenderElement offerStarsElement = offerControl.ChildWithTag(SCTags.OFFER_PACK_BG);
				offerStarsElement.RemoveAllAnimations();
				UpdateOfferPanels();
			}
		}
		
		/// <summary>
		/// Offer pack sparkle loop. It follows the same scheme as the other sparkle methods, using
		/// mSparkleIndex and tags offset from OFFER_PACK_SPARKLE01, and ShowOfferPackControl starts
		/// it with null.
		/// </summary>
		public void UpdateOfferPackControlSparkleAnimation(object inObject)
		{
			CRenderElement offerUIControl = renderElement.ChildWithTag(SCTags.OFFER_PACK_CONTROL, false);
			offerUIControl.ChildWithTag(SCTags.OFFER_PACK_SPARKLE01 + mSparkleIndex).SetIsVisible(false);
			
			mSparkleIndex = (mSparkleIndex + 1) % SCDefaults.SC_SPARKLE_ANIM_COUNT;
			CRenderElement animElement = offerUIControl.ChildWithTag(SCTags.OFFER_PACK_SPARKLE01 + mSparkleIndex);
			// Update Sparkle animation
			CAnimatorHelper animator = SCSchemaManager.Instance.LoadAnimationForElement(animElement, renderScene, "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, new AniamtionSelector(UpdateOfferPackControlSparkleAnimation));
			animator.AlwaysPlay = true;
		}
		#endregion
	}
}
