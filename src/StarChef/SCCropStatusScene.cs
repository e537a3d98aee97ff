/*
 * Drives the crop status dialog for a crop or tree object. SetupScene adds a transparent overlay,
 * fills the tagged icons, labels and progress bar, hides all booster visuals, and then calls
 * UpdateBoosterDetails to show whichever booster pack is active. UpdateUIDisplayElements refreshes
 * the countdown, progress and instant-grow price on each call, switches to a free label when
 * speedups are free, and closes the dialog once the crop is nearly ready. HandleButtonAction
 * routes the instant button to InstantGrowButtonTapped, which prices the speedup itself and
 * finishes growth by moving the object's state start time back. Awake registers
 * BoosterPackOfferDidEnd with the offer manager and OnDestroy removes it, so booster visuals
 * refresh when an offer ends while the dialog exists.
 */
using UnityEngine;
using Neuron;
using System.Collections.Generic;


namespace StarChef
{
	[RequireComponent(typeof(CRenderElement))]
	public class SCCropStatusScene : MonoBehaviour
	{	
		internal CRenderElement 	renderElement;		

		/// <summary>
		/// Id of the crop object shown; SetupScene sets it, and each tap and refresh looks the
		/// object up again by it.
		/// </summary>
		private int mSelectedCropObjectID;
		
		private void Awake()
		{		
			this.renderElement = this.GetComponent<CRenderElement>();
			// Registering here and removing the target in OnDestroy keeps the offer manager from
			// calling back into a destroyed scene.
			SCOfferManager.Instance.SetBoosterPackOfferDidEndTarget(this, new CSelector(this.BoosterPackOfferDidEnd));
		}		
		
		private void OnDestroy()
		{
			SCOfferManager.Instance.RemoveBoosterPackOfferDidEndTarget(this);
		}            
		
		//setup
		public void SetupScene(CRenderScene inScene, int inCropObjectID)
		{			
			mSelectedCropObjectID = inCropObjectID;
			
			//setup overlay
			CControlElement olCtrl = new GameObject().AddComponent<CControlElement>();
			renderElement.AddChild(olCtrl.renderElement);
			olCtrl.renderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			olCtrl.renderElement.SetZOrder(1);
			
			CRect mainFrame = renderElement.GetFrame();
			
			float x = 0;
			// The overlay is offset by a quarter of the dialog height and is two thirds as tall,
			// e.g. a dialog 300 high gives y = -75 and height = 200.
			float y = - mainFrame.size.height/4;
			float height = mainFrame.size.height/1.5f;
			float width = mainFrame.size.width;
			
			olCtrl.renderElement.SetFrame(CGeometry.CRectMake(x, y, width, height));
			

			//setup Icon
			SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inCropObjectID);
			SCGameEntity entity = gameObj.GetGameEntityRef();
			
			//Do some loading for image
			string imgPathRoot = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
			
			string inImagePath = imgPathRoot+"/"+entity.GetIngredientImageName();
			
			CRenderElement iconImg = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_STATUS_ICON);
			// The small and big icons show the same ingredient image.
			iconImg.SetGraphics(new List<string>(){inImagePath});

			CRenderElement iconImgBig = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_BIG_STATUS_ICON);
			iconImgBig.SetGraphics(new List<string>(){inImagePath});
			
			CProgressElement progressBar = renderElement.ChildWithTag<CProgressElement>((int)SCCropStatusSceneTags.CROP_STATUS_PROGRESS_BAR, true);
			progressBar.renderElement.SetIsVisible(true);
			progressBar.SetValue(0.0f);
			progressBar.SetAnimatedFill(false);
			progressBar.SetAnimatedFillRate(0.002f);
			
			//Title
			CTextImageElement titleLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_STATUS_TITLE, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(titleLbl, "crop_status_name");
			titleLbl.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName()));			
			
			//Time label
			CTextImageElement timeLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_STATUS_TIME_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(timeLbl, "crop_status_time");
			
			CTextImageElement instantBuyLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_STATUS_INSTANT_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(instantBuyLbl, "crop_status_instant");

			
			// The free label shares the instant text style but stays hidden until a refresh finds
			// speedups free.
			CTextImageElement freeStatusLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_STATUS_INSTANT_TEXT_FREE, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(freeStatusLbl, "crop_status_instant");
			freeStatusLbl.renderElement.SetIsVisible(false);
			
			// Both booster animations are loaded paused and hidden, as are the booster images and
			// label, so UpdateBoosterDetails alone decides which of them appear.
			CRenderElement boosterMagic = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_BIG_STATUS_BOOSTER_ANIM);
			SCAnimationManager.Instance.LoadBoosterMagicAnimation(boosterMagic);
			boosterMagic.PauseAnimations();
			boosterMagic.SetIsVisible(false);
			
			CRenderElement boosterMagicSmall = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_SMALL_STATUS_BOOSTER_ANIM);
			SCAnimationManager.Instance.LoadBoosterMagicAnimation(boosterMagicSmall);
			boosterMagicSmall.PauseAnimations();
			boosterMagicSmall.SetIsVisible(false);
			
			CRenderElement boosterImg = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_BIG_STATUS_BOOSTER);
			boosterImg.SetIsVisible(false);
			
			CRenderElement boosterImgSmall = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_SMALL_STATUS_BOOSTER);
			boosterImgSmall.SetIsVisible(false);
			
			CTextImageElement boosterLabel = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_SMALL_STATUS_BOOSTER_LABEL, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(boosterLabel, "crop_status_mult");
			boosterLabel.SetText(string.Empty);
			boosterLabel.renderElement.SetIsVisible(false);
			
			// Applies the current booster pack to the visuals just hidden.
			UpdateBoosterDetails();
		}	
		
		public void CloseDialog()
		{
			this.renderElement.RemoveFromParent();
		}
		
		public void InstantGrowButtonTapped()
		{
			double curTime =  SCGameTimeManager.Instance().GetCurrentTime();
			SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedCropObjectID);
			SCGameEntity entity = gameObj.GetGameEntityRef();
			// Seconds elapsed since the object's current state began.
			double elapsedTime = curTime - gameObj.GetObjectStateStartTime();
			// GetTime is used as the full duration of the state, the same value
			// UpdateUIDisplayElements calls growTime.
			int remainingTime = SCBackYardManager.Instance.GetTime(gameObj);

			SCTimeLinearType linearType = SCTimeLinearType.eSCPurposeCropHarvest;
			
			// Trees that already hold products are priced at the tree-harvest rate instead of the
			// crop-harvest rate, the same choice UpdateUIDisplayElements makes for the displayed
			// price.
			if(entity.GetEntitySubType() == (uint)SCFarmItemSubTypes.eSCFarmItemTypeCropTree || entity.GetEntitySubType() == (uint) SCFarmItemSubTypes.eSCFarmItemsTypeTreeLarge)
			{
				//If the tree is already showing fruit and is waiting to be harvested
				if(gameObj.GetProductCount() > 0)
					linearType = SCTimeLinearType.eSCPurposeTreeHarvest;
			}
			
			// Seconds still to go, e.g. a duration of 600 with 200 elapsed gives 400.
			int changeTime = remainingTime - (int)elapsedTime;	

			// Unlike the appliance dialog, the price is recomputed at tap time rather than taken
			// from the last refresh.
			int cashRequired = (int) SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)changeTime, linearType);
            
			if(SCUtilities.IsSpeedUpFree() == true) {	// check if free speedups is permitted for this user
				cashRequired = 0;
			}
			
			int userCash = SCUserDetailsManager.Instance.GetCashCount();
			// With free speedups the price is 0, so this check passes for any non-negative cash
			// count.
			if(userCash >= cashRequired)
			{
				// Moving the start time back by changeTime makes elapsed time equal the duration,
				// e.g. 400 earlier turns 200 elapsed into 600. The next refresh then finds at most
				// 1 second remaining and closes the dialog.
				gameObj.SetObjectStateStartTime(gameObj.GetObjectStateStartTime()-changeTime);
				
				SCEventManager.Instance.SendInstantOptionUsedEvent((int)SCTimerType.eSCTimerTypeTwend, entity.GetEntityName(), cashRequired);	
				SCUserDetailsManager.Instance.SpendCash(cashRequired, true);
				SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCEventCashSinksByLevel.eSCEventCashSinksByLevelAttributeSinkInstantHarvest, cashRequired);	
			}
			else
			{
				//Show the IAP store
				SCUserInterfaceManager.Instance().GetUserInterfaceScene ().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}

		}

		/// <summary>
		/// An active super saturday pack shows the small booster image, its multiplier label and
		/// the big magic animation. An active mega monday pack shows the big booster image and the
		/// small magic animation. Each group is hidden and paused otherwise, including when there
		/// is no pack info.
		/// </summary>
		public void UpdateBoosterDetails()
		{
			SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();


			CRenderElement boosterMagic = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_BIG_STATUS_BOOSTER_ANIM);
			CRenderElement boosterMagicSmall = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_SMALL_STATUS_BOOSTER_ANIM);
			CRenderElement boosterImgSmall = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_SMALL_STATUS_BOOSTER);
			CTextImageElement boosterLabel = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_SMALL_STATUS_BOOSTER_LABEL, true);
			
			if(boosterPackInfo != null && boosterPackInfo.IsActive() == true && boosterPackInfo.IsOfType(SCBoosterItemTypes.BOOSTER_TYPE_SUPER_SATURDAY) == true){
				//Show multiplier symbol with number
				boosterImgSmall.SetIsVisible(true);
				boosterLabel.renderElement.SetIsVisible(true);
				boosterLabel.SetText(boosterPackInfo.GetMultiplierDescription());
				
				//Play magic animation
				boosterMagic.ResumeAnimations();
				boosterMagic.SetIsVisible(true);
			}
			else{
				//Hide multiplier symbol and remove number
				boosterImgSmall.SetIsVisible(false);
				boosterLabel.renderElement.SetIsVisible(false);
				
				//Stop magic animation				
				boosterMagic.PauseAnimations();
				boosterMagic.SetIsVisible(false);
			}

			
			CRenderElement boosterImg = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_BIG_STATUS_BOOSTER);


			if(boosterPackInfo != null && boosterPackInfo.IsActive() == true && boosterPackInfo.IsOfType(SCBoosterItemTypes.BOOSTER_TYPE_MEGA_MONDAY) == true){
				//Show hourglass symbol
				boosterImg.SetIsVisible(true);
				
				//Play magic animation
				boosterMagicSmall.ResumeAnimations();
				boosterMagicSmall.SetIsVisible(true);
			}
			else{
				//Hide hourglass symbol
				boosterImg.SetIsVisible(false);
				
				//Stop magic animation
				boosterMagicSmall.PauseAnimations();
				boosterMagicSmall.SetIsVisible(false);
			}	
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
				// Only the instant button tag is handled; other tags do nothing.
				case (int)SCCropStatusSceneTags.CROP_INFO_INSTANT_BUTTON:
				{
					SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
					this.InstantGrowButtonTapped();
					break;
				}
			}
		}
		
		public void UpdateUIDisplayElements()
		{
			SCGameObject currentObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedCropObjectID);
			
			if(currentObj != null)
			{
				SCGameEntity entity = currentObj.GetGameEntityRef();
				
				double curTime = SCGameTimeManager.Instance().GetCurrentTime();
				string timeStr = string.Empty;
				
				// With a start time of 0 or less nothing is refreshed.
				if(currentObj.GetObjectStateStartTime() > 0)
				{
					int growTime = SCBackYardManager.Instance.GetTime(currentObj);
					
					SCTimeLinearType linearType = SCTimeLinearType.eSCPurposeCropHarvest;
					

					if(entity.GetEntitySubType() == (uint) SCFarmItemSubTypes.eSCFarmItemTypeCropTree || entity.GetEntitySubType() == (uint) SCFarmItemSubTypes.eSCFarmItemsTypeTreeLarge)
					{
						//If the tree is already showing fruit and is waiting to be harvested
						if(currentObj.GetProductCount() > 0)
							linearType = SCTimeLinearType.eSCPurposeTreeHarvest;
					}
					
					// Remaining seconds, e.g. grow time 600 with 450 elapsed gives 150; at 1 or
					// below the dialog closes before any label is touched.
					int remainingTime = growTime - (int)(curTime - currentObj.GetObjectStateStartTime());
					timeStr = SCUtilities.GetShortStringForTime(remainingTime);	
					if(remainingTime <= 1)
					{
						CloseDialog();	
						return;
					}
					
					//Update Time label						
					CTextImageElement timeLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_STATUS_TIME_TEXT, true);
					timeLbl.SetText(timeStr);

					CProgressElement progressBar = renderElement.ChildWithTag<CProgressElement>((int)SCCropStatusSceneTags.CROP_STATUS_PROGRESS_BAR, true);
					// Percentage grown, e.g. grow time 600 with 150 remaining gives 450/600*100 =
					// 75.
					float perc = (float)(growTime-remainingTime)/(float)growTime*100.0f;
					progressBar.SetValue(perc);
					
					// This displayed price is not stored; InstantGrowButtonTapped computes its own
					// when tapped.
					int cashRequired = (int) SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)remainingTime, linearType);
					
					CTextImageElement instantBuyLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_STATUS_INSTANT_TEXT, true);
					instantBuyLbl.SetText(cashRequired.ToString());
					
					//If SpeedUps are free then this offer will be there
					if(SCUtilities.IsSpeedUpFree() == true)
					{
						// With free speedups the price tag and cost text are hidden and the
						// localized free label is shown in their place.
						CRenderElement priceTagOverlay = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_STATUS_PRICE_TAG);
						priceTagOverlay.SetIsVisible(false);
						instantBuyLbl.renderElement.SetIsVisible(false);
						
						CRenderElement instantBtn = renderElement.ChildWithTag((int)SCCropStatusSceneTags.CROP_INFO_INSTANT_BUTTON);

						CTextImageElement freeLabel = renderElement.ChildWithTag<CTextImageElement>((int)SCCropStatusSceneTags.CROP_STATUS_INSTANT_TEXT_FREE, true);
						freeLabel.renderElement.SetIsVisible(true);
						
						// The guide animation is loaded only while the button has no animations,
						// so repeated refreshes don't add it again.
						if(instantBtn.Animations().Count == 0)
						{
							SCSchemaManager.Instance.LoadGuideAnimationForElement(instantBtn , "guide/button_resize_anim" , true);
							SCSchemaManager.Instance.LoadGuideAnimationForElement(freeLabel.renderElement , "guide/button_resize_anim" , true);					
						}
						
						freeLabel.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("BOOST_GOODIES_FREE"));		
					}
				}
			}
		}

		/// <summary>
		/// Callback registered in Awake; it refreshes the booster visuals when an offer ends.
		/// </summary>
		public void BoosterPackOfferDidEnd()
		{
			UpdateBoosterDetails();
		}
	}	
}
