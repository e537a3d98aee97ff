/*
 * Shows the daily calendar goal-completed dialog and pays out the day's chef hat reward.
 * SetupScene reads the hat amount for the current day and the hat type for the current event into
 * two fields. From these it builds the hat icon, the day-number date block, the texts and a star
 * glow. The collect button and CloseDialogForcefully both mark the day goal complete, add the
 * cached hats and close the dialog. Only the button also schedules the calendar tick on the UI
 * scene half a second later.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;
using System;

namespace StarChef
{
	[RequireComponent(typeof (SCDialogScene))]
	public class SCDailyCalendarGoalCompletedScene : MonoBehaviour
	{
		#region Data 
		
		/// <summary>
		/// SetupScene caches these, and SetUpTextInfo and CollectChefHats read them; both stay 0
		/// until SetupScene has run.
		/// </summary>
		private	int mChefHatAmount, mChefHatId;
		internal CRenderElement renderElement;
		internal SCDialogScene dialogScene;
		
		#endregion
		
		#region Init
		
		/// <summary>
		/// Assigns SetupScene as the dialog's setup callback, which replaces any earlier one; no
		/// show-complete handler is added here.
		/// </summary>
		private void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			dialogScene = GetComponent<SCDialogScene>();
			dialogScene.m_SetupScene = SetupScene;
		}
		
		~SCDailyCalendarGoalCompletedScene()
		{
		}
		
		#endregion Init
		#region UI 
		
		public void SetupScene()
		{
			dialogScene.SetupScene();
			
			// These must be set before SetUpTextInfo below, which prints the amount, and before
			// either collect path uses them.
			mChefHatAmount = SCDailyCalendarEventManager.Instance.GetDailyCalendarChefHatRewardCountForDay(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber());
			mChefHatId = SCDailyCalendarEventConfigManager.Instance.GetCalendarEventChefHatType(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId());
			
			CRenderElement chefHatGraphic;
			
			chefHatGraphic = renderElement.ChildWithTag((int)SCDailyCalendarGoalCompletedSceneTags.EVENT_HAT_IMAGE);

			chefHatGraphic.ClearGraphics();
			
			List<string> 	images;
			
			images = new List<string>();
			
			// Any hat id other than the standard one gets the premium icon.
			if(mChefHatId == (int)SCChefHatsType.eSCChefHatsStandardId)
				images.Add("assets/images/ui_graphics/gameplay_scene/chef_hat_standard_icon.png");
			else
				images.Add("assets/images/ui_graphics/gameplay_scene/chef_hat_premium_icon.png");
			
			chefHatGraphic.SetGraphics(images);
			
			SetUpDateBlockSchema();
			
			SetUpTextInfo();
			SetStarGlow();
		}

		/// <summary>
		/// Loads the goal date block schema into the date grid image and makes that element
		/// transparent. It then shows the current day number in the active text color, with colored
		/// indicator and outline images. Nothing happens if the date grid child is missing.
		/// </summary>
		public void SetUpDateBlockSchema()
		{
			
			CRenderElement dateBoxSchema;
			dateBoxSchema = renderElement.ChildWithTag((int)SCDailyCalendarGoalCompletedSceneTags.DATE_GRID_IMAGE);
			
			SCUserInterfaceScene UIScene;
			UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			if(dateBoxSchema != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(dateBoxSchema , UIScene.renderScene , "main_ui/daily_calendar_date_block_goal" , true);
				//this is done after loading schema to override the schema tag with uint 
				dateBoxSchema.UpdateChildList(dialogScene.m_TouchBeginHandler, dialogScene.m_TouchEndHandler);
				
				dateBoxSchema.ClearGraphics();
				dateBoxSchema.SetColor(SCDefaults.SC_CLEAR_COLOR);
				
				CTextImageElement mContentText = dateBoxSchema.ChildWithTag<CTextImageElement>((int)SCDailyCalendarGoalCompletedSceneTags.DATE_BLOCK_TXT, true);
				
				SCTextConfigManager.Instance().ApplyConfigToTextElement(mContentText , "dl_cal_gl_cmpltd_date_txt");
				mContentText.SetText(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber().ToString());
				mContentText.SetFgColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE_TXT);
				
				CRenderElement dateIndicatorImage = dateBoxSchema.ChildWithTag((int)SCDailyCalendarGoalCompletedSceneTags.DATE_BLOCK_OULINE_INDICATOR);
				dateIndicatorImage.SetColor(SCDefaults.SC_DAILY_CALENDAR_NORMAL_ACTIVE);
				
				CRenderElement dateBoxOutLineImage = dateBoxSchema.ChildWithTag((int)SCDailyCalendarGoalCompletedSceneTags.DATE_BLOCK_OULINE_BOX);
				dateBoxOutLineImage.SetColor(SCDefaults.SC_DAILY_CALENDAR_DATEBLOCK_OULINE);
			}
		}
		
		public void SetUpTextInfo()
		{
			CTextImageElement textImageElement;
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarGoalCompletedSceneTags.GOAL_CMPLTD_PERCENT_DONE_TEXT , true);
			
			if(SCUtilities.IsDeviceIPad())
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement , "dl_cal_gl_cmpltd_up_strng_txt");
			else
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement , "dl_cal_gl_cmpltd_up_strng_txt_ip");
			
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_GL_COMPLTD_UP_STRNG_TXT"));
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarGoalCompletedSceneTags.GOAL_CMPLTD_PERCENT_TEXT , true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement , "dl_cal_gl_cmpltd_up_strng1_txt");
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("CONGRATS"));
			
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarGoalCompletedSceneTags.GOAL_CMPLTD_BUTTON_TEXT , true);
			
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement , "dl_cal_gl_cmpltd_col_btn_txt");
			textImageElement.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BTN_COLLECT"));
			
			textImageElement = renderElement.ChildWithTag<CTextImageElement>((int)SCDailyCalendarGoalCompletedSceneTags.CHEF_HATS_REWARD_TEXT , true);
			
			SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement , "dl_cal_gl_cmpltd_col_txt");
			
			// For example, an amount of 3 shows as +3.
			textImageElement.SetText("+" + mChefHatAmount.ToString());
		}
		
		/// <summary>
		/// Loads the star glow animation from the level-up graphics onto the hat glow element and
		/// keeps it playing.
		/// </summary>
		public void SetStarGlow()
		{
			CRenderElement starGlow;
			
			starGlow = renderElement.ChildWithTag((int)SCDailyCalendarGoalCompletedSceneTags.EVENT_HAT_GLOW_STAR);
			
			SCUserInterfaceScene UIScene;
			UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			CAnimatorHelper animatorHelper;
			
			animatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(starGlow , UIScene.renderScene , "ui/star_glow_anim" , string.Empty , "assets/images/ui_graphics/level_up");
			
			animatorHelper.AlwaysPlay = true;
		}
		
		#endregion 
		#region Input Handling
		
		public void HandleTouchEndEvent(object target)
		{
		}
		
		/// <summary>
		/// Only the collect button is handled. It marks the day goal complete and schedules
		/// AddTickAfterDayGoalCompletion on the UI scene with a 0.5 second delay. Then it adds the
		/// hats and closes the dialog.
		/// </summary>
		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
			case (int)SCDailyCalendarGoalCompletedSceneTags.COLLECT_WEEK_REWARD_BUTTON:
				SCDailyCalendarEventManager.Instance.SetDayGoalComplete();
                
                CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(SCUserInterfaceManager.Instance().GetUserInterfaceScene().AddTickAfterDayGoalCompletion), SCUserInterfaceManager.Instance().GetUserInterfaceScene(), 0.5f);
				
                CollectChefHats();
				
				dialogScene.CloseDialog();
				break;
			}
		}
		
		/// <summary>
		/// Credits mChefHatAmount hats of type mChefHatId and reports them as a chef hat source
		/// event. It then starts the UI scene's hat collection animation from the frame of the hat
		/// image.
		/// </summary>
		public void CollectChefHats()
		{
			//add them to user details
			SCUserDetailsManager.Instance.AddChefHats(mChefHatId, mChefHatAmount);
			//send event
			SCEventManager.Instance.SendChefHatSourceEvent(7, mChefHatAmount, mChefHatId);
			
			CRenderElement chefHatElement;
			chefHatElement = renderElement.ChildWithTag((int)SCDailyCalendarGoalCompletedSceneTags.EVENT_HAT_IMAGE);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefHatsCollectionAnimation(chefHatElement.GetFrame(), mChefHatId, mChefHatAmount);
		}
		#endregion
		
		//Handling of player back button press
		public void CloseDialogForcefully()
		{
			// Gives the same payout as the collect button, so backing out still completes the day
			// and grants the hats, but no delayed tick is scheduled.
			SCDailyCalendarEventManager.Instance.SetDayGoalComplete();
			
			CollectChefHats();
			
			dialogScene.CloseDialog();
		}
	}
}
