/*
 * Sets up and runs the daily calendar brief dialog, which shares its object with an SCDialogScene.
 * Awake hooks SetupScene and DialogShowComplete into that dialog. SetupScene hides the first-time
 * highlight, fills in the header text, and builds the mystery box with one lock animation per
 * reward. Once the dialog has shown, the highlight returns only while its tutorial step is
 * incomplete, and a star glow starts. Tapping the mystery roll image opens the full daily calendar
 * scene and closes this dialog.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;

namespace StarChef
{
	[RequireComponent(typeof (SCDialogScene))]
	public class SCDailyCalendarBriefScene : MonoBehaviour
	{
		#region Data 

		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		#endregion
		
		#region Init
		
		/// <summary>
		/// Both components are read from this object; RequireComponent guarantees the dialog scene
		/// is there. DialogShowComplete is added to the show-complete event, while SetupScene is
		/// assigned to the setup callback and so replaces any earlier one.
		/// </summary>
		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_DialogShowComplete += DialogShowComplete;
			dialogScene.m_SetupScene = SetupScene;
		}
		
		~SCDailyCalendarBriefScene()
		{
		}
		
		#endregion Init
		#region UI 
		
		public void SetupScene()
		{
			dialogScene.SetupScene();
			
			CRenderElement ellipseIndicator;
			
			// The highlight starts hidden here, and DialogShowComplete makes it visible again only
			// while the tutorial step is unfinished.
			ellipseIndicator = renderElement.ChildWithTag(SCDefaults.FIRST_TIME_USER_EXPERIANCE_HIGHLIGHT_TAG);
				
			if(ellipseIndicator != null)
				ellipseIndicator.SetIsVisible(false);
			
			SetupRemainingTimeUI();
			SetUpTextInfo();
			SetUpMysteryBox();
		}
		
		public void SetUpTextInfo()
		{
			// The event id selects, through the event config, the localization key for the header
			// text.
			int dailyCalendarEventId = 0;
			dailyCalendarEventId = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();
			
			CTextImageElement textImageElement;
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarBriefSceneTags.TEXT_NAME , true);
			
			if(SCUtilities.IsDeviceIPad())
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement , "dl_cal_brf_hdr_name_txt");
			else
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement , "dl_cal_brf_hdr_name_txt_ip");
			
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(SCDailyCalendarEventConfigManager.Instance.GetCalendarEventHeaderText(dailyCalendarEventId)));
		
			CSize size = SCUserInterfaceManager.Instance().GetUIScreenSize();
			
			CRenderElement mysteryRollEvent;
			
			mysteryRollEvent = renderElement.ChildWithTag((int)SCDailyCalendarBriefSceneTags.MYSTERY_ROLL_EVENT_IMAGE);
			
			mysteryRollEvent.ClearGraphics();
			mysteryRollEvent.SetGraphics(new List<string>
			                          {
				"assets/images/ui_graphics/calendar_scene/mystery_box.png"
			});
		}
		
		/// <summary>
		/// Loads the mystery box schema into the mystery roll image and makes that element itself
		/// transparent. Each of the four lock images then gets a lock-open animation, and its
		/// segment depends on whether the matching reward is collected.
		/// </summary>
		public void SetUpMysteryBox()
		{
			
			CRenderElement mysteryBoxSchema;
			mysteryBoxSchema = renderElement.ChildWithTag((int)SCDailyCalendarBriefSceneTags.MYSTERY_ROLL_EVENT_IMAGE);

			SCUserInterfaceScene UIScene;
			UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			// The block count decides the layout: with the DAY value only locks 2 and 3 get
			// animations, and with any other value all four do.
			var dailyCalendarBlockToCollectCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockToCollectCount();
			
			if(mysteryBoxSchema != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(mysteryBoxSchema , UIScene.renderScene , "main_ui/daily_calendar_mystery_box" , true);
				//this is done after loading schema to override the schema tag with uint 
				mysteryBoxSchema.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				mysteryBoxSchema.ClearGraphics();
				mysteryBoxSchema.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				foreach(SCDailyCalendarBriefSceneTags elementTag in new[]{SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_1 ,
					SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_2 ,
					SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_3 ,
					SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_4})
				{
					CRenderElement lockImage = mysteryBoxSchema.ChildWithTag((int)elementTag);
					
					// Every lock is cleared to transparent before the DAY check, so in DAY mode
					// the skipped locks 1 and 4 stay blank.
					lockImage.ClearGraphics();
					lockImage.SetColor(SCDefaults.SC_CLEAR_COLOR);
					
					if(dailyCalendarBlockToCollectCount == (int)CDailyCalendarEventConfig.DAILY_CALENDAR_DATABLOCK_TO_COLLECT.DAY)
					{
						if(elementTag == SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_1 || elementTag == SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_4)
							continue;
					}

					CAnimatorHelper animatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockImage , UIScene.renderScene , "ui/daily_calendar_lock_open_anim" , string.Empty , "assets/images/ui_graphics/calendar_scene" , false);
					animatorHelper.AlwaysPlay = true;

					var animations = lockImage.Animations();
					for (var index = 0; index < animations.Count; index++)
					{
						var segmentedAnimation = animations[index] as CSegmentedAnimation;
						if (segmentedAnimation != null)
						{
							string startAnimation;
							string stopAnimation;
							// The animation moves on one frame before a segment is chosen. The
							// reward state is looked up by the index GetIndexForLock gives this
							// lock; for example, lock 3 in DAY mode reads index 1.
							segmentedAnimation.UpdateToNextFrame();
							var rewardForDay = SCDailyCalendarEventManager.Instance.GetDailyCalendarDecorOrMystryRewardState(GetIndexForLock((int)elementTag));
							// A collected reward plays from end to stop, without looping and
							// paused. Any other state plays start then loop and keeps running.
							if (rewardForDay == (int) CDailyCalendarEventConfig.DAILY_CALENDAR_REWARD_STATE.INDECATED_OR_MYSTERY_REWARD_COLLECTED)
							{
								//end animation
								startAnimation = "end";
								stopAnimation = "stop";
								segmentedAnimation.SetLoop(false);
								segmentedAnimation.SetIsPaused(true);
							}
							else
							{
								//loop animation
								startAnimation = "start";
								stopAnimation = "loop";
								segmentedAnimation.SetIsPaused(false);
							}
							segmentedAnimation.PlayAnimation(startAnimation, stopAnimation, true);
							segmentedAnimation.StartNamedAniamtion();
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps a lock tag to a reward index. With the DAY block count, lock 2 gives 0 and lock 3
		/// gives 1. With WEEK, locks 1 to 4 give 0 to 3. Any other tag or block count returns 0.
		/// </summary>
		private int GetIndexForLock(int lockTag)
		{
			var index = 0;
			int	dailyCalendarBlockToCollectCount = SCDailyCalendarEventManager.Instance.GetDailyCalendarBlockToCollectCount();
			if(dailyCalendarBlockToCollectCount == (int)CDailyCalendarEventConfig.DAILY_CALENDAR_DATABLOCK_TO_COLLECT.DAY)
			{
				switch(lockTag)
				{
				case (int)SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_2:
					index = 0;
					break;

				case (int)SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_3:
					index = 1;
					break;
					default:
					break;
				}
			}
			else if(dailyCalendarBlockToCollectCount == (int)CDailyCalendarEventConfig.DAILY_CALENDAR_DATABLOCK_TO_COLLECT.WEEK)
			{
				switch(lockTag)
				{
				case (int)SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_1:
					index = 0;
					break;
					
				case (int)SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_2:
					index = 1;
					break;

				case (int)SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_3:
					index = 2;
					break;

				case (int)SCDailyCalendarBriefSceneTags.BOX_IMAGE_LOCK_4:
					index = 3;
					break;
					
				default:
					break;
				}
			}
			return index;
		}
		
		public void SetupRemainingTimeUI()
		{
		}
		
		#endregion 
		#region Animations 
		
		public void DialogShowComplete(object inObject)	
		{
			CSize size = SCUserInterfaceManager.Instance().GetUIScreenSize();
			
			// While the tap-for-rewards brief step is incomplete, the step is shown, the remaining
			// timer body is hidden, and the highlight gets a bouncing guide animation.
			if(!SCTutorialManager.Instance().IsTutorialStepCompleted((uint)SCTutorialNumbers.INFINITY_TAP_FOR_REWARDS_BRIEF))
			{
				SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialNumbers.INFINITY_TAP_FOR_REWARDS_BRIEF);
				renderElement.ChildWithTag((int)SCDailyCalendarBriefSceneTags.EVENT_REMAINING_TIMER_UI_BODY).SetIsVisible(false);
				CRenderElement mysteryBoxHighlight;
				mysteryBoxHighlight = renderElement.ChildWithTag(SCDefaults.FIRST_TIME_USER_EXPERIANCE_HIGHLIGHT_TAG);
				
				if(mysteryBoxHighlight != null)
				{
					mysteryBoxHighlight.SetIsVisible(true);
					SCSchemaManager.Instance.LoadGuideAnimationForElement( mysteryBoxHighlight, "guide/attribute_tutorial_bounce" , true );
				}
			}
			
			SCUserInterfaceScene UIScene;
			UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			CRenderElement starGlowImage;

			starGlowImage = renderElement.ChildWithTag((int)SCDailyCalendarBriefSceneTags.EVENT_HEADER_STAR_GLOW);

			// Without a header glow child, no glow animation is loaded.
			if( starGlowImage != null )
			{					
				CAnimatorHelper animatorHelper = SCSchemaManager.Instance.LoadAnimationForElement( starGlowImage, UIScene.renderScene, "ui/star_glow_anim", string.Empty, "assets/images/ui_graphics/level_up");
				animatorHelper.AlwaysPlay = true;
			}
		}
		
		#endregion
		#region Input Handling
		
		public void HandleTouchEndEvent(object target)
		{
		}
		
		/// <summary>
		/// Only the mystery roll image acts: it opens the daily calendar scene, tells the tutorial
		/// handler, then closes this dialog. The dialog body and other tags do nothing.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
			case (int)SCDailyCalendarBriefSceneTags.MYSTERY_ROLL_EVENT_IMAGE:
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDailyCalendarScene();
				SCTutorialManager.Instance().GetTutorialHandler().DailyCalendarBriefSceneCallback();
				dialogScene.CloseDialog();
				break;
				
			case (int)SCDailyCalendarBriefSceneTags.DIALOG_BODY:
				break;
			}
		}
	}
	#endregion
}
