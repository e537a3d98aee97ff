/*
 * Runs a four-can watering panel for one game object, picked by the id that SetupScene stores.
 * SetupScene hides four grape and tool slots, then builds the can row, the paid add-supply button
 * and the help-request panel, and registers for the end of the booster pack offer. Watering
 * progress is the game object's watering count, from 0 to 4; methods read it from the object each
 * time, and only the id is kept here. A tap on the next can, or on the supply button, goes through
 * AddWater, which spends goodies, redraws the cans, raises the count, sends a gardener and checks
 * whether watering is complete. The help buttons go through DoHelpRequest, which records a request
 * or starts a feed share whose callbacks update the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using NativeAlert;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Ensures a CRenderElement is present, so the GetComponent call in Awake finds one.
	/// </summary>
	[RequireComponent(typeof(CRenderElement))]
	public class SCAddWaterScene : MonoBehaviour
	{
		//Internal variables
		internal CRenderElement renderElement; //Represents the scene

		//Private variables
		private uint mObjectId; //To store the object id that represents the growing crop
		
		/// <summary>
		/// Caches the scene element. The id stays 0 until SetupScene supplies the real object id.
		/// </summary>
		void Awake()
		{
			renderElement = GetComponent<CRenderElement>();
			mObjectId = 0;
		}
		
		/// <summary>
		/// Undoes the registration made at the end of SetupScene, so the offer manager no longer
		/// calls BoosterPackOfferDidEnd on this instance.
		/// </summary>
		public void OnDestroy()
		{
			SCOfferManager.Instance.RemoveBoosterPackOfferDidEndTarget(this);
		}
		
		//To setup the whole water scene
		public void SetupScene(uint inObjectId)
		{
			// The alert text (tag 11928) is hidden at setup. SetupHelpRequest may show it again
			// with a fade when more Facebook help requests can be unlocked.
			CTextImageElement tip = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11928, false);
			SCTextConfigManager.Instance().ApplyConfigToTextElement(tip, "wtr_scn_alt");
			tip.renderElement.SetIsVisible(false);

			// Must be set before the setup calls below, because each of them looks up the game
			// object through mObjectId.
			mObjectId = inObjectId;
			
			// SetupHelpRequest runs last. When a served help request exists, it forces the count
			// to 4 and hides the whole panel after the cans and supply button were drawn from the
			// earlier count.
			HideGrapeAndToolBox();
			SetupWaterCans();
			SetupAddSupply();
			SetupHelpRequest();

			// From here on an ended booster offer calls UpdateAddSupply, which refreshes the price
			// text and the booster icons.
			SCOfferManager.Instance.SetBoosterPackOfferDidEndTarget(this, new CSelector(BoosterPackOfferDidEnd));
		}
		
		//To hide the grape and tool box
		public void HideGrapeAndToolBox()
		{
			// Slot i uses background tag 9351+i and icon tag 9361+i. All four are hidden, whatever
			// the object's state.
			for(int i = 0; i < 4; i++)
			{
				CRenderElement grapeIconBG = renderElement.ChildWithTag(9351 + i);
				grapeIconBG.SetIsVisible(false);
				CRenderElement grapeIcon = renderElement.ChildWithTag(9361 + i);
				grapeIcon.SetIsVisible(false);
			}
		}
		
		//To setup the water cans in the water scene
		public void SetupWaterCans()
		{
			// If the object is not found the count stays 0, so every can draws empty and only the
			// first can's button is enabled.
			int wateringCount = 0;
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectId);
			if(gameObject != null)
			{
				wateringCount = gameObject.GetWateringCount();
			}
			
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			// Can index i uses tag 9331+i and is can number i+1 in CanTapped and
			// CheckAndAddWaterForCan.
			for(int i = 0; i < 4; i++)
			{
				CRenderElement waterCanBg = renderElement.ChildWithTag(9331 + i);
				if(waterCanBg != null)
				{
					// Loads the can schema into the placeholder and routes its touch-end events to
					// the user interface scene. The placeholder's own graphics are then cleared to
					// the clear colour, so only the schema children draw.
					SCSchemaManager.Instance.LoadSceneSchemaForElement(waterCanBg, userInterfaceScene.renderScene, "main_ui/water_can");
					waterCanBg.UpdateChildList(null, userInterfaceScene.HandleTouchEndEvent);
					waterCanBg.ClearGraphics();
					waterCanBg.SetColor(SCDefaults.SC_CLEAR_COLOR);

					// The fill rises from the bottom. It is animated at a rate of 0.05 per step,
					// so SetValue(100) in UpdateScene shows as a rising fill rather than a jump.
					CProgressElement waterProgress = CRenderElement_Ext.ChildWithTag<CProgressElement>(waterCanBg, 9329, true);
					waterProgress.SetProgressDirection(ProgressDirection.BottomToTop);
					waterProgress.SetAnimatedFill(true);
					waterProgress.SetAnimatedFillRate(0.05f);
					waterProgress.renderElement.SetTextureSizeToTex(true);
					CControlElement addWaterButton = CRenderElement_Ext.ChildWithTag<CControlElement>(waterCanBg, 10331, true);
					// Every can's button reports to CanTapped. That method finds out which can was
					// tapped from the tag of the button's parent.
					addWaterButton.AddTarget(this.CanTapped, CTouchEventType.CTouchEnd);
					
					CRenderElement tickIcon = waterCanBg.ChildWithTag(4336);
					tickIcon.SetIsVisible(false);
					
					// Example: with a count of 2, cans 0 and 1 show full with a tick, and cans 2
					// and 3 show empty with their buttons inactive. Full cans keep their buttons
					// as loaded, but CheckAndAddWaterForCan ignores taps on them.
					if(wateringCount >= (i+1))
					{
						waterProgress.SetValue(100);
						tickIcon.SetIsVisible(true);
					}
					else
					{
						waterProgress.SetValue(0);
						addWaterButton.SetIsActive(false);
					}
				}
			}
			
			// Re-enables only the next can to fill. For a count of 2 that is tag 9333. At a count
			// of 4 no can is re-enabled.
			if(wateringCount < 4)
			{
				CRenderElement waterCanBg = renderElement.ChildWithTag(9331 + wateringCount);
				CControlElement addWaterButton = CRenderElement_Ext.ChildWithTag<CControlElement>(waterCanBg, 10331, true);
				addWaterButton.SetIsActive(true);
			}	
		}
		
		//To setup the add supply in the water scene
		public void SetupAddSupply()
		{	
			// Positions the add-supply button over the next can and shows the watering price, in
			// red when the user's goodies do not cover it.
			int wateringCount = 0;
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectId);
			SCGameEntity entity = gameObject.GetGameEntityRef();
			if(gameObject != null)
			{
				wateringCount = gameObject.GetWateringCount();
			}
			
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			// The price is the entity's cash price, reduced through GetReducedValue when the
			// booster pack is of type 1. AddWater, UpdateAddSupply and UpdateScene repeat this
			// same calculation, so all four must change together.
			int price = entity.GetPriceCash();
			int availableGoties = 0;
			availableGoties = SCUserDetailsManager.Instance.GetGoodiesCount();
			
			SCUserBoosterPackInfo userBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			if(userBoosterPackInfo.IsOfType(1))
			{
				price = userBoosterPackInfo.GetReducedValue(price);
			}

			CRenderElement addWaterButton = renderElement.ChildWithTag(10330);
			if(addWaterButton != null)
			{
				SCSchemaManager.Instance.LoadSceneSchemaForElement(addWaterButton, userInterfaceScene.renderScene, "main_ui/water_add_supply");

				addWaterButton.UpdateChildList(null, userInterfaceScene.HandleTouchEndEvent);
				addWaterButton.ClearGraphics();
				addWaterButton.SetColor(SCDefaults.SC_CLEAR_COLOR);

				CTextImageElement addSupplyText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(addWaterButton, 11325, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(addSupplyText, "add_water_goody_text");
				addSupplyText.SetText(price.ToString());
				
				// Both bubble children are hidden here. UpdateAddSupply later sets the visibility
				// of bubble 9326 and the magic icon according to the booster state.
				CRenderElement bubbleActive = addWaterButton.ChildWithTag(9328);
				bubbleActive.SetIsVisible(false);
				
				CRenderElement bubbleInactive = addWaterButton.ChildWithTag(9345);
				bubbleInactive.SetIsVisible(false);

				
				if(price > availableGoties)
				{
					addSupplyText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
					
				// The anchor is the frame of the can at index wateringCount, which is the next one
				// to fill. For a count of 4, or any other value, the anchor stays CRectZero.
				CRect waterCanFrame = CGeometry.CRectZero;
				if(wateringCount == 0)
				{
					waterCanFrame = renderElement.ChildWithTag(9331).GetFrame();
				}
				else if(wateringCount == 1)
				{
					waterCanFrame = renderElement.ChildWithTag(9332).GetFrame();
				}
				else if(wateringCount == 2)
				{
					waterCanFrame = renderElement.ChildWithTag(9333).GetFrame();
				}
				else if(wateringCount == 3)
				{
					waterCanFrame = renderElement.ChildWithTag(9334).GetFrame();
				}

				CRect supplyFrame = addWaterButton.GetFrame();
				// The button sits 10 left of the can's horizontal centre and overlaps the can's
				// top by 7. Example: a can at (100,200) that is 60 wide, with a 50x40 button, puts
				// the button at (120,167).
				waterCanFrame = CGeometry.CRectMake(waterCanFrame.origin.x + waterCanFrame.size.width/2 - 10, (waterCanFrame.origin.y - supplyFrame.size.height) + 7, supplyFrame.size.width, supplyFrame.size.height);
				addWaterButton.SetFrame(waterCanFrame, false);
				
				// Sets the price text again and applies the booster icon visibility to the freshly
				// loaded schema.
				UpdateAddSupply();
			}
		}
		
		//To setup the help request in the water scene
		public void SetupHelpRequest()
		{
			SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			CRenderElement addHelpRequest = renderElement.ChildWithTag(9495);
			addHelpRequest.ClearGraphics();
			addHelpRequest.SetColor(SCDefaults.SC_CLEAR_COLOR);
			
			// Looks up this object's help request, with 0 for the two extra arguments. The result
			// is null when no request exists.
			SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor(mObjectId, 0, 0);
			// A served request means the watering help is done. The method finishes watering at
			// once instead of waiting for taps.
			if(helpRequest != null && helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed)
			{
				SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectId);
				if(gameObject != null)
				{
					// Removes the helper icon and forces the count to its maximum of 4, so the
					// completion check below succeeds.
					SCGameObjectManager.Instance.RemoveHelperIcon(mObjectId);
					gameObject.SetWateringCount(4);
					
					// Picks the tile the gardener walks to. For a flippable obstacle that is 4
					// wide and 2 high, a flipped object gives x+1 and y-1, and an unflipped one
					// gives x-2 and y-2. Other entities give only y-height. AddWater uses the same
					// offsets.
					CPoint point = gameObject.GetTilePosition();
					SCTiledGameEntity entity = (SCTiledGameEntity)gameObject.GetGameEntityRef();
					if (entity.GetEntitySubType() == (uint)SCGameEntitySubTypes.eSCGameEntityFlippableObstacle)
					{
						#region Flip machine adjustment
						if (gameObject.GetIsObjectFlipped()) 
						{
							point.x += entity.GetDimension().height / 2;
							point.y -= (float)System.Math.Floor((double)(entity.GetDimension().width / 4));
						}
						else
						{
							point.x -= (float)System.Math.Floor((double)(entity.GetDimension().width / 2));
							point.y -= entity.GetDimension().height;
						}
						#endregion
					}
					else
					{
						point.y -= entity.GetDimension().height;
					}
					
					// The gardener message carries its destination under the "TileToMove" key.
					Dictionary<string, object> inDict = new Dictionary<string, object>();
					inDict.Add("TileToMove", point);

					SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
					// The gardener area found from the target tile decides which free gardener is
					// asked for.
					int gardenerArea = tileMapScene.GetGardenerIndexForTilePosition(point);

					SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerWaterTheCrop, 
					       												gameObject.GetObjectID(),
					       												 SCGardenerManager.Instance.GetFreeGardner(gardenerArea),
					       												 0,
					       												 inDict,
					                                                     false);
					
					gameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStatSelectedForWatering);
				
					// The panel is hidden at once. After 0.1 seconds CheckIfWateringCompleted sees
					// a count of 4, moves the crop to its mature state and removes the panel.
					renderElement.PerformSelectorAfterDelay(CheckIfWateringCompleted, 0.1f);
					renderElement.SetIsVisible(false);
				
				}
			}
			
			// This part still runs after a served request has hidden the panel, but only when tag
			// 9495 exists and help requests are enabled in the game variables.
			if(addHelpRequest != null && SCGameVariablesConfigManager.Instance().IsHelpRequestEnabled())
			{
				// The size is read from the schema before loading, so the element can be resized
				// to it. The new frame is centred vertically: an old height of 80 and a schema
				// height of 60 shift the origin down by 10.
				CSize size = SCSchemaManager.Instance.GetSizeForSceneSchema("main_ui/request_help");
				SCSchemaManager.Instance.LoadSceneSchemaForElement(addHelpRequest, userInterfaceScene.renderScene, "main_ui/request_help");
				
				addHelpRequest.UpdateChildList(null, userInterfaceScene.HandleTouchEndEvent);
				addHelpRequest.ClearGraphics();
				addHelpRequest.SetColor(SCDefaults.SC_CLEAR_COLOR);
	
				CRect frame = addHelpRequest.GetFrame();
				frame.origin.y += (frame.size.height - size.height) / 2;
				frame.size = size;
				addHelpRequest.SetFrame(frame, false);
				
				int helpCount = 0;
				helpCount = SCHelpRequestManager.Instance.GetTotalReqSent();
				
				int maxHelpCount = 0;
				maxHelpCount = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay();
				
				CTextImageElement textImageElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(addHelpRequest, 11491, true);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textImageElement, "request_help_count");
				// Shows requests sent against the daily maximum, for example "(3/5)".
				textImageElement.SetText(CUtilities.CStringWithFormat("(%d/%d)", new object[]{helpCount, maxHelpCount}));
				
				// At most one of these flags is true, and all are false when there is no request.
				bool isHelpRequested = (helpRequest != null) && (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested);
				bool isHelpShared = (helpRequest != null) && (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateShared);
				bool isHelpServed = (helpRequest != null) && (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed);
				bool isFacebookConnected = SCGameStateManager.Instance.IsFacebookEnabled();
				
				CRenderElement iconBase = addHelpRequest.ChildWithTag(9493);
				// The base icon shows when the request is shared, when it is requested without
				// Facebook, or when it is neither requested nor shared (no request, or a served
				// one).
				iconBase.SetIsVisible(isHelpShared || (isHelpRequested && !isFacebookConnected) || !(isHelpRequested || isHelpShared));
				textImageElement.renderElement.SetIsVisible(true);
				
				CRenderElement iconFB = addHelpRequest.ChildWithTag(9507);
				// Share icon 9507 and Facebook icon 9502 never show together: 9502 needs a
				// requested request and a Facebook connection, and 9507 covers the shared case and
				// the requested-without-Facebook case.
				iconFB.SetIsVisible(isHelpShared || (isHelpRequested && !isFacebookConnected));
				
				CRenderElement iconFB2 = addHelpRequest.ChildWithTag(9502);
				iconFB2.SetIsVisible(isHelpRequested && !isHelpShared && isFacebookConnected);
				
				// Button 10492 gets a white glow and starts inactive. HandleButtonAction maps it
				// to DoHelpRequest(true), which only shows a waiting or limit-reached message.
				CControlElement helpButtonNot = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10492, true);
				helpButtonNot.renderElement.ClearGraphics();
				helpButtonNot.renderElement.SetColor(SCDefaults.SC_WHITE_COLOR);

				List<string> graphicsArr = new List<string>();
				graphicsArr.Add("assets/images/ui_graphics/common/white_glow.png");
				helpButtonNot.renderElement.SetGraphics(graphicsArr);
				
				helpButtonNot.SetIsActive(false);

				CControlElement helpButtonFB = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10521, true);
				
				// The request is waiting on others, so the Facebook button is disabled and the
				// glow button is enabled. A tap then shows the waiting message.
				if(helpRequest != null && (isHelpShared || (isHelpRequested && !isFacebookConnected)) && !isHelpServed)
				{
					iconBase.SetIsVisible(true);
					
					helpButtonFB.SetIsActive(false);
					helpButtonNot.SetIsActive(true);
				}

				// With no request and the daily limit used up, the panel shows only the base icon
				// and the count. The glow button is enabled so a tap shows the limit-reached
				// message.
				if((helpRequest == null) && (helpCount >= maxHelpCount))
				{
					iconBase.SetIsVisible(true);
					helpButtonFB.SetIsActive(false);

					iconFB.SetIsVisible(false);
					iconFB2.SetIsVisible(false);
					
					textImageElement.renderElement.SetIsVisible(true);
					
					helpButtonNot.SetIsActive(true);
				}
				
				if(SCHelpRequestManager.Instance.IsFBHelpRequestsAvailable() && !SCHelpRequestManager.Instance.IsAllFBHelpRequestsUnlocked())
				{
					int totalFriends = SCFriendInfoManager.Instance.GetFBFriendInfos().Count;
					int currentFBHelpReqCount = SCGameVariablesConfigManager.Instance().GetFBHelpRequestsPerDay(totalFriends);
					KeyValuePair<int, int> nextFBHelpReqInfo = SCGameVariablesConfigManager.Instance().GetNextFBHelpRequestInfo(totalFriends);
					// Example: with 7 friends, a next tier at 10 friends and 5 requests, and 3
					// requests now, the alert gets 3 more friends and 2 more requests.
					int friendsToNextSet = nextFBHelpReqInfo.Key - totalFriends;
					int reqCountNextToNextSet = nextFBHelpReqInfo.Value - currentFBHelpReqCount;
					
					CTextImageElement helpImageElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(renderElement, 11928, false);
					if(helpImageElement != null)
					{
						string fbAlertText = CLocalizationManager.Instance().GetLocalizedStringForKey("FB_RQST_ALRT");
						fbAlertText = CUtilities.CStringWithFormat(fbAlertText, new object[]{friendsToNextSet, reqCountNextToNextSet});
						helpImageElement.SetText(fbAlertText);

						// Any running animation is cleared and alpha is set to 0 before the two
						// fades. The second fade's callback, AlertTextFadeOutAnimDidEnd, hides the
						// text again.
						helpImageElement.renderElement.RemoveAllAnimations();
						helpImageElement.renderElement.SetIsVisible(true);
						helpImageElement.renderElement.SetAlpha(0.0f);

						SCUtilities.Fade(helpImageElement.renderElement, 0.4f, 0.0f, 1.0f);
						SCUtilities.Fade(helpImageElement.renderElement, 
						                 0.8f, 
						                 6.0f, 
						                 0.0f, 
						                 null, 
						                 AlertTextFadeOutAnimDidEnd);
					}
				}
			}
		}
		
		//To update the add water supplies button
		public void UpdateAddSupply()
		{
			// Every step is null-checked, because this also runs from the booster offer callback,
			// when the object or the elements may be gone.
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectId);
			if(gameObject != null)
			{
				SCGameEntity entity = gameObject.GetGameEntityRef();
				if(entity != null)
				{
					CRenderElement addWaterButton = renderElement.ChildWithTag(10330);
					if(addWaterButton != null)
					{
						SCUserBoosterPackInfo userBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();

						CTextImageElement textImageElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(addWaterButton, 11325, true);
						if(textImageElement != null)
						{
							// The reduced price depends only on IsOfType(1), while the icons below
							// need both IsActive and IsOfType(1).
							int price = entity.GetPriceCash();
							if(userBoosterPackInfo.IsOfType(1))
							{
								price = userBoosterPackInfo.GetReducedValue(price);
							}
							
							textImageElement.SetText(price.ToString());
						}

						CRenderElement iconMagic = addWaterButton.ChildWithTag(9785);
						if(iconMagic != null)
						{
							SCAnimationManager.Instance.LoadBoosterMagicAnimation(iconMagic);
							// The magic icon animations run only while the icon is visible and are
							// paused otherwise.
							iconMagic.SetIsVisible(userBoosterPackInfo.IsActive() && userBoosterPackInfo.IsOfType(1));
							if(iconMagic.IsVisible()) 
							{
								iconMagic.ResumeAnimations();
							}
							else
							{
								iconMagic.PauseAnimations();
							}
						}

						CRenderElement bubbleInactive = addWaterButton.ChildWithTag(9326);
						if(bubbleInactive != null)
						{
							// Bubble 9326 shows exactly when the magic icon's booster condition is
							// false, so the two swap places.
							bubbleInactive.SetIsVisible(!(userBoosterPackInfo.IsActive() && userBoosterPackInfo.IsOfType(1)));
						}
					}
				}
			}
		}
		
		//To handle the actions based on the button tag
		public void HandleButtonAction(int inButtonTag)
		{
			// 10325 is the add-supply tap, 10492 the inactive-style help button and 10521 the
			// Facebook help button. Any other tag is ignored.
			switch(inButtonTag)
			{
			case 10325:
				this.AddWater(null);
				break;
			case 10492:
				this.DoHelpRequest(true);
				break;
			case 10521:
				this.DoHelpRequest(false);
				break;
			}
		}
		
		//To check if a can is tapped
		public void CanTapped(object target)
		{
			// Only can buttons (tag 10331) are handled. The tap sound plays before the parent tag
			// is matched, even if it matches no can.
			CControlElement controlElement = (CControlElement)target;
			if(controlElement != null)
			{
				int tTag = controlElement.renderElement.GetTag();
				switch (tTag)
				{
				case 10331:
				{
					CRenderElement parentCanButton = controlElement.renderElement.GetParentElement();
					if(parentCanButton != null)
					{
						SCAudioManager.SC_PLAY_SFX("tap");
						int canTag = parentCanButton.GetTag();
						switch (canTag)
						{
						case 9331:
							this.CheckAndAddWaterForCan(1);
							break;
						case 9332:
							this.CheckAndAddWaterForCan(2);
							break;
						case 9333:
							this.CheckAndAddWaterForCan(3);
							break;
						case 9334:
							this.CheckAndAddWaterForCan(4);
							break;
						}
					}
					break;
				}
				}
			}
		}
		
		//To check if the water can can be added
		public void CheckAndAddWaterForCan(int inCanNumber)
		{
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectId);
			if(gameObject != null)
			{
				int wateringCount = gameObject.GetWateringCount();
				// Only the next can may be filled. With 1 watering done, only can 2 is accepted,
				// and taps on other cans are ignored without feedback.
				if(inCanNumber == wateringCount + 1)
				{
					this.AddWater(null);
				}
			}
		}
		
		//To add water to the can
		public void AddWater(object inObject)
		{
			// Takes an object parameter because the out-of-currency dialog below calls it back
			// with AddWater as a retry selector.
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectId);
			if(gameObject != null)
			{
				SCGameEntity entity = gameObject.GetGameEntityRef();
				
				int price = entity.GetPriceCash();
				int availableGoties = 0;
				availableGoties = SCUserDetailsManager.Instance.GetGoodiesCount();

				SCUserBoosterPackInfo userBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
				if(userBoosterPackInfo.IsOfType(1))
				{
					price = userBoosterPackInfo.GetReducedValue(price);
				}
				
				// When the count is already 4, nothing is charged and nothing changes, even if the
				// goodies cover the price.
				if(availableGoties >= price)
				{
					int wateringCount = gameObject.GetWateringCount();
					if(wateringCount < 4)
					{
						// Goodies are spent and the purchase, sink and withering events are sent
						// before any state change. The withering event receives the number of this
						// watering, count+1.
						SCUserDetailsManager.Instance.UseGoodies(price);

						SCEventManager.Instance.SendVirtualItemPurchaseEvent("Watering", SCEventNames.VIRTUAL_CURRENCY_GOODIES, price,1);
						SCEventManager.Instance.SendGoodieSinksByLevel(3, price);
						SCEventManager.Instance.SendTreeWitheringEvent(wateringCount+1,entity.GetEntityName());
			
						// UpdateScene must run before the count is raised, because it reads the
						// old count to decide which can to fill.
						UpdateScene();
						gameObject.SetWateringCount(wateringCount + 1);
					
						CPoint point = gameObject.GetTilePosition();
						
						SCTiledGameEntity entity2 = (SCTiledGameEntity)gameObject.GetGameEntityRef();
						if (entity2.GetEntitySubType() == (uint)SCGameEntitySubTypes.eSCGameEntityFlippableObstacle)
						{
							#region Flip machine adjustment
							if (gameObject.GetIsObjectFlipped()) 
							{
								point.x += entity2.GetDimension().height / 2;
								point.y -= (float)System.Math.Floor((double)(entity2.GetDimension().width / 4));
							}
							else
							{
								point.x -= (float)System.Math.Floor((double)(entity2.GetDimension().width / 2));
								point.y -= entity2.GetDimension().height;
							}
							#endregion
						}
						else
						{
							point.y -= entity2.GetDimension().height;
						}

						Dictionary<string, object> inDict = new Dictionary<string, object>();
						inDict.Add("TileToMove", point);

						SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
						int gardenerArea = tileMapScene.GetGardenerIndexForTilePosition(point);

						SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageGardenerWaterTheCrop, 
						                    						   gameObject.GetObjectID(),
						                                               SCGardenerManager.Instance.GetFreeGardner(gardenerArea),
						                                               0,
						                                               inDict,
						                                               false);
						
						gameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStatSelectedForWatering);
						// Runs at once. On the fourth watering it finishes the crop and removes
						// this panel, so nothing after this point may rely on the panel.
						CheckIfWateringCompleted();
					}
				}
				else
				{
					SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					// The price goes to the dialog as a uint, with AddWater as the callback, so a
					// retry recalculates the price and checks the balance again.
					userInterface.ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyGoodies, (uint)price, new CSelectorWithParam(AddWater), null);
				}
			}
		}
		
		//To do help request
		public void DoHelpRequest(bool isDeactive = false)
		{
			SCHelpRequest helpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor(mObjectId, 0, 0);
			CRenderElement addHelpRequest = renderElement.ChildWithTag(9495);
			if(addHelpRequest != null)
			{
				CRect iconFrame = addHelpRequest.GetFrame();
				
				bool isHelpRequested = (helpRequest != null) && (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateRequested);
				bool isHelpShared = (helpRequest != null) && (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateShared);
				bool isHelpServed = (helpRequest != null) && (helpRequest.mRequestState == SCHelpRequestState.eSCHelpRequestStateServed);
	
				// A floating label two icons wide and 30 high is placed just below the help icon,
				// horizontally centred on it.
				CTextImageElement textMessage = new GameObject().AddComponent<CTextImageElement>();
				textMessage.renderElement.SetFrame(CGeometry.CRectMake(iconFrame.origin.x - iconFrame.size.width/2, iconFrame.origin.y + iconFrame.size.height, iconFrame.size.width*2, 30.0f),false);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textMessage, "request_help_sent");
				
				CRenderElement iconFB = addHelpRequest.ChildWithTag(9507);
				
				CControlElement helpButtonFB = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10521, true);
				helpButtonFB.SetIsActive(false);
				
				// The move target lifts the label to 0.3 icon heights above the icon's top, over 2
				// seconds with a sine-out ease.
				CPoint newPoint = CGeometry.CPointMake(iconFrame.origin.x-iconFrame.size.width/2, iconFrame.origin.y-iconFrame.size.height*0.3f);
				CMoveAnimation moveAnim = new CMoveAnimation();
				moveAnim.Init(2.0f, newPoint);
				CEaseBase ease = new CEaseSineOut();	
				moveAnim.SetEase(ease);
				moveAnim.SetHandlerTarget(this);
				
				bool addAnimation = false;
				
				// The inactive-button path shows a waiting message when a request exists, or a
				// limit-reached message otherwise. The label fades over 2 seconds and is removed
				// after 2 seconds.
				if(isDeactive)
				{
					if(helpRequest != null)
					{
						textMessage.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_WAITING"));
					}
					else
					{
						textMessage.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_EXCEDED"));
					}

					renderElement.AddChild(textMessage.renderElement);
					CFadeAnimation fadeAnim = new CFadeAnimation().Init(2.0f, 0.01f);
					textMessage.renderElement.AddAnimation(fadeAnim);
					textMessage.renderElement.PerformSelectorAfterDelay(textMessage.renderElement.RemoveFromParent, 2.0f);
				}
				else if(helpRequest == null || 
					    (helpRequest != null && !isHelpRequested && !isHelpShared && !isHelpServed) )
				{
					// A new request is recorded only when none exists, or when its state is none
					// of requested, shared or served. It is stored as a requested watering request
					// with count 1.
					SCHelpRequestManager.Instance.DoHelpRequestFor(mObjectId, 
					     										   0, 
					     										   SCHelpRequestState.eSCHelpRequestStateRequested, 
					     										   1,
					     										   SCHelpRequestType.eSCHelpRequestTypeWatering,
																   0,
																   0);
					
					textMessage.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_SENT"));
					moveAnim.SetAnimationDidEndSelector(HelpRequestSent);
					addAnimation = true;
					
					iconFB.SetIsVisible(true);
				}
				else if(helpRequest != null && isHelpRequested && !isHelpShared && !isHelpServed)
				{
					// A request that is requested but not yet shared starts a feed share. No label
					// is shown on this path.
					ShareHelpRequest();
				}
				
				// Only the new-request path attaches the label and its move animation. The move's
				// end selector, HelpRequestSent, fades the label out and updates the panel.
				if(addAnimation)
				{
					renderElement.AddChild(textMessage.renderElement);
					textMessage.renderElement.AddAnimation(moveAnim);
				}
				// Release runs on every path, whether or not the label was added as a child.
				textMessage.renderElement.Release();
			}
		}
		
		//To share help request
		public void ShareHelpRequest()
		{
			// Builds the feed post from localized strings and the configured share link.
			// ShareUsingFeedDialog reports back to ShareHelpRequestComplete or
			// ShareHelpRequestFailed.
			string name = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_WTR_FB_SHARE_HDR");
			string caption = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_WTR_FB_SHARE_CAPT");
			string message = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_WTR_FB_SHARE_DESC");
			string imageUrl = "http://images.example/sc/share/level_up_icon.png";
			
			Dictionary<string, object> userData = new Dictionary<string, object>();
			userData.Add(CFacebookHandler.kFBShareLink, SCGameVariablesConfigManager.Instance().GetFBShareLink());
			userData.Add(CFacebookHandler.kFBShareName, name);
			userData.Add(CFacebookHandler.kFBShareCaption, caption);
			userData.Add(CFacebookHandler.kFBShareDescription, message);
			userData.Add(CFacebookHandler.kFBShareImageURL, imageUrl);
			
			CFacebookHandler.SharedManager().ShareUsingFeedDialog(userData, 
			                                                 this, 
			                                                 new CSelectorWithParam(ShareHelpRequestComplete), 
			                                                 new CSelectorWithParam(ShareHelpRequestFailed));
		}
		
		/// <summary>
		/// On success the request is stored as shared, a floating "shared" label is shown, the
		/// Facebook button is disabled and a share event is sent. PostShareAchievements runs even
		/// when the help panel is missing.
		/// </summary>
		public void ShareHelpRequestComplete(object inObject)
		{
			CRenderElement addHelpRequest = renderElement.ChildWithTag(9495);
			if(addHelpRequest != null)
			{
				CRect iconFrame = addHelpRequest.GetFrame();
				
				CTextImageElement textMessage = new GameObject().AddComponent<CTextImageElement>();
				textMessage.renderElement.SetFrame(CGeometry.CRectMake(iconFrame.origin.x - iconFrame.size.width/2, iconFrame.origin.y + iconFrame.size.height, iconFrame.size.width*2, 30.0f),false);
				SCTextConfigManager.Instance().ApplyConfigToTextElement(textMessage, "request_help_sent");
				CPoint newPoint = CGeometry.CPointMake(iconFrame.origin.x-iconFrame.size.width/2, iconFrame.origin.y-iconFrame.size.height*0.3f);
				CMoveAnimation moveAnim = new CMoveAnimation();
				moveAnim.Init(2.0f, newPoint);
				CEaseBase ease = new CEaseSineOut();	
				moveAnim.SetEase(ease);
				moveAnim.SetHandlerTarget(this);
				renderElement.AddChild(textMessage.renderElement);
				textMessage.renderElement.AddAnimation(moveAnim);

				SCHelpRequestManager.Instance.DoHelpRequestFor(mObjectId, 
				      										   0, 
				      										   SCHelpRequestState.eSCHelpRequestStateShared, 
				      										   1,
				      										   SCHelpRequestType.eSCHelpRequestTypeWatering,
															   0,
															   0);
				
				textMessage.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_REQ_SHARED"));
				moveAnim.SetAnimationDidEndSelector(HelpRequestShared);
				textMessage.renderElement.Release();
				
				CControlElement helpButtonFB = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10521, true);
				helpButtonFB.SetIsActive(false);
				
				SCEventManager.Instance.SendFacebookOpenGraphShareEvent(3);
			}
			SCFacebookHandler.Instance.PostShareAchievements();
		}
		
		/// <summary>
		/// On failure the Facebook button is enabled again so the share can be retried. The error
		/// code from the callback object goes into the failure event.
		/// </summary>
		public void ShareHelpRequestFailed(object inObject)
		{
			CRenderElement addHelpRequest = renderElement.ChildWithTag(9495);
			if(addHelpRequest != null)
			{
				CControlElement helpButtonFB = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10521, true);
				helpButtonFB.SetIsActive(true);
			}

			SCEventManager.Instance.SendFacebookOpenGraphShareFAILEvent(3, SCFacebookHandler.Instance.GetErrorCode(inObject));
		}
		
		/// <summary>
		/// The animation's receiver is the floating label. It fades for 0.9 seconds and is removed
		/// after 1 second, then the panel is updated for the new requested state.
		/// </summary>
		public void HelpRequestSent(object inAnimation)
		{
			CAnimation animation = (CAnimation)inAnimation;
			object animationReceiver = animation.GetAnimationReceiver();
			CRenderElement re = (CRenderElement)animationReceiver;
			if(re != null)
			{	
				CFadeAnimation fadeOut = new CFadeAnimation().Init(0.9f, 0.01f);
				re.AddAnimation(fadeOut);
				
				re.PerformSelectorAfterDelay(re.RemoveFromParent, 1.0f);
				
				CRenderElement addHelpRequest = renderElement.ChildWithTag(9495);
				if(addHelpRequest != null)
				{
					bool isFacebookConnected = SCGameStateManager.Instance.IsFacebookEnabled();
					
					CRenderElement iconBase = addHelpRequest.ChildWithTag(9493);
					CRenderElement iconFB = addHelpRequest.ChildWithTag(9502);

					// When Facebook is connected, icon 9502 and button 10521 are on and the base,
					// share icon and 10492 are off. When it is not connected, the reverse holds,
					// and further taps show the waiting message.
					iconBase.SetIsVisible(!isFacebookConnected);
					iconFB.SetIsVisible(isFacebookConnected);

					int helpCount = 0;
					helpCount = SCHelpRequestManager.Instance.GetTotalReqSent();
					
					int maxHelpCount = 0;
					maxHelpCount = SCHelpRequestManager.Instance.GetMaxHelpRequestPerDay();
					
					CTextImageElement textImageElement = CRenderElement_Ext.ChildWithTag<CTextImageElement>(addHelpRequest, 11491, true);
					textImageElement.SetText(CUtilities.CStringWithFormat("(%d/%d)", new object[]{helpCount, maxHelpCount}));
					
					CControlElement helpButtonFB = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10521, true);
					helpButtonFB.SetIsActive(isFacebookConnected);
					
					CRenderElement iconFBShare = addHelpRequest.ChildWithTag(9507);
					iconFBShare.SetIsVisible(!isFacebookConnected);
					
					CControlElement helpButton = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10492, true);
					helpButton.SetIsActive(!isFacebookConnected);
				}
			}
		}
		
		/// <summary>
		/// After a share, only the glow button stays active, so further taps show the waiting
		/// message instead of sharing again.
		/// </summary>
		public void HelpRequestShared(object inAnimation)
		{
			CAnimation animation = (CAnimation)inAnimation;
			object animationReceiver = animation.GetAnimationReceiver();
			CRenderElement re = (CRenderElement)animationReceiver;
			if(re != null)
			{	
				CFadeAnimation fadeOut = new CFadeAnimation().Init(0.9f, 0.01f);
				re.AddAnimation(fadeOut);
				
				re.PerformSelectorAfterDelay(re.RemoveFromParent, 1.0f);
				
				CRenderElement addHelpRequest = renderElement.ChildWithTag(9495);
				if(addHelpRequest != null)
				{
					CRenderElement iconBase = addHelpRequest.ChildWithTag(9493);
					CRenderElement iconFB = addHelpRequest.ChildWithTag(9502);
					CRenderElement iconFBShare = addHelpRequest.ChildWithTag(9507);

					iconBase.SetIsVisible(true);
					iconFB.SetIsVisible(false);
					iconFBShare.SetIsVisible(true);

					CControlElement helpButtonFB = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10521, true);
					helpButtonFB.SetIsActive(false);
	
					CControlElement helpButton = CRenderElement_Ext.ChildWithTag<CControlElement>(addHelpRequest, 10492, true);
					helpButton.SetIsActive(true);
				}
			}
		}
		
		//To do with things when the add water message has finished display
		public void AlertTextFadeOutAnimDidEnd(object inObject)
		{
			// Hides the alert text once its fade-out ends, so it stays hidden until
			// SetupHelpRequest shows it again.
			if(inObject != null)
			{
				CAnimation anim = (CAnimation)inObject;
				CRenderElement re = anim.GetAnimationReceiver();
				if(re != null)
				{
					re.SetIsVisible(false);
				}
			}
		}
		
		//To update the scene
		public void UpdateScene()
		{
			// Expects to be called before the count is raised. Can index wateringCount is the one
			// being filled now.
			int wateringCount = 0;
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectId);
			if(gameObject != null)
			{
				wateringCount = gameObject.GetWateringCount();
			}
			
			for(int i=0; i<4; i++)
			{
				CRenderElement waterCanBg = renderElement.ChildWithTag(9331 + i);
				if(waterCanBg != null)
				{
					// Example: with an old count of 1, can index 1 (tag 9332) fills with a tick
					// and the button of can index 2 is enabled.
					if(wateringCount == i)
					{
						CProgressElement waterProgress = CRenderElement_Ext.ChildWithTag<CProgressElement>(waterCanBg, 9329, true);
						CRenderElement tickIcon = waterCanBg.ChildWithTag(4336);
						waterProgress.SetValue(100);
						tickIcon.SetIsVisible(true);
					}
					
					// When the old count is 3, index 4 is outside the loop, so no further button
					// is enabled.
					if((wateringCount + 1) == i)
					{
						CControlElement canWaterButton = CRenderElement_Ext.ChildWithTag<CControlElement>(waterCanBg, 10331, true);
						canWaterButton.SetIsActive(true);
					}
				}
			}
			
			CRenderElement addWaterButton = renderElement.ChildWithTag(10330);
			if(addWaterButton != null)
			{
				CRect waterCanFrame = CGeometry.CRectZero;
				// The supply button moves over the can after the one being filled. With an old
				// count of 3 it stays over the last can, 9334. The placement arithmetic matches
				// SetupAddSupply.
				if(wateringCount == 0)
				{
					waterCanFrame = renderElement.ChildWithTag(9332).GetFrame();
				}
				else if(wateringCount == 1)
				{
					waterCanFrame = renderElement.ChildWithTag(9333).GetFrame();
				}
				else if(wateringCount == 2)
				{
					waterCanFrame = renderElement.ChildWithTag(9334).GetFrame();
				}
				else if(wateringCount == 3)
				{
					waterCanFrame = renderElement.ChildWithTag(9334).GetFrame();
				}

				CRect supplyFrame = addWaterButton.GetFrame();
				waterCanFrame = CGeometry.CRectMake(waterCanFrame.origin.x + waterCanFrame.size.width/2 - 10, (waterCanFrame.origin.y - supplyFrame.size.height) + 7, supplyFrame.size.width, supplyFrame.size.height);
				addWaterButton.SetFrame(waterCanFrame, false);
				
				// The price uses the same booster reduction as AddWater. The text only turns red
				// when unaffordable and is never set back to another colour here.
				SCGameEntity gameEntity = gameObject.GetGameEntityRef();
				int price = gameEntity.GetPriceCash();
				int availableGoties = 0;
				availableGoties = SCUserDetailsManager.Instance.GetGoodiesCount();
				
				SCUserBoosterPackInfo userBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
				if(userBoosterPackInfo.IsOfType(1))
				{
					price = userBoosterPackInfo.GetReducedValue(price);
				}
				
				CTextImageElement addSupplyText = CRenderElement_Ext.ChildWithTag<CTextImageElement>(addWaterButton, 11325, true);
				if(price > availableGoties)
				{
					addSupplyText.SetFgColor(SCDefaults.SC_UI_RED_TEXT_FONT_COLOR);
				}
			}
		}

		//------------------------------------> Check If Watering is Completed
		//To check if watering is complete for the crop
		public void CheckIfWateringCompleted()
		{
			// Acts only at exactly 4 waterings. Then it resets the count to 0, sets the entity's
			// mature state with one product, restarts the object in the back yard and refreshes
			// its yield and visuals.
			int wateringCount = 0;
			SCGameObject gameObject = SCGameObjectManager.Instance.GetGameObjectFromId(mObjectId);			
			SCGameEntity entity = gameObject.GetGameEntityRef();
			
			if(gameObject != null)
			{
				wateringCount = gameObject.GetWateringCount();
				if(wateringCount == 4)
				{
					gameObject.SetWateringCount(0);
					gameObject.SetObjectState((SCGameObjectStates)entity.GetMatureState());
					gameObject.SetProductCount(1);
					SCBackYardManager.Instance.StartObject(gameObject);
					SCBackYardManager.Instance.UpdateYield(gameObject);
					gameObject.UpdateToCurrentState();
					SCGameObjectManager.Instance.RemoveWateringIcon(gameObject.GetObjectID());
					
					// Clears any help request for this object, so a later SetupScene starts with
					// no request.
					SCHelpRequestManager.Instance.ClearAnyHelpRequestFor(mObjectId, 0, 0);
					
					// The panel is taken off its parent once the crop has moved to its mature
					// state.
					renderElement.RemoveFromParent();
				}
			}
		}
		
		//Called on booster pack offer ends
		public void BoosterPackOfferDidEnd()
		{
			// Shows the price and booster icons again once the offer has ended.
			UpdateAddSupply();
		}
	}
}
