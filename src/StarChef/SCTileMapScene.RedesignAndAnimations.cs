/*
 * Handles the tile map scene's redesign actions and several map animations, mostly by forwarding
 * to shared singleton managers. Confirming a floor pattern either uses an item from stock or
 * charges coins, with a decorative discount applied first. If neither is possible, it opens an
 * out-of-currency dialog instead. The cancel and confirm paths read mSelectedGameEntity, so that
 * field must be set before they are called. The animations chain through end callbacks: the
 * soil-plot hand restarts itself while its tagged element is still attached, XP icons fade and
 * then detach, and each ribbon-burst element removes itself when its animation ends. Other methods
 * refresh order wheel papers, store banner text, chef store callouts and the star-up state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Neuron;
using StarChef;

namespace StarChef
{
	public partial class SCTileMapScene : MonoBehaviour 
	{
		/// <summary>
		/// Confirms the floor pattern being placed. The player pays either with one item from stock
		/// or with coins at the possibly discounted price. Stock takes priority: a stock item means
		/// no coins are spent, no purchase events are sent and no decor points are added. When
		/// neither coins nor stock cover the cost, nothing is placed and the out-of-currency dialog
		/// is shown.
		/// </summary>
		public void ConfirmFloorPlacement()
		{
			// The price and stock lookups use GetSelectedGameEntity(), while the branching below
			// reads the mSelectedGameEntity field directly.
			SCGameEntity gameEnitity = GetSelectedGameEntity();
			// The stock is looked up by entity ID. Any positive count lets the placement go ahead
			// even if the player has too few coins.
			int stockCount = SCGameStateManager.Instance.GetCountInStock((int)gameEnitity.GetEntityID());
			int currentCost = gameEnitity.GetPriceCoins();
			
			// A discount applies only to decorative entities that have a sales offer for their ID.
			if(gameEnitity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)gameEnitity.GetEntityID()))
			{
				int offer = SCSalesManager.Instance.GetOfferPercentForDecorativeWithId((int)gameEnitity.GetEntityID());
				// Applies the offer percentage with integer arithmetic, so the result rounds down.
				// For example, a 25 percent offer on 200 coins gives (75 * 200) / 100 = 150, and a
				// 33 percent offer on 10 coins gives 670 / 100 = 6.
				currentCost = ((100 - offer) * currentCost) / 100;
			}
			
			// Either condition is enough. With 0 coins and a stock count of 1, the placement still
			// goes through.
			if(SCUserDetailsManager.Instance.GetCoinsCount() >= currentCost || stockCount > 0) 
			{
				SCGameObject currentObject = SCGameObjectManager.Instance.GetCurrentSelectedGameObject();
				SCGameEntityTypes entityType = mSelectedGameEntity.GetEntityType();
				uint entityUID = mSelectedGameEntity.GetEntitySubType();

				// Only decorative floor subtypes are charged or counted here. Any other entity
				// type skips straight to hiding the controls and resetting the current object.
				if(entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
				{
					// The base floor pattern has three subtype variants, one for each library it
					// can come from, and all three are handled the same way.
					if((entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseFloorPattern) || 
					   (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseFloorPatternInTerrainLibrary)||
					   (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseFloorPatternInFloorLibrary))
					{
						// The cast yields null if the selected object is not a floor object, and
						// in that case no previous pattern is returned to stock.
						SCFloorObject floorObject = currentObject as SCFloorObject;
						if(floorObject != null)
						{
							// Returns the pattern being replaced to stock before the new one is
							// confirmed, so swapping floors does not lose the old item.
							SCGameStateManager.Instance.AddToStock(floorObject.GetPreviousBasePatternID(), 1);
						}
						
						SCFloorManager.Instance.ConfirmPlacementOfBasePattern();

						// Uses up one stock item instead of coins when stock is available.
						if(stockCount > 0)
						{
							SCGameStateManager.Instance.RestoreFromStock((int)gameEnitity.GetEntityID());
						}
						else
						{
							String itemName = currentObject.GetGameEntityRef().GetEntityName();
							// Reports a coin purchase of one item at the charged price, which is
							// the discounted price when an offer applied.
							SCEventManager.Instance.SendVirtualItemPurchaseEvent(itemName, SCEventNames.VIRTUAL_CURRENCY_COINS, currentCost, 1);							
							
							
							// Sends a purchase category only for the backyard and terrain library
							// variants. The floor library variant sends no simple purchase event.
							if(entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseFloorPattern)
								SCEventManager.Instance.SendSimplePurchaseEvent(CRMPurchaseType.BACKYARD_FLOOR, itemName);	
							else if(entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseFloorPatternInTerrainLibrary)
								SCEventManager.Instance.SendSimplePurchaseEvent(CRMPurchaseType.FLOOR_LIBRARY, itemName);	
							
							
							// Converts the object's touch rect into UI coordinates so the decor
							// points animation starts over the object on screen.
							CRect objectSizeRect = SCUserInterfaceManager.Instance().GetUIRect(currentObject.GetRenderElementRef().GetTouchRect());
							
							// Moves the origin to the rect's centre. For example, an origin of
							// (100, 50) with a size of (40, 20) becomes (120, 60).
							objectSizeRect.origin.x += objectSizeRect.size.width/2.0f;
							objectSizeRect.origin.y += objectSizeRect.size.height/2.0f;
							
							SCUserDetailsManager.Instance.AddToDecorPoints(gameEnitity.GetDecorPoint());
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDecorPointsCollectingAnimation(objectSizeRect.origin, gameEnitity.GetDecorPoint());
							// Coins are deducted only after decor points are awarded and the
							// animation is started, and only on this coin-paid path.
							SCUserDetailsManager.Instance.SpendCoins(currentCost);
						}
					}
					else if((entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPattern)  || 
					        (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPatternInTerrainLibrary) ||
					        (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPatternInFloorLibrary))
					{
						// For special patterns, placement is confirmed before the floor object's
						// state is checked. The state check decides whether a charge applies.
						SCFloorManager.Instance.ConfirmPlacementOfSpecialPattern();
						
						SCFloorObject floorObject = currentObject as SCFloorObject;
						// A charge applies only to a floor object whose pattern is not flagged as
						// modified in the new state. Otherwise the placement is confirmed with no
						// stock use and no coin cost.
						if(floorObject != null && floorObject.GetIsPatternModifiedInNewState() == false)
						{
							// Same payment order as the base pattern path: stock first, then coins
							// together with events and decor points.
							if(stockCount > 0)
							{
								SCGameStateManager.Instance.RestoreFromStock((int)gameEnitity.GetEntityID());
							}
							else
							{
								String itemName = currentObject.GetGameEntityRef().GetEntityName();
								SCEventManager.Instance.SendVirtualItemPurchaseEvent(itemName, SCEventNames.VIRTUAL_CURRENCY_COINS, currentCost, 1);							
								
								// As with base patterns, the floor library variant of a special
								// pattern sends no simple purchase event.
								if(entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPattern)
									SCEventManager.Instance.SendSimplePurchaseEvent(CRMPurchaseType.BACKYARD_FLOOR, itemName);	
								else if(entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPatternInTerrainLibrary)
									SCEventManager.Instance.SendSimplePurchaseEvent(CRMPurchaseType.FLOOR_LIBRARY, itemName);	
								
								
								CRect objectSizeRect = SCUserInterfaceManager.Instance().GetUIRect(currentObject.GetRenderElementRef().GetTouchRect());
								
								// Centres the origin on the object's touch rect in UI space, using
								// the same calculation as the base pattern path.
								objectSizeRect.origin.x += objectSizeRect.size.width/2.0f;
								objectSizeRect.origin.y += objectSizeRect.size.height/2.0f;
								
								SCUserDetailsManager.Instance.AddToDecorPoints(gameEnitity.GetDecorPoint());
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDecorPointsCollectingAnimation(objectSizeRect.origin, gameEnitity.GetDecorPoint());
								SCUserDetailsManager.Instance.SpendCoins(currentCost);
							}
						}
					}
				}
				
				// Runs for every successful confirmation, whatever the entity type, so the
				// placement UI is closed and the selection is cleared.
				SCUserInterfaceManager.Instance().HidePlacementControls();
				SCGameObjectManager.Instance.ResetCurrentObject();

				// mSelectedGameEntity is still read here after ResetCurrentObject, so this check
				// uses the entity selected before the reset.
				if(entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
				{
					if((entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPattern) || 
					        (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPatternInTerrainLibrary) ||
					        (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPatternInFloorLibrary))
					{
						// After a special pattern is placed, asks the UI manager to add a new
						// object with the same type and entity ID.
						SCUserInterfaceManager.Instance().AddNewGameObject(entityType, mSelectedGameEntity.GetEntityID(), false);
					}
				}
			}
			else
			{
				// Records the item name and the floor-purchase reason before the dialog opens, so
				// a later purchase flow can use them.
				SCEventManager.Instance.SetBypassGlobalVariables(gameEnitity.GetEntityName(),
				                                                 SCEventNames.BYPASS_ReasonForPurchase.ReasonBuyFloor);
				SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				
				// Passes the full (possibly discounted) coin cost to the dialog. Its buy button
				// calls BuyButtonTappedForConfirmingPlacement on the UI scene.
				userInterface.ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)currentCost, new CSelectorWithParam(userInterface.BuyButtonTappedForConfirmingPlacement), null);
			}
		}		
		/**Wall**/
		public void CancelWallPlacement()
		{
			// Cancels wall pattern placement by choosing the base or special cancel on the wall
			// manager from the selected entity's subtype. Both groups have three library variants.
			SCGameEntityTypes entityType = mSelectedGameEntity.GetEntityType();
			uint entityUID = mSelectedGameEntity.GetEntitySubType();

			if(entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
				if((entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseWallPattern) || 
				   (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseWallPatternInTerrainLibrary)||
				   (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseWallPatternInWallLibrary))
				{
					SCWallManager.Instance.CancelPlacementOfBasePattern();
				}
				else if((entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialWallPattern) ||
				        (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialWallPatternInTerrainLibrary) ||
				        (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialWallPatternInWallLibrary) )                             
				{
					SCWallManager.Instance.CancelPlacementOfSpecialPattern();
				}
			}
			
			// Clears the current object whatever the subtype, including non-decorative entities
			// that had nothing to cancel.
			SCGameObjectManager.Instance.ResetCurrentObject();
		}
		
		/// <summary>
		/// The floor counterpart of CancelWallPlacement. It chooses the base or special pattern
		/// cancel on the floor manager by subtype.
		/// </summary>
		public void CancelFloorPlacement()
		{
			SCGameEntityTypes entityType = mSelectedGameEntity.GetEntityType();
			uint entityUID = mSelectedGameEntity.GetEntitySubType();

			if(entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
				if((entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseFloorPattern) ||
				   (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseFloorPatternInTerrainLibrary)||
				   (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeBaseFloorPatternInFloorLibrary))
				{
					SCFloorManager.Instance.CancelPlacementOfBasePattern();
				}
				else if((entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPattern) ||
				        (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPatternInTerrainLibrary) ||
				        (entityUID == (uint)SCDecorativeSubTypes.eSCDecorativeSpecialPatternInFloorLibrary))
				{
					SCFloorManager.Instance.CancelPlacementOfSpecialPattern();
				}
			}
			
			// Always resets the current object, even when no subtype matched.
			SCGameObjectManager.Instance.ResetCurrentObject();
		}
		
		/// <summary>
		/// Places the special walls changed in rearrange mode by delegating to the wall manager.
		/// </summary>
		public void UpdateAllRearrangedWalls()
		{
			SCWallManager.Instance.RearrangeModePlaceSpecialWall();
		}
		
		/// <summary>
		/// Places the special floors changed in rearrange mode by delegating to the floor manager.
		/// </summary>
		public void UpdateAllRearrangedFloors()
		{
			SCFloorManager.Instance.RearrangeModePlaceSpecialFloor();
		}
		
		/// <summary>
		/// Cancels rearrange-mode changes to special walls.
		/// </summary>
		public void CancelWallRedesign()
		{
			SCWallManager.Instance.RearrangeModeCancelSpecialWall();
		}
		
		/// <summary>
		/// Cancels rearrange-mode changes to special floors.
		/// </summary>
		public void CancelFloorRearrangement()
		{
			SCFloorManager.Instance.RearrangeModeCancelSpecialFloor();
		}
		
		public void ConfirmSeedPlacement()
		{
			// Switches back to plain gameplay mode, with no add-new or rearrange sub-mode, before
			// telling the backyard manager that placement is done.
			ChangeTMMode(SCTileMapMode.eTMModeGamePlay, SCTMModeAddNewType.eTMAddNone, SCTMModeRearrangeType.eTMRearrangeNone);
			SCBackYardManager.Instance.DonePlacingObjects();
		}

		/// <summary>
		/// Shows one paper on each order wheel slot that has a pending order. For each wheel, only
		/// the first wheel object found is used. Slots are the child elements whose tags are listed
		/// under "order_places". The restaurant wheel is handled first, then the garden wheel, in
		/// the same way.
		/// </summary>
		public void UpdateOrderWheelOnTerrain()
		{
			List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance,
                                                                                                        (uint) SCApplianceSubTypes.eSCApplianceOrderWheel);
            SCGameObject gameObject = null;
            // If no order wheel object exists, gameObject stays null and this wheel is skipped.
            if (gameObjects.Count > 0)
            {
                gameObject = gameObjects[0];
            }

            if (gameObject != null)
            {
                // The pending order count decides how many slots show a paper.
                uint orderCount = (uint) SCOrderManager.Instance.GetPendingOrders(SCApplianceSubTypes.eSCApplianceOrderWheel).Count;
                SCUtilityItem utilityItem = (SCUtilityItem)gameObject.GetGameEntityRef();
                Dictionary<string, List<int>> outputItemList = utilityItem.GetOutputPlaces();
                
                foreach (KeyValuePair<string, List<int>> item in outputItemList)
                {
                    if (item.Key == "order_places")
                    {
                        List<int> itemLst = item.Value;
                        for (int j = 0; j < itemLst.Count; j++)
                        {
                            CRenderElement wheelElement = gameObject.GetRenderElementRef().ChildWithTag(itemLst[j]);
                            // Slots are filled in list order. For example, 2 pending orders and 4
                            // slot tags show slots 0 and 1 and hide slots 2 and 3.
                            if (j < orderCount)
                            {
                                wheelElement.SetIsVisible(true);
                                // Clears the existing graphics before setting new ones, so the
                                // ready and not-ready images do not stack.
                                wheelElement.ClearGraphics();
                                List<string> graphicsLst = new List<string>();
                                
                                // Order index j selects the _p image when that order is ready and
                                // the _n image otherwise.
                                if (SCOrderManager.Instance.IsOrderReady((uint) j, SCApplianceSubTypes.eSCApplianceOrderWheel))
                                {
                                    graphicsLst.Add("assets/images/appliances/order_wheel_paper_p.png");
                                }
                                else
                                {
                                    graphicsLst.Add("assets/images/appliances/order_wheel_paper_n.png");
                                }
                                
                                wheelElement.SetGraphics(graphicsLst);
                            }
                            else
                            {
                                wheelElement.SetIsVisible(false);
                            }
                        }
                    }
                }
            }
            
            //FOR GARDEN ORDER WHEEL
            gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance,
                                                                                                        (uint) SCApplianceSubTypes.eSCApplianceGardenOrderWheel);
            // Resets the reference so a restaurant wheel found above is not reused when no garden
            // wheel exists.
            gameObject = null;
            if (gameObjects.Count > 0)
            {
                gameObject = gameObjects[0];
            }
            
            if (gameObject != null)
            {
                // The garden wheel reads its own pending orders by its own subtype, separate from
                // the restaurant wheel's count.
                uint orderCount = (uint) SCOrderManager.Instance.GetPendingOrders(SCApplianceSubTypes.eSCApplianceGardenOrderWheel).Count;
                SCUtilityItem utilityItem = (SCUtilityItem)gameObject.GetGameEntityRef();
                Dictionary<string, List<int>> outputItemList = utilityItem.GetOutputPlaces();
                
                foreach (KeyValuePair<string, List<int>> item in outputItemList)
                {
                    if (item.Key == "order_places")
                    {
                        List<int> itemLst = item.Value;
                        for (int j = 0; j < itemLst.Count; j++)
                        {
                            CRenderElement wheelElement = gameObject.GetRenderElementRef().ChildWithTag(itemLst[j]);
                            if (j < orderCount)
                            {
                                wheelElement.SetIsVisible(true);
                                wheelElement.ClearGraphics();
                                List<string> graphicsLst = new List<string>();
                                
                                // Readiness is checked per index against the garden wheel's
                                // orders, not the restaurant wheel's.
                                if (SCOrderManager.Instance.IsOrderReady((uint) j, SCApplianceSubTypes.eSCApplianceGardenOrderWheel))
                                {
                                    graphicsLst.Add("assets/images/appliances/order_wheel_paper_p.png");
                                }
                                else
                                {
                                    graphicsLst.Add("assets/images/appliances/order_wheel_paper_n.png");
                                }
                                
                                wheelElement.SetGraphics(graphicsLst);
                            }
                            else
                            {
                                wheelElement.SetIsVisible(false);
                            }
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Refreshes the map after a star-up in a fixed order: plots for sale, the community truck
		/// plot, special objects, saving user state, then the chef design icon. After that, the new
		/// star rating is posted to the server.
		/// </summary>
		public void UpdateGameScreenForStarUp()
		{
			//Update empty plot state
			ShowTerrainForSale();
			// Runs after the plots for sale are shown, so the community truck plot is checked
			// against the refreshed plot state.
			CheckAndUnlockCommunityTruckPlot();
			
			//Update special restaurant objects
			SCGameObjectManager.Instance.CheckAndUnlockSpecialObjects();
			
			//Update special user state
			SCUserDetailsManager.Instance.SaveCurrentStateForStarUp();
			
			//Show user's chef design
			SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			// The saved star-up state is stored before the chef design icon is shown.
			userInterface.ShowChefDesigIconForStar();
			
			// The star rating is cast to int and sent as the only field, under the key "star".
			int value = (int)SCUserDetailsManager.Instance.GetStarRating();
			
			Dictionary<string, object> rootDict = new Dictionary<string, object>();
			rootDict.Add("star", value);
			// The null arguments pass no handlers or extra data with this request.
			SCNetworkInterface.Instance().PostRequest(rootDict, SC_MESSAGE_TYPE.SCM_SEND_STAR_UP, null, null, null, null, false);
		}

		/// <summary>
		/// Delegates removal of coloured floor tiles to the game object manager.
		/// </summary>
		public void RemoveAllColoredFloorTiles()
		{
			SCGameObjectManager.Instance.RemoveColoredFloor();
		}
		
		//Swipe animation for soil plot plot
		public void ShowSoilPlotSwipeAnimation()
		{
			// Both points start at zero and stay at zero if no red tractor object exists, so the
			// hand then moves from the origin to the origin.
			CPoint initialPoint = CGeometry.CPointZero;
			CPoint finalPoint = CGeometry.CPointZero;
			
			GetBackYardSwipePoint(ref initialPoint, ref finalPoint);

			// Tag 13110 identifies the hand element. The show, remove and end-callback methods all
			// look it up by this tag.
			CRenderElement animationElement = renderElement.ChildWithTag(13110);
			
			// The hand is created only on the first call. Later calls reuse the element, reset it
			// to the start point and clear its old animations.
			if(animationElement == null)
			{
				animationElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
				animationElement.SetTag(13110);
				// The hand is drawn at a fixed 132 by 84 size at the swipe start point.
				animationElement.SetFrame(CGeometry.CRectMake(initialPoint.x, initialPoint.y, 132.0f, 84.0f));
				
				const string imgPath = "assets/images/ui_graphics/tutorials/hand_icon.png";

				List<string> inGraphics = new List<string>();
				inGraphics.Add(imgPath);
				
				animationElement.SetIsVisible(true);
				animationElement.SetGraphics(inGraphics);

                animationElement.SortingLayer = "Objects";
                // The fixed Z order on the "Objects" sorting layer sets where the hand is drawn
                // relative to other objects on that layer.
                animationElement.SetZOrder(140.0f);
                renderElement.AddChild(animationElement, true);
                animationElement.Release();
			}
			else
			{
				animationElement.SetFrame(CGeometry.CRectMake(initialPoint.x, initialPoint.y, 132.0f, 84.0f));
				animationElement.SetIsVisible(true);
				// Removing old animations before adding a new move keeps a restarted swipe from
				// running alongside the previous one.
				animationElement.RemoveAllAnimations();
			}
			
			CMoveAnimation moveAnimation = new CMoveAnimation();
			// Moves the hand to the end point over 1 second. When the move ends,
			// ShowSoilPlotSwipeAnimationDidEnd restarts the swipe, so the hand loops.
			moveAnimation.Init(1.0f, finalPoint);
			
			moveAnimation.SetHandlerTarget(this);
			moveAnimation.SetAnimationDidEndSelector(ShowSoilPlotSwipeAnimationDidEnd);
			
			animationElement.AddAnimation(moveAnimation);
		}
		
		/// <summary>
		/// Stops the swipe loop. Once the tagged element is detached, the end callback no longer
		/// finds it and does not restart the animation.
		/// </summary>
		public void RemoveSoilPlotSwipeAnimation()
		{
			CRenderElement animationElement = renderElement.ChildWithTag(13110);
			
			if(animationElement != null)
			{
				animationElement.SetIsVisible(false);
				animationElement.RemoveAllAnimations();
				animationElement.RemoveFromParent();
			}
		}
		
		/// <summary>
		/// Restarts the swipe only while the tagged hand element is still attached. This is how
		/// RemoveSoilPlotSwipeAnimation ends the loop.
		/// </summary>
		public void ShowSoilPlotSwipeAnimationDidEnd(System.Object inElement)
		{
			CRenderElement animationElement = renderElement.ChildWithTag(13110);
			
			if(animationElement != null)
			{
				ShowSoilPlotSwipeAnimation();
			}
		}
		
		/// <summary>
		/// Sets the start point to the frame origin of the first red tractor object and the end
		/// point to that of the last one. With a single object, both points are the same. With
		/// none, both ref arguments are left unchanged.
		/// </summary>
		public void GetBackYardSwipePoint(ref CPoint outInitialPoint, ref CPoint outFinalPoint)
		{
			List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems,
			                                                                                            (uint)SCFarmItemSubTypes.eSCFarmItemsRedTractor);
			
			if(gameObjects.Count > 0)
			{
				CRenderElement firstSoilPlot =  gameObjects[0].GetRenderElementRef();
				CRect frame = firstSoilPlot.GetFrame();
				outInitialPoint = frame.origin;
				
				CRenderElement lastSoilPlot =  gameObjects[gameObjects.Count-1].GetRenderElementRef();
				CRect finalframe = lastSoilPlot.GetFrame();
				outFinalPoint = finalframe.origin;
			}
		}
		
		/// <summary>
		/// Shows or hides the chef store callout. In user scene 0 it depends on newly sold items.
		/// In any other scene it depends on whether any sale items exist.
		/// </summary>
		public void ChefStoreItemsUpdated(System.Object obj=null)
		{
			bool hasNewItem = false;

            if (SCUserSceneManager.Instance().GetCurrentUserScene() == 0)
            {
                hasNewItem = SCChefStoreManager.Instance.AnyNewSoldItems();
            }
            else
            {
                hasNewItem = SCChefStoreManager.Instance.AnySaleItems();
            }
			
			SCGameObjectManager.Instance.ShowChefStoreCallout(hasNewItem);
		}
		
		/// <summary>
		/// Refreshes language-dependent graphics on the map: the before-construction animation of
		/// subtype 8 terrain objects that are still in state zero, every store banner, and the
		/// star-up billboard.
		/// </summary>
		public void UpdateTerrainLanguage()
		{
			List<SCGameObject> gameObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, 8);
			
			int itemLen = gameObjs.Count;
			
			for(int i = 0 ; i < itemLen ; i++)
			{
				SCGameObject currentObject = gameObjs[i];
				
				if(currentObject.GetObjectState() == SCGameObjectStates.eSCGameObjectStateZero)
				{
					SCTerrainUnlockManager.Instance.ResetBeforeConstructionAnimation(currentObject);
				}
			}
			
			// Clears the list before the variable is reassigned to the store query result.
			gameObjs.Clear();
			gameObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityType(SCGameEntityTypes.eSCGameEntityTypeStore);
			itemLen = gameObjs.Count;
			
			for(int i = 0 ; i < itemLen ; i++)
			{
				SCGameObject currentObject = gameObjs[i];
				// Every store entity is passed in, and ReloadStoreBanners ignores any that are not
				// utility items.
				ReloadStoreBanners(currentObject.GetRenderElementRef(), currentObject.GetGameEntityRef());
			}
			
			gameObjs.Clear();
			
			//Star-Up Sign
			gameObjs = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityIDs.eStarUpBillboard);
			// Only the first star-up billboard object is refreshed.
			if(gameObjs.Count > 0)
			{
				SCGameObject starUpObject = gameObjs[0];
				SCGameObjectManager.Instance.UpdateElementDetailsForEntity(starUpObject.GetRenderElementRef(), starUpObject.GetGameEntityRef());
			}
		}
		
		//Terrain object animation
#region STORE ANIMATION
		public void ReloadStoreBanners(CRenderElement inElement, SCGameEntity inEntity)
		{
			// Resets and restyles each banner text child whose tag is listed under "store_text".
			// Each store subtype gets its own text config, a skew guide animation, and a font
			// reduction applied on iPad only. Returns without doing anything if the element is
			// null or the entity is not a utility item.
			SCUtilityItem storeBanner = inEntity as SCUtilityItem;
			
			if(inElement != null && storeBanner != null)
			{
				Dictionary<string, List<int>> outputItemList = storeBanner.GetOutputPlaces();
				
				foreach (KeyValuePair<string, List<int>> item in outputItemList)
				{
					if (item.Key == "store_text")
					{
						List<int> itemLst = item.Value;
						for (int j = 0; j < itemLst.Count; j++)
						{
							CRenderElement currentElement = inElement.ChildWithTag(itemLst[j]);
							if(currentElement != null)
							{
								// Resets rotation before the skew animation is loaded, so earlier
								// angles do not add up across reloads.
								currentElement.SetRotationAngle(0.0f);
								
								// Default font reduction on iPad. It applies to subtypes not
								// matched below, which also get no text config or skew animation.
								uint sizeDiff = 10;
								
								// textElement can be null if the child has no text component. The
								// font changes below check for this.
								CTextImageElement textElement = currentElement.gameObject.GetComponent<CTextImageElement>();
								
								if(storeBanner.GetEntitySubType() == (uint)SCTerrainSubTypes.eSCTerrainSubTypeChefstore)
								{
									SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "chef_store_hdr");
									SCSchemaManager.Instance.LoadGuideAnimationForElement(currentElement, "guide/skewed_text");
									
									sizeDiff = 13;
								}
								else if(storeBanner.GetEntitySubType() == (uint)SCTerrainSubTypes.eSCTerrainSubTypeDairy)
								{
									SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "dairy_store_hdr");
									SCSchemaManager.Instance.LoadGuideAnimationForElement(currentElement, "guide/skewed_text");
								
									sizeDiff = 12;    
								}
								else if(storeBanner.GetEntitySubType() == (uint)SCTerrainSubTypes.eSCTerrainSubTypeButchers)
								{
									SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "meat_store_hdr");
									SCSchemaManager.Instance.LoadGuideAnimationForElement(currentElement, "guide/skewed_text");
									
									sizeDiff = 22;
									// Only the butcher banner is also reduced on non-iPad devices,
									// by 6. For example, a 40-point font becomes 34 on a phone and
									// 40 - 22 = 18 on an iPad.
									if(!SCUtilities.IsDeviceIPad() && textElement != null)
									{
										textElement.SetFontWithSize(textElement.GetFontName(), textElement.GetFontSize() - 6, true);
									}
								}
								else if(storeBanner.GetEntitySubType() == (uint)SCTerrainSubTypes.eSCTerrainSubTypeSupermarket)
								{
									SCTextConfigManager.Instance().ApplyConfigToTextElement(textElement, "super_market_hdr");
									// The supermarket banner is the only one that uses the flipped
									// skew animation.
									SCSchemaManager.Instance.LoadGuideAnimationForElement(currentElement, "guide/skewed_text_flip");
									
									sizeDiff = 12;
								}
								
								// Applies the subtype's reduction once, after the config has set
								// the base font size. For example, the chef store on iPad goes
								// from 40 to 27.
								if(SCUtilities.IsDeviceIPad() && textElement != null)
								{
									textElement.SetFontWithSize(textElement.GetFontName(), textElement.GetFontSize() - sizeDiff, true);
								}
							}
						}
					}
				}
			}
		}
#endregion
		
		//XP fall from the gameobject
		public void ShowXPFallAnimationFrom(uint inObjectId, int inXPVal, int inCount)
		{
			// Drops inCount XP icons from the object and bounces each one onto a random spot along
			// its lower edge. The last icon carries a "+inXPVal" label and a display background.
			// Nothing happens if the object ID is not found or inCount is 0 or less.
			SCGameObject currentObject = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectId);
			
			if(currentObject != null)
			{
				CRenderElement currentElement = currentObject.GetRenderElementRef();
				CRect currentFrame = currentElement.GetFrame();
				// Every icon starts from an 82 by 82 frame whose origin is at the horizontal
				// centre of the object's top edge.
				CRect finalObjectFrame = CGeometry.CRectMake(currentFrame.origin.x + currentFrame.size.width/2.0f, currentFrame.origin.y, 82, 82);
				
				List<string> inGraphics = new List<string>();
				inGraphics.Add("assets/images/ui_graphics/gameplay_scene/xp_icon.png");
				
				for(int j = 0 ; j < inCount ; j++)
				{
					CRenderElement fallObject = SCUnityAnimationController.Instance().GetClonedRenderElement();
					fallObject.SetGraphics(inGraphics);
					fallObject.SetFrame(finalObjectFrame, false);
					
					// Only the last icon becomes the labelled display. Its frame is also raised by
					// its own height of 82, and it is scaled to 0.85.
					if(j == inCount-1)
					{
						CTextImageElement textElm = new GameObject().AddComponent<CTextImageElement>();
						// The label is offset by about half its 84 by 78 size, centring it on the
						// icon.
						textElm.renderElement.SetFrame(CGeometry.CRectMake(-42, -39, 84, 78));
						
						SCTextConfigManager.Instance().ApplyConfigToTextElement(textElm, "xp_fall_count_txt");
						textElm.SetText(string.Format("+{0}", inXPVal));
						textElm.renderElement.SetIsVisible(true);
						
						fallObject.AddChild(textElm.renderElement, false);
						textElm.renderElement.Release();
						
						// This changes finalObjectFrame itself, so the later duration calculation
						// for this icon measures from the raised start point.
						finalObjectFrame.origin.y -= finalObjectFrame.size.height;
						fallObject.SetFrame(finalObjectFrame, false);
						
						List<string> bgGraphicObj = new List<string>();
						bgGraphicObj.Add("assets/images/ui_graphics/gameplay_scene/xp_points_display.png");
						fallObject.SetGraphics(bgGraphicObj);
						
						fallObject.SetScaleValue(CGeometry.CPointMake(0.85f, 0.85f));
					}
					
					// The random x offset lies in [0, width) and is truncated to a whole number.
					// The y offset is always the full object height.
					float randX = (int)(UnityEngine.Random.value*currentFrame.size.width);
					float randY = currentFrame.size.height;
					
					CPoint toPoint = CGeometry.CPointMake(currentFrame.origin.x + randX, currentFrame.origin.y + randY);
					// Duration equals distance divided by 200 pixels per second. For example, a
					// 300-pixel drop takes 1.5 seconds.
					float durValue = CGeometry.CDistanceBetweenPoints(toPoint, finalObjectFrame.origin)/200.0f; //Calculate the duration based on pixels covered per sec (here 200)
					float zx = currentElement.GetZorder();
					
					// Because randY is always the full height, for a positive height the choice
					// depends on randX: the left half places the icon 10 behind the object, the
					// right half 10 in front.
					if(randX < currentFrame.size.width*0.5f || randY < currentFrame.size.height*0.5f)
					{
						zx -= 10.0f;										
					}
					else
					{
						zx += 10.0f;
					}
					
					fallObject.SetZOrder(zx);
					CRenderElement parentElement = currentElement.GetParentElement();
					// Icons are added to the object's parent, not the object itself, so the Z
					// order above places them relative to the object.
					parentElement.AddChild(fallObject, false);
					
					CBezierCurveMoveAnimation moveAnimation = new CBezierCurveMoveAnimation();
					moveAnimation.Init(durValue, toPoint);
					
					CEaseBase easeLayer = new CEaseBounceOut();
					
					// The bounce-out ease makes the icon bounce as it lands on its target point.
					moveAnimation.SetEase(easeLayer);			
					
					moveAnimation.SetHandlerTarget(this);
					moveAnimation.SetAnimationDidEndSelector(XpFallAnimationDidComplete);
					fallObject.AddAnimation(moveAnimation);
					
					fallObject.Release();
				}
			}
		}
		
		/// <summary>
		/// When an icon lands, fades it to 0.01 opacity over 3 seconds, then removes it from its
		/// parent after 4 seconds, so the fade finishes before removal.
		/// </summary>
		public void XpFallAnimationDidComplete(System.Object inAnimation)
		{
			// Assumes the callback argument is the finished animation and its receiver is the
			// render element that was moved.
			CAnimation animation = (CAnimation)inAnimation;
			System.Object element = animation.GetAnimationReceiver();
			CRenderElement ele = (CRenderElement)element;
			
			if(ele != null)
			{
				CFadeAnimation fadeAnimation = new CFadeAnimation().Init(3.0f, 0.01f);
				ele.AddAnimation(fadeAnimation);
				
				ele.PerformSelectorAfterDelay(ele.RemoveFromParent, 4.0f);
			}
		}
		
		public void creditedAndroidGift()
		{
			// Only sets the flag that requests the tutorial. Nothing is shown directly here.
			mShowTutorial = true;
		}
		
		//Fortune Hut
		public void ShowFortuneHutFallAnimation()
		{
			// Only the first closed fortune hut object is animated. Nothing happens if none
			// exists.
			List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityIDs.eFortuneHutClosedID);
			
			if(gameObjects.Count > 0)
			{
				SCGameObject obj = gameObjects[0];

                CRenderElement gameObjectElement = obj.GetRenderElementRef();
				gameObjectElement.SetIsVisible(true);
				// Makes the hut visible and plays the fall animation. When the fall ends,
				// ShowFortuneHutUnlockAnimation runs.
				SCSchemaManager.Instance.LoadGuideAnimationForElement(gameObjectElement, "guide/fall_anim", false, ShowFortuneHutUnlockAnimation);
			}
		}
		
		/// <summary>
		/// Adds five ribbon-blast bursts as children of the closed fortune hut. They sit at the
		/// centre, bottom, top, left and right of the hut's local frame, and each one removes
		/// itself through FortuneHutBlastAnimDidEnd when it ends.
		/// </summary>
		public void ShowFortuneHutUnlockAnimation(System.Object inObject)
		{
			List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCGameEntityIDs.eFortuneHutClosedID);
			
			if(gameObjects.Count > 0)
			{
				SCGameObject obj = gameObjects[0];
				
				CRenderElement gameObjectElement = obj.GetRenderElementRef();
				
				if(gameObjectElement != null)
				{
					CRenderElement lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					
					CRect currentFrame = gameObjectElement.GetFrame();
					// Positions are in the hut's local space, using its width and height. The
					// centre burst sits at (width/2, height/2), and each burst has the hut's full
					// size.
					lockAnimation.SetFrame(CGeometry.CRectMake(currentFrame.size.width/2.0f, currentFrame.size.height/2.0f, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					gameObjectElement.AddChild(lockAnimation, false);
					SCTileMapScene tilemapScene = SCUserInterfaceManager.Instance().GetGameScene();
					
					CAnimatorHelper animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					// AlwaysPlay is set on every burst's animation helper.
					animationHelper.AlwaysPlay = true;
					
					// The local reference is released and cleared before the variable is reused
					// for the next burst.
					lockAnimation.Release();
					lockAnimation = null;
					
					//bottom
					lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// The bottom burst sits at (width/2, height).
					lockAnimation.SetFrame(CGeometry.CRectMake(currentFrame.size.width/2.0f, currentFrame.size.height, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					gameObjectElement.AddChild(lockAnimation, false);
					
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
					lockAnimation = null;
					
					//top
					lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// The top burst sits at (width/2, 0).
					lockAnimation.SetFrame(CGeometry.CRectMake(currentFrame.size.width/2.0f, 0.0f, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					gameObjectElement.AddChild(lockAnimation, false);
					
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
					lockAnimation = null;
					
					
					//left
					lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// The left burst sits at (0, height/2).
					lockAnimation.SetFrame(CGeometry.CRectMake(0.0f, currentFrame.size.height/2.0f, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					gameObjectElement.AddChild(lockAnimation, false);
					
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
					lockAnimation = null;
					
					//right
					lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// The right burst sits at (width, height/2).
					lockAnimation.SetFrame(CGeometry.CRectMake(currentFrame.size.width, currentFrame.size.height/2.0f, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					gameObjectElement.AddChild(lockAnimation, false);
					
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
					lockAnimation = null;				
				}
			}
		}
		
		/// <summary>
		/// End callback shared by every ribbon burst. It detaches the finished element from its
		/// parent. The argument is cast to a render element, so it must be the element the
		/// animation ran on.
		/// </summary>
		public void FortuneHutBlastAnimDidEnd(System.Object inObject)
		{
			CRenderElement currentElement = (CRenderElement)inObject;
			
			if(currentElement != null)
			{
				currentElement.RemoveFromParent();
			}
		}
		
		//Community Truck
		public void ShowObjectUnlockAnimation(int inObjectId)
		{
			// Plays the same five-burst ribbon animation as the fortune hut unlock, on the object
			// with the given ID. Nothing happens if the object or its render element is missing.
			SCGameObject communityTruckObj = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectId);
			
			if(communityTruckObj != null)
			{
				CRenderElement communityTruckElement = communityTruckObj.GetRenderElementRef();
				
				if(communityTruckElement != null)
				{
					CRenderElement lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					
					CRect currentFrame = communityTruckElement.GetFrame();
					// The centre burst, positioned in the object's local frame, with the object's
					// full size.
					lockAnimation.SetFrame(CGeometry.CRectMake(currentFrame.size.width/2.0f, currentFrame.size.height/2.0f, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					communityTruckElement.AddChild(lockAnimation, false);
					SCTileMapScene tilemapScene = SCUserInterfaceManager.Instance().GetGameScene();
					
					CAnimatorHelper animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					// Like the fortune hut bursts, each helper is set to always play.
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
					lockAnimation = null;
					
					//bottom
					lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// Bottom-edge burst.
					lockAnimation.SetFrame(CGeometry.CRectMake(currentFrame.size.width/2.0f, currentFrame.size.height, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					communityTruckElement.AddChild(lockAnimation, false);
					
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
					lockAnimation = null;
					
					//top
					lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// Top-edge burst.
					lockAnimation.SetFrame(CGeometry.CRectMake(currentFrame.size.width/2.0f, 0.0f, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					communityTruckElement.AddChild(lockAnimation, false);
					
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
                    lockAnimation = null;
					
					//left
					lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// Left-edge burst.
					lockAnimation.SetFrame(CGeometry.CRectMake(0.0f, currentFrame.size.height/2.0f, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					communityTruckElement.AddChild(lockAnimation, false);
					
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
					lockAnimation = null;
					
					//right
					lockAnimation = SCUnityAnimationController.Instance().GetClonedRenderElement();
					// Right-edge burst.
					lockAnimation.SetFrame(CGeometry.CRectMake(currentFrame.size.width, currentFrame.size.height/2.0f, currentFrame.size.width, currentFrame.size.height));
					lockAnimation.SetIsVisible(true);
					
					communityTruckElement.AddChild(lockAnimation, false);
					
					animationHelper = SCSchemaManager.Instance.LoadAnimationForElement(lockAnimation,
						tilemapScene.renderScene,
						"terrain/ribbon_blast_anim",
						string.Empty,
						string.Empty,
						false,
						0,
						FortuneHutBlastAnimDidEnd);
					
					animationHelper.AlwaysPlay = true;
					
					lockAnimation.Release();
					// The last burst's reference is cleared too. Each burst removes itself through
					// FortuneHutBlastAnimDidEnd.
					lockAnimation = null;				
				}
			}
		}
		
		
		//Zooming support
		public bool IsScreenZoomValueAtMax()
		{
			// Returns true once the zoom value has fallen to or below mMinZoomValue, and false
			// otherwise.
			bool isScreenAtMax = false;
			
			if(mScreenZoomVal <= mMinZoomValue)
			{
				isScreenAtMax = true;
			}
			
			return isScreenAtMax;
		}
	}
}
