/*
 * Drives the appliance delivery status dialog for one object id. SetupScene fills the tagged
 * children of the attached CRenderElement with the appliance's picture, localized name and text
 * styles. UpdateUIDisplayElements then refreshes the countdown, progress bar and instant-delivery
 * price on each call. HandleButtonAction routes the instant button to InstantDeliveryButtonTapped.
 * The price lives in mCashRequired, which only UpdateUIDisplayElements recomputes, so a tap
 * charges whatever the last refresh showed. The dialog removes its own element from the parent
 * after a paid delivery or when the countdown runs out.
 */
using UnityEngine;
using Neuron;

namespace StarChef
{
	[RequireComponent(typeof(CRenderElement))]
	public class SCApplianceDeliveryStatusScene : MonoBehaviour
{
        internal CRenderElement renderElement;

        /// <summary>
        /// Cash cost of finishing the delivery now. It is reset to 0 in Awake and overwritten on
        /// each refresh that finds a start time above 0, so a tap before such a refresh charges 0.
        /// </summary>
        private int mCashRequired;
		/// <summary>
		/// Id of the appliance object shown; SetupScene sets it, and every refresh and tap looks
		/// the object up again by it.
		/// </summary>
		private int mSelectedApplianceObjectID;

        private void Awake()
        {		
            this.renderElement = this.GetComponent<CRenderElement>();
			mCashRequired = 0;
        }
		public void SetupScene(CRenderScene inScene, int inApplianceObjectID)
		{
			mSelectedApplianceObjectID = inApplianceObjectID;
			SCGameObject gameObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
			SCGameEntity entity = gameObj.GetGameEntityRef();
			
			//Do some loading for image
			string imgPathRoot = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeAppliance, 0);
			string inImagePath = imgPathRoot+"/"+entity.GetImageName(0);
			
			//image
			CRenderElement itemImage = this.renderElement.ChildWithTag((int)SCUIElementTags.DELIVERY_STATUS_IMAGE);
			itemImage.RemoveAllChilds();
           	itemImage.SetIsVisible(true);
            itemImage.SetColor(SCDefaults.SC_CLEAR_COLOR);
            itemImage.ClearGraphics();
			
			
			
			CSize itemImageSize = itemImage.GetFrame().size;
			CRenderElement applianceImage = new GameObject().AddComponent<CRenderElement>();
			applianceImage.SetFrame(CGeometry.CRectMake(0.0f, 0.0f,itemImageSize.width, itemImageSize.height));
			// Texture name built from entity type, entity id and image name, e.g. type 3, id 12
			// and image oven give d_3_12_oven.texture; the texture manager is asked for it first.
			string lDLCImagePath = CUtilities.CStringWithFormat("d_%d_%d_%s.texture", entity.GetEntityType(), entity.GetEntityID(), entity.GetImageName(0));
			Texture2D lTexture2D = CTextureManager.Instance().LoadTextureWithFile(lDLCImagePath);
			if(lTexture2D == null)
			{
				if(CGameManagerWrapper.IsExtensionNameTexturesSet())
				{
					// When extension-name textures are set, the name gains _100 before its
					// extension, e.g. d_3_12_oven_100.texture, and only that form is passed to the
					// coroutine fetch.
					lDLCImagePath = CUtilities.StringByDeletingPathExtenstion(lDLCImagePath) + "_100." + CUtilities.PathExtension(lDLCImagePath);
				}
			
				// The callback runs once the coroutine yields a texture. It attaches the appliance
				// image only if the item image still exists, but releases applianceImage in either
				// case, matching the release in the synchronous branch.
				StartCoroutine(SCGameObjectManager.Instance.GetTextureForGameObject(delegate(Texture2D outTexObj) 
				{			
					if(itemImage != null)
					{
						applianceImage.RemoveAllChilds();
						applianceImage.UseTexture(outTexObj);
						itemImage.AddChild(applianceImage);
						
						// The scale is set to 1.01 and then back to 1.0 before UpdateElement, so
						// the element ends at scale 1.0.
						applianceImage.SetScaleValue(CGeometry.CPointMake(1.01f, 1.01f));
						applianceImage.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));
						
						CRenderElement.UpdateElement(applianceImage);
					}
					applianceImage.Release();
				}, 
				applianceImage,entity,lDLCImagePath)
				);
			}
			else
			{
				applianceImage.UseTexture(lTexture2D);
				itemImage.AddChild(applianceImage);
				applianceImage.Release();
			}
			
			// The bar starts empty with animated fill off; UpdateUIDisplayElements later sets it
			// as a percentage from 0 to 100.
			CProgressElement progressBar = renderElement.ChildWithTag<CProgressElement>((int)SCUIElementTags.DELIVERY_STATUS_PROGRESS_BAR, true);
			progressBar.renderElement.SetIsVisible(true);
			progressBar.SetValue(0.0f);
			progressBar.SetAnimatedFill(false);
			progressBar.SetAnimatedFillRate(0.002f);
			
			//Title
			CTextImageElement titleLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCUIElementTags.DELIVERY_STATUS_TITLE, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(titleLbl, "delivery_name");
			titleLbl.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName()));			
			
			//Time label
			CTextImageElement timeLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCUIElementTags.DELIVERY_STATUS_TIME_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(timeLbl, "delivery_time");
			
			CTextImageElement instantBuyLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCUIElementTags.INSTANT_CASH_COST_TEXT, true);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(instantBuyLbl, "delivery_instant");
		}
		
		public void CloseDialog()
		{
			this.renderElement.RemoveFromParent();
		}
		
		public void InstantDeliveryButtonTapped()
		{
			int userCash = SCUserDetailsManager.Instance.GetCashCount();
			// Cash is spent only when the user holds at least mCashRequired; otherwise the cash
			// store opens and the object is left unchanged.
			if(userCash >= mCashRequired)
			{
				// The object is cast to SCCookingStationObject and its entity to SCUtilityItem, so
				// the stored id must name such an object.
				SCCookingStationObject gameObj = (SCCookingStationObject) SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
				gameObj.ShowApplianceIsDelivered();
				SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
				SCUserDetailsManager.Instance.SpendCash(mCashRequired, true);
			
				SCUtilityItem utilityItem = (SCUtilityItem)gameObj.GetGameEntityRef();	
				SCEventManager.Instance.SendInstantOptionUsedEvent((int)SCTimerType.eSCTimerTypeDelivery, utilityItem.GetEntityName(), mCashRequired);	
				SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCEventCashSinksByLevel.eSCEventCashSinksByLevelAttributeSinkApplianceBypass, mCashRequired);	

				CloseDialog();
			}
			else
			{
				//Show the IAP store
				SCUserInterfaceManager.Instance().GetUserInterfaceScene ().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}

		
		
		public void HandleButtonAction(int inButtonTag)
		{
			switch(inButtonTag)
			{
				// Only this tag is handled; any other tag does nothing.
				case (int)SCUIElementTags.INSTANT_CASH_TOUCH_ACTION:
				{
					SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
					this.InstantDeliveryButtonTapped();
					break;
				}
			}
		}
		
		public void UpdateUIDisplayElements()
		{
			SCGameObject currentObj = null;
			currentObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
			if(currentObj != null)
			{
				SCGameEntity entity = currentObj.GetGameEntityRef();
				double curTime = SCGameTimeManager.Instance().GetCurrentTime();
				string timeStr = string.Empty;
				// A start time of 0 or less leaves every label untouched.
				if(currentObj.GetObjectStateStartTime() > 0)
				{
					// Remaining seconds are build time minus elapsed time, e.g. build time 100
					// with 75 elapsed gives 25; at 0 or below the dialog closes before any label
					// is set.
					int remainingTime = entity.GetBuildTime() - (int)(curTime-currentObj.GetObjectStateStartTime());
					timeStr = SCUtilities.GetShortStringForTime(remainingTime);	
					if(remainingTime < 1)
					{
						CloseDialog();
						return;
					}
					
					//Update Time label						
					CTextImageElement timeLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCUIElementTags.DELIVERY_STATUS_TIME_TEXT, true);
					timeLbl.SetText(timeStr);

					CProgressElement progressBar = renderElement.ChildWithTag<CProgressElement>((int)SCUIElementTags.DELIVERY_STATUS_PROGRESS_BAR, true);
					// Percentage of the build done, e.g. build time 100 with 25 remaining gives
					// (100-25)/100*100 = 75.
					float perc = (float)(entity.GetBuildTime()-remainingTime)/(float)entity.GetBuildTime()*100.0f;
					progressBar.SetValue(perc);
                               
                    // The price is derived from the remaining time on each refresh and kept, so a
                    // later tap charges the amount that was displayed.
                    mCashRequired = (int) SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)remainingTime, SCTimeLinearType.eSCPurposeApplianceConstruction);
                               
					CTextImageElement instantBuyLbl = renderElement.ChildWithTag<CTextImageElement>((int)SCUIElementTags.INSTANT_CASH_COST_TEXT, true);
					instantBuyLbl.SetText(mCashRequired.ToString());
					
				}
			}	
		}
		
	}
}
