/*
 * Places shop items on the tile map and confirms or cancels that placement. AddObjectToTileMap
 * switches the map into add-new mode, stores the pending entity type and id, and pans the camera
 * to a target chosen from the entity's type and subtype; wall and floor decoratives are instead
 * handed to the wall and floor managers. ConfirmPlaceObject then works on the game object
 * manager's currently selected object: it prices it, applies sale offers, checks stock and
 * balances, places it, charges currency, sends analytics and refreshes waiters, line cooks,
 * cleaners and saved state. CancelPlaceObject removes the selected object instead. The shared
 * mTMMode field decides whether confirming charges currency (add-new) or only repositions an
 * object (rearrange), and every MoveTo helper ends in MoveToPoint with SceneMoveDone as the
 * callback.
 */
using System;
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
	public partial class SCTileMapScene : MonoBehaviour
	{
		// executed from the User Interface Buttons when user wants to place an object
		public void AddObjectToTileMap(SCGameEntityTypes inGameEntityType, uint inEntityId, bool inShouldPanToArea)
		{
			// The mode change comes first; the type and id are then kept in fields of the scene so
			// they stay available after this call returns.
			ChangeTMModeForAddNew(inGameEntityType, inEntityId);

			mPlacableType = inGameEntityType;
			mPlacableTypeID = inEntityId;

			// Appliances always pan toward the kitchen, and the entity id is passed along so
			// MoveToKitchenArea can apply its per-id offset.
			if(inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance)
			{
				MoveToKitchenArea(inShouldPanToArea, (int) inEntityId);
				
				// Each branch that pans the camera also sets the redesign control to the same
				// fixed point with the Down orientation; the wall, floor and special-surface cases
				// below skip this call.
				SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);	
			}
				
			// This if/else-if chain is separate from the appliance check above, so an appliance
			// falls through both tests here and reaches the actor check at the end without a
			// match.
			if(inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
			{
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(inGameEntityType, inEntityId);
				// The subtype comes back as a uint, so it is cast to int before it is cast to the
				// farm item enum.
				SCFarmItemSubTypes farmItemType = (SCFarmItemSubTypes) (int) gameEntity.GetEntitySubType();

				// Soil, crop trees and big crops honor inShouldPanToArea; every other farm subtype
				// ignores the flag and pans to the position returned for a selected soil plot.
				if(farmItemType == SCFarmItemSubTypes.eSCFarmItemTypeSoil || 
					farmItemType == SCFarmItemSubTypes.eSCFarmItemTypeCropTree ||
					farmItemType == SCFarmItemSubTypes.eSCFarmItemTypeCropBig)
				{
					MoveToBackYardArea(inShouldPanToArea);					
				}
				else
				{
					// new line cooks and dish grinders
					// move to a selected soil plot if there's any
					CPoint selectedSoilPlotPos = SCBackYardManager.Instance.GetAnySelectedSoilPlotPosition();
					MoveToBackYardAreaAtPosition(selectedSoilPlotPos);
				}
				
				SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
			}
			else if(inGameEntityType==SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
				// The same entity is looked up twice, once into mSelectedGameEntity and once into
				// the local used for the subtype switch.
				mSelectedGameEntity = SCGameEntityManager.Instance.GetGameEntity(inGameEntityType, inEntityId);
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(inGameEntityType, inEntityId);

				SCDecorativeSubTypes subType = (SCDecorativeSubTypes) (int) gameEntity.GetEntitySubType();
				
				switch(subType)
				{
					// tables
					case SCDecorativeSubTypes.eSCDecorativeTypeTable:
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						MoveToRestaurentArea(inShouldPanToArea);
						break;
					
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenTable:
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						MoveToGardenArea(inShouldPanToArea);
						break;
					
					// manage wall replaces
					case SCDecorativeSubTypes.eSCDecorativeTypeWall:
						// Wall and floor subtypes do not pan the camera; when the manager's
						// replace call returns false, the UI scene is switched back to gameplay
						// mode.
						bool wallReplaces = SCWallManager.Instance.ReplaceWallObjectInTileMap(inGameEntityType, inEntityId);

						if(!wallReplaces)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGamePlayMode();
						}

						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall:
						bool kichenWallReplaces = SCWallManager.Instance.ReplaceKitchenWallObjectInTileMap(inGameEntityType, inEntityId);

						if(!kichenWallReplaces)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGamePlayMode();
						}

						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeGardenWall:
						bool gardenWallReplaces = SCWallManager.Instance.ReplaceGardenWallObjectInTileMap(inGameEntityType, inEntityId);

						if(!gardenWallReplaces)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGamePlayMode();
						}

						break;
					
					// manage floor replaces
					case SCDecorativeSubTypes.eSCDecorativeTypeFloor:
						bool floorReplaces = SCFloorManager.Instance.ReplaceFloorObjectInTileMap(inGameEntityType, inEntityId);
						if(!floorReplaces)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGamePlayMode();
						}

						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor:
						bool kitchenFloorReplaces = SCFloorManager.Instance.ReplaceKitchenFloorObjectInTileMap(inGameEntityType, inEntityId);

						if(!kitchenFloorReplaces)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGamePlayMode();
						}

						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor:
						bool gardenFloorReplaces = SCFloorManager.Instance.ReplaceGardenFloorObjectInTileMap(inGameEntityType, inEntityId);

						if(!gardenFloorReplaces)
						{
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowGamePlayMode();
						}

						break;

					// replace special wall and floor types too
					case SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall:
						// The special wall and floor replace calls return nothing that is checked
						// here, so the UI mode is left as it was.
						SCWallManager.Instance.ReplaceWithSpecialWallObjectInTileMap(inGameEntityType, inEntityId);
						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall:
						SCWallManager.Instance.ReplaceWithSpecialKitchenWallObjectInTileMap(inGameEntityType, inEntityId);
						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall:
						SCWallManager.Instance.ReplaceWithSpecialGardenWallObjectInTileMap(inGameEntityType, inEntityId);
						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor:
						SCFloorManager.Instance.ReplaceWithSpecialFloorObjectInTileMap(inGameEntityType, inEntityId);
						break;
					
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor:
						SCFloorManager.Instance.ReplaceWithSpecialKitchenFloorObjectInTileMap(inGameEntityType, inEntityId);
						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor:
						SCFloorManager.Instance.ReplaceWithSpecialGardenFloorObjectInTileMap(inGameEntityType, inEntityId);
						break;

					// wall overs
					case SCDecorativeSubTypes.eSCDecorativeTypeWallDecorTop:
					// Wall-over decor ignores inShouldPanToArea and moves to the placement
					// location from GetObjectPlacementLocation, with the device offset applied in
					// MoveToWallSideArea.
					case SCDecorativeSubTypes.eSCDecorativeTypePillar:
					case SCDecorativeSubTypes.eSCDecorativeTypeWallDecorMiddle:
					case SCDecorativeSubTypes.eSCDecorativeTypeWallDecorFull:
						MoveToWallSideArea();
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenWallDecorTop:
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenWallDecorMiddle:
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenPillar:
					case SCDecorativeSubTypes.eSCDecorativeTypeWallKitchenDecorFull:
						MoveToKitchenWallSideArea();
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorTop:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorMiddle:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenPillar:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorFull:
						MoveToGardenWallSideArea();
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;

					// Doors always go to one fixed tile position, whatever inShouldPanToArea says.
					case SCDecorativeSubTypes.eSCDecorativeTypeDoor:
						MoveToMainDoor();
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;
					
					// backyard farm items
					case SCDecorativeSubTypes.eSCDecorativeTypeFarm:
						MoveToBackYardArea(inShouldPanToArea);
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;
					
					case SCDecorativeSubTypes.eSCDecorativeTypeFarmFloor:
						MoveToBackYardArea(inShouldPanToArea);
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;
					
					// kitchen and garden decor maps to respective floor add area
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloorDecor:
						// No entity id is passed here, so the default of 0 keeps MoveToKitchenArea
						// from applying its per-id offset.
						MoveToKitchenArea(inShouldPanToArea);
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;

					case SCDecorativeSubTypes.eSCDecorativeTypeGardenFloorDecor:
						MoveToGardenArea(inShouldPanToArea);
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;

					// Any decorative subtype not listed above, such as a pond or bonsai, pans to
					// the restaurant area.
					default:
						MoveToRestaurentArea(inShouldPanToArea);
						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(4010, 768), SCRedesignControlPosition.eRedesignControlPositionDown);
						break;
				}
			}
			// handle Line Cook Type and Cleaners as kitchen items
			if(inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeActor)
			{
				// Actors pan to the kitchen without an entity id, so no offset is applied.
				MoveToKitchenArea(inShouldPanToArea);

				// if adding a new line cook, see if we have unassociated cooknig stations
				SCCharacterEntity entity = (SCCharacterEntity) SCGameEntityManager.Instance.GetGameEntity(inGameEntityType, inEntityId);

				// Only the first associated item is used; its mItemID is looked up as an appliance
				// entity id.
				if(entity.GetAssociatedItems().Count > 0)
				{
					int associationID = entity.GetAssociatedItems()[0].mItemID;
					
					SCGameEntity applianceEntity = SCGameEntityManager.Instance.GetGameEntity((uint) associationID);
					// This collects every object with the appliance's type and subtype, and the
					// loop casts each one to SCCookingStationObject, so a list holding any other
					// object class would throw an InvalidCastException.
					List<SCGameObject> cookingStationObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(applianceEntity.GetEntityType(), applianceEntity.GetEntitySubType(), false);
				
					SCGameObject freeObject = null;
					
					// The first station whose entity id matches the association and that has no
					// chef yet is taken; if none qualifies, no association is made.
					for(int i = 0; i < cookingStationObjectList.Count; i++)
					{
						SCCookingStationObject cookingStationObject = (SCCookingStationObject) cookingStationObjectList[i];
						
						if(cookingStationObject.GetGameEntityRef().GetEntityID() == (uint) associationID && 
							cookingStationObject.GetAssociatedChef() == null)
						{
							freeObject = cookingStationObjectList[i];
							break;
						}
					}
					
					// if we have a free one found, associated properly
					if(freeObject != null)
					{
						// The new actor's entity id is paired with the free station's object id.
						SCRestaurentManager.Instance.AssociateChefForAppliance(inEntityId, freeObject.GetObjectID(), true);
					}
				}
			}
		}

		// dublication logic begins --->
		
		public bool CanDuplicateAndAddObjectOfEntity(SCGameEntity inEntity)
		{
			// Returns true only for decoratives other than doors and kitchen floor decor that are
			// not special event items, and for line cook, dish washer and cleaner farm items while
			// their placed count is below the level's maximum. Null, other entity types and other
			// subtypes give false. For example, a maximum of 3 with 2 objects placed gives true,
			// while 3 placed gives false.
			bool canDuplicate = false;

			if(inEntity != null)
			{
				SCGameEntityTypes entityType = inEntity.GetEntityType();
				uint entitySubType = inEntity.GetEntitySubType();
				
				if(entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
				{
					if(entitySubType != (uint) SCDecorativeSubTypes.eSCDecorativeTypeDoor && 
						entitySubType != (uint) SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloorDecor)
					{
						// Every decorative entity is cast to SCUtilityItem here, so a decorative
						// of any other class would throw an InvalidCastException.
						SCUtilityItem utilityItem = (SCUtilityItem) inEntity;

						if(utilityItem.IsSpecialEventItem() == false)
						{
							canDuplicate = true;
						}
					}
				}
				// handle line cooks and dish grinders
				else if(entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
				{
					if(entitySubType == (uint) SCFarmItemSubTypes.eSCFarmItemTypeLineCook || 
						entitySubType == (uint) SCFarmItemSubTypes.eSCFarmItemTypeDishWasher ||
						entitySubType == (uint) SCFarmItemSubTypes.eSCFarmItemTypeCleaner)
					{
						uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						
						int maxQuantity = SCGameEntityManager.Instance.GetMaxQuantityOfEntityId((int) inEntity.GetEntityID(), (int) currentLevel);
						
						List<SCGameObject> gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(inEntity.GetEntityID());
						int objectsCount = gameObjectList.Count;
						
						if(maxQuantity > objectsCount)
						{
							canDuplicate = true;
						}
					}
				}
			}
			
			return canDuplicate;
		}
		
		// <--------- dublication logic ends

		// utility functions
		public CPoint GetScreenPoint(CPoint inPoint)
		{
			// Converts a point in map space to UI coordinates: the render element's frame origin
			// is scaled about the center of the panable view, the scaled input point is added, and
			// the sum is divided by the UI scene's scale.
			CRect frame = renderElement.GetFrame();
			CPoint scale = renderElement.GetScaleValue();
			
			CRect panalbleRect = GetPanableViewRect();
			
			CPoint newCenter = CGeometry.CPointMake(panalbleRect.size.width * 0.5f, panalbleRect.size.height * 0.5f);
			
			// With a panable width of 2000 the center x is 1000; a frame origin x of 0 at scale
			// 0.5 gives (0 - 1000) * 0.5 + 1000 = 500.
			CPoint currentScreenCenter = CGeometry.CPointMake((frame.origin.x - newCenter.x) * scale.x + newCenter.x,
				(frame.origin.y - newCenter.y) * scale.y + newCenter.y);
			
			CPoint finalPoint = CGeometry.CPointMake(0, 0);
			
			CPoint userInterfaceScale = SCUserInterfaceManager.Instance().GetUserInterfaceScene().GetFinalScaleValue();
			
			// Continuing the example, an input x of 200 adds 200 * 0.5 = 100 for 600, and a UI
			// scale of 2 gives a final x of 300.
			finalPoint.x = (currentScreenCenter.x + inPoint.x * scale.x) / userInterfaceScale.x;
			finalPoint.y = (currentScreenCenter.y + inPoint.y * scale.y) / userInterfaceScale.y;
			return finalPoint;
		}
		
		// Called when user taps on the redesign control to confirm the placement of the new item
		public bool ConfirmPlaceObject(out SCGameEntityTypes outGameEntityType, out uint outEntityId, out uint outObjectId)
		{
			// The out values stay None and 0 unless a new object is placed successfully in add-new
			// mode, so rearranged objects and failed placements report no entity. The return value
			// tells whether the object was placed.
			bool canBePlaced = false;
			
			// set this to unexisting entity
			outEntityId = 0;
			outGameEntityType = SCGameEntityTypes.eSCGameEntityTypeNone;
			
			// This requires a selected object; if GetCurrentSelectedGameObject returns null,
			// calling GetObjectID on it throws a NullReferenceException.
			SCGameObject placedGameObject = SCGameObjectManager.Instance.GetCurrentSelectedGameObject();
			outObjectId = placedGameObject.GetObjectID();
			
			// get the current gameEntity
			SCGameEntity gameEntity = placedGameObject.GetGameEntityRef();
			
			// if the farm item is goodie
			if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems &&
				(gameEntity.GetEntitySubType() == (uint) SCFarmItemSubTypes.eSCFarmItemTypeLineCook ||
					gameEntity.GetEntitySubType() == (uint) SCFarmItemSubTypes.eSCFarmItemTypeDishWasher))
			{
				// differentiate between place new (Coins/Cash & Chef Hats) & existing line cook
				if(mTMMode == SCTileMapMode.eTMModeAddNew)
				{
					// Line cooks and dish washers are paid for in goodies in add-new mode. A
					// goodies-type booster pack lowers the requirement through GetReducedValue.
					// Cleaners do not match this test and are priced in the general branch below.
					SCUserBoosterPackInfo boosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
					int goodiesReq = gameEntity.GetGoodiesRequired();
					
					if(boosterPackInfo.IsOfType((int) SCBoosterPackType.eSCBoosterPackTypeGoodies))
					{
						goodiesReq = boosterPackInfo.GetReducedValue(goodiesReq);
					}

					// Placement is attempted only with enough goodies; the mode returns to
					// gameplay, the out values are set and goodies are spent only after
					// PlaceGameObject succeeds.
					if(SCUserDetailsManager.Instance.GetGoodiesCount() >= goodiesReq)
					{
						canBePlaced = SCGameObjectManager.Instance.PlaceGameObject(placedGameObject, (mTMMode == SCTileMapMode.eTMModeAddNew));

						if(canBePlaced == true)
						{
							if(mTMMode == SCTileMapMode.eTMModeAddNew)
							{
								ChangeTMMode(SCTileMapMode.eTMModeGamePlay);
								
								outGameEntityType = gameEntity.GetEntityType();
								outEntityId = gameEntity.GetEntityID();

								SCUserDetailsManager.Instance.UseGoodies(goodiesReq);
								// goodies sink analytics
								SCEventManager.Instance.SendGoodieSinksByLevel(2, goodiesReq);
							}
							
							SCGameObjectManager.Instance.ResetCurrentObject();

							// check if its a star goal already met
							SCUserDetailsManager.Instance.UpdatedStarUpGoals();
						}
					}
					else
					{
						// bypass analytics to Deluxe Sim
						SCEventManager.Instance.SetBypassGlobalVariables(gameEntity.GetEntityName(), 5); // eSCBypassGoodies
						
						SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
						// With too few goodies the object is not placed, the method returns false,
						// and the dialog is given BuyButtonTappedForConfirmingPlacement as its
						// callback.
						userInterface.ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyGoodies, (uint) goodiesReq, new CSelectorWithParam(userInterface.BuyButtonTappedForConfirmingPlacement));
					}
				}
				// rearrangement mode
				else
				{
					// In rearrange mode the object is moved without any currency check, with false
					// passed as the add-new flag.
					canBePlaced = SCGameObjectManager.Instance.PlaceGameObject(placedGameObject, (mTMMode == SCTileMapMode.eTMModeAddNew));
				}
			}
			else
			{
				// The price is picked in order: coins if positive, otherwise cash, otherwise chef
				// hats, so at most one of the three flags is set. When all three prices are 0, no
				// flag is set and the price check below always passes.
				bool checkForCoins = false;
				bool checkForCash = false;
				bool checkForChefHat = false;
				
				int price = gameEntity.GetPriceCoins();

				if(price > 0) // price in Coins
				{
					checkForCoins = true;
					
					if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
					{
						// If offers are present for appliance then reduce the price by offer percent
						if(SCSalesManager.Instance.HasAnyOffersForApplianceWithId((int) gameEntity.GetEntityID()))
						{
							int offerInPercent = SCSalesManager.Instance.GetOfferPercentForApplianceWithId((int) gameEntity.GetEntityID());
							// Offers are whole percents applied with integer division, for example
							// a price of 250 with a 15 percent offer gives 85 * 250 / 100 = 212.
							price = ((100 - offerInPercent) * price) / 100;
						}
					}
					else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
					{
						SCUtilityItem utilityItem = (SCUtilityItem) gameEntity;

						if(utilityItem.IsSpecialEventItem())
						{
							// Special event decoratives become free but keep checkForCoins, so
							// they are checked and spent against a price of 0.
							price = 0;
						}
						else
						{
							if(SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int) gameEntity.GetEntityID()))
							{
								int offerInPercent = SCSalesManager.Instance.GetOfferPercentForDecorativeWithId((int) gameEntity.GetEntityID());
								price = ((100 - offerInPercent) * price) / 100;
							}
						}
					}
				}
				else
				{
					price = gameEntity.GetPriceCash();
					
					if(price > 0)
					{
						checkForCash = true;
					}
					else
					{
						price = gameEntity.GetChefHatsRequired();
						
						if(price > 0)
						{
							checkForChefHat = true;
						}
					}
					
					// Offers on cash-priced decoratives are applied the same way, but a chef hat
					// price is never discounted.
					if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
					{
						// If offers are present for decorative then reduce the price by offer percent
						if(SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int) gameEntity.GetEntityID()) && checkForChefHat == false)
						{
							int offerInPercent = SCSalesManager.Instance.GetOfferPercentForDecorativeWithId((int) gameEntity.GetEntityID());
							price = ((100 - offerInPercent) * price) / 100;
						}
					}
				}
				
				// Any stock above 0 makes every balance check below pass, and outside add-new mode
				// no check is made at all.
				int countInStock = SCGameStateManager.Instance.GetCountInStock((int) gameEntity.GetEntityID());
				bool priceValidated = true;
				
				if(mTMMode == SCTileMapMode.eTMModeAddNew)
				{
					if(checkForCoins && SCUserDetailsManager.Instance.GetCoinsCount() < price && countInStock == 0)
					{
						priceValidated = false;
					}
					else if(checkForCash && SCUserDetailsManager.Instance.GetCashCount() < price && countInStock == 0)
					{
						priceValidated = false;
					}
					else if(checkForChefHat && SCUserDetailsManager.Instance.GetChefHats(1) < price && countInStock == 0)
					{
						priceValidated = false;
					}
				}
				
				if(priceValidated)
				{
					// Placement happens only after validation, and the add-new flag is passed as
					// true only for new objects.
					canBePlaced = SCGameObjectManager.Instance.PlaceGameObject(placedGameObject, (mTMMode == SCTileMapMode.eTMModeAddNew));
					
					// only spend currency when placing a new object
					if(canBePlaced == true)
					{	
						// Everything from here to the table check runs only for new objects;
						// rearranged objects skip stock, currency, analytics and appliance
						// registration.
						if(mTMMode == SCTileMapMode.eTMModeAddNew)
						{
							ChangeTMMode(SCTileMapMode.eTMModeGamePlay);
							
							outGameEntityType = gameEntity.GetEntityType();
							outEntityId = gameEntity.GetEntityID();
							
							if(countInStock > 0)
							{
								// no currency needs to be spent, picked from stock
								
								SCGameStateManager.Instance.RestoreFromStock((int) gameEntity.GetEntityID());
								
								// this is for new doodad flow
								if(outGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									SCGameEntityManager.Instance.IsSpecialDecorativeEntity(outEntityId))
								{
									SCSpecialDecorativeObject decorativeObject = placedGameObject as SCSpecialDecorativeObject;

									if(decorativeObject != null)
									{
										decorativeObject.SetCurrencyStateToBuy();
									}
								}
							}
							else
							{
								string gameEntityName = gameEntity.GetEntityName();

								// coins is 0 when cash is used
								if(checkForCoins)
								{
									// Only coin and cash purchases send a virtual item purchase
									// event; chef hat purchases send their own sink event further
									// down.
									SCEventManager.Instance.SendVirtualItemPurchaseEvent(gameEntityName, SCEventNames.VIRTUAL_CURRENCY_COINS, price, 1);
								}
								else if(checkForCash)
								{
									SCEventManager.Instance.SendVirtualItemPurchaseEvent(gameEntityName, SCEventNames.VIRTUAL_CURRENCY_CASH, price, 1);
								}
								
								// purchase events
								// currency purchase events
								if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_Appliances, gameEntityName);
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
									(gameEntity.GetEntitySubType() == (int) SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall ||
										gameEntity.GetEntitySubType() == (int) SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall))
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsWall, gameEntityName, (int) gameEntity.GetEntityID());
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeZenTub)
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsZenTub, gameEntityName);
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeFarm)
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsFarmItem, gameEntityName, (int) gameEntity.GetEntityID());
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeDoor)
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsDoor, gameEntityName);
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeTable)
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsTable, gameEntityName);
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeSecureRoom)
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsSecureRoom, gameEntityName);
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									(gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloorDecor ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeWallKitchenDecorFull ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeKitchenWallDecorMiddle ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeKitchenWallDecorTop ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeKitchenPillar))
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsWallOver, gameEntityName);
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									(gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeBonsai ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypePond ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeTreeHouse ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeDecorativeAndFloorDecor))
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsGarden, gameEntityName, (int) gameEntity.GetEntityID());
								}
								else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
									(gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor ||
										gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeFarmFloor))
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int) SCEventPurchaseCategories.eSCPurchaseCategory_DoodadsFloor, gameEntityName);
								}
							
								// send sinks events
								if(checkForCoins)
								{
									// Coin sinks are split into appliances, farm and zen tubs, and
									// other decor; cash and chef hat prices send no coin sink.
									if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
									{
										SCEventManager.Instance.SendCoinSinksByLevelEvent(1, price); // APPLIANCES
									}
									else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
									{
										uint decorativeSubType = gameEntity.GetEntitySubType();

										if(decorativeSubType == (uint) SCDecorativeSubTypes.eSCDecorativeTypeFarm || 
											decorativeSubType == (uint) SCDecorativeSubTypes.eSCDecorativeTypeZenTub)
										{
											SCEventManager.Instance.SendCoinSinksByLevelEvent(3, price); // FARM AND ZEN TUBS
										}
										else
										{
											SCEventManager.Instance.SendCoinSinksByLevelEvent(2, price); // DECOR
										}
									}
								}

								// decor points collect animation
								CRect screenRect = SCUserInterfaceManager.Instance().GetUIRect(placedGameObject.GetRenderElementRef().GetTouchRect());

								screenRect.origin.x = screenRect.origin.x + screenRect.size.width / 2f;
								screenRect.origin.y = screenRect.origin.y + screenRect.size.height / 2f;

								// Decor points are added before the animation shows the same
								// amount.
								SCUserDetailsManager.Instance.AddToDecorPoints(gameEntity.GetDecorPoint());
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDecorPointsCollectingAnimation(screenRect.origin, gameEntity.GetDecorPoint());

								// Currency is charged last, after analytics, and at most one
								// currency is charged because only one flag can be set.
								if(checkForCoins)
								{
									SCUserDetailsManager.Instance.SpendCoins(price);
								}
								else if(checkForCash)
								{
									// push events
									SCUserDetailsManager.Instance.SpendCash(price, true);
								}
								else if(checkForChefHat)
								{
									SCUserDetailsManager.Instance.SpendChefHats(1, price);

									// send sink event
									// hardcode chef type to 1 for now
									SCEventManager.Instance.SendChefHatSinkEvent(2, price, 1, 0, gameEntity.GetEntityName());
								}
							}
						
							// if appliance
							if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
							{
								// exculde waiter from the list
								if(gameEntity.GetEntitySubType() != (int) SCApplianceSubTypes.eSCApplianceTypeWaiter && 
									gameEntity.GetEntitySubType() != (int) SCApplianceSubTypes.eSCApplianceTypeGrandWaiter)
								{
									SCRestaurentManager.Instance.RegisterAppliance(placedGameObject.GetObjectID());
									// Remove offers for the added appliance
									SCSalesManager.Instance.RemoveApplianceOfferWithId((int) gameEntity.GetEntityID());
								}
							}

							// if pond, store pond position
							if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
								gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypePond)
							{	
								// A pond's tile position is kept in mPlacablePrevTileCoord after
								// it is placed.
								mPlacablePrevTileCoord = placedGameObject.GetTilePosition();
							}
							
							// if table placement, check for new Unlocked gameEntities
							if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
								gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeTable)
							{
								// Placing a new table may unlock further entities through the game
								// state manager.
								SCGameStateManager.Instance.AddNewUnlockedEntityOnPlacingTable();
							}
						}
					
						// reset the object deselecting the current object
						// this will also update the shadows with the new state, etc.
						SCGameObjectManager.Instance.ResetCurrentObject();
						
						// In this branch, every successful placement, new or rearranged, runs
						// these refresh steps in order: reset the selection, spawn waiters, spawn
						// and then reposition line cooks, reposition cleaners, update star goals
						// and save the user state.
						SCGameObjectManager.Instance.CheckAndSpownWaiters();
						
						// prepare line cooks for the game
						SCGameObjectManager.Instance.CheckAndSpownLinecooks();
						SCLineCookManager.Instance.RePositionLineCooks();

						// cleaners and dish thrower appliance?					
						SCCleanerManager.Instance.RePositionCleaners();

						// check if its a star goal already met
						SCUserDetailsManager.Instance.UpdatedStarUpGoals();

						// save state because placed object on table was moved / removed
						SCUserStateManager.Instance.SaveUserStateForPlayer();
					}
				}
				else
				{
					// insufficient analytics to Deluxe
					if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeAppliance)
					{
						// When the player cannot pay, a bypass category is recorded by entity type
						// and subtype before the currency prompt is shown.
						SCEventManager.Instance.SetBypassGlobalVariables(gameEntity.GetEntityName(), 9); // eSCBypassAppliances
					}
					else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					{
						// crops or doodads
						if(gameEntity.GetEntitySubType() == (uint) SCFarmItemSubTypes.eSCFarmItemTypeLineCook)
						{
							SCEventManager.Instance.SetBypassGlobalVariables(gameEntity.GetEntityName(), 14); // eSCBypassLineCooks
						}
						else
						{
							SCEventManager.Instance.SetBypassGlobalVariables(gameEntity.GetEntityName(), 5); // eSCBypassGoodies
						}
					}
					else if(gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
					{
						if(gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeFarm ||
							gameEntity.GetEntitySubType() == (uint) SCDecorativeSubTypes.eSCDecorativeTypeZenTub)
						{
							SCEventManager.Instance.SetBypassGlobalVariables(gameEntity.GetEntityName(), 12); // eSCBypassFarmAndZenTub
						}
						else
						{
							SCEventManager.Instance.SetBypassGlobalVariables(gameEntity.GetEntityName(), 4); // eSCBypassDecor
						}
					}
					else
					{
						// chef hats?? should not happen
						SCEventManager.Instance.SetBypassGlobalVariables(gameEntity.GetEntityName(), 4); // eSCBypassDecor
					}
					
					// Coins open the out-of-currency dialog with the confirm callback, while cash
					// and chef hats open the in-app purchase scene.
					SCUserInterfaceScene userInterface = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
					if(checkForCoins)
					{
						userInterface.ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint) price, new CSelectorWithParam(userInterface.BuyButtonTappedForConfirmingPlacement));
					}
					else if(checkForCash)
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
					}
					else if(checkForChefHat)
					{
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyChefHats);
					}

					// The redesign control is shown again for the unplaced object so the player
					// can retry or cancel, and false is returned.
					SCGameObjectManager.Instance.ShowRedesignControlForObject(placedGameObject);
				}
			}
			
			return canBePlaced;
		}
		
		// Called when user taps on the redesign control to cancel the current item placement
		public void CancelPlaceObject()
		{
			// Whatever object is currently selected is removed and the selection cleared in any
			// mode, but only add-new mode is switched back to gameplay.
			SCGameObjectManager.Instance.RemoveGameObject(SCGameObjectManager.Instance.GetCurrentSelectedGameObject());
			SCGameObjectManager.Instance.ResetCurrentObject();
			
			if(mTMMode == SCTileMapMode.eTMModeAddNew)
			{
				ChangeTMMode(SCTileMapMode.eTMModeGamePlay);
			}
		}
		
		/// <summary>
		/// The tile map mode is switched before the object manager enters redesign mode, and
		/// FinishReordering switches back in the same order.
		/// </summary>
		public void StartReordering()
		{
			ChangeTMMode(SCTileMapMode.eTMModeRearrange);
			
			SCGameObjectManager.Instance.EnterRedesignMode();
		}

		public void FinishReordering()
		{
			ChangeTMMode(SCTileMapMode.eTMModeGamePlay);
			
			SCGameObjectManager.Instance.ExitRedesignMode();
		}
		
		public void CancelReordering()
		{
		}
		
		public void RemoveSelectedObject()
		{
		}

		// move to area commands
		public void MoveToKitchenArea(bool inShouldPanToKitchenArea, int inEntityId = 0)
		{
			// The target is either the kitchen center or the tile under the middle of the screen,
			// found by transforming the screen center through the render element and converting it
			// to a tile coordinate.
			CPoint pointToMove;

			if(inShouldPanToKitchenArea)
			{
				pointToMove = GetKitchenCenterPosition();
			}
			else
			{
				CSize screenSize = CGameManagerWrapper.GetScreenSize();
				CPoint touchPoint = renderElement.GetTransformedPoint(CGeometry.CPointMake(screenSize.width / 2f, screenSize.height / 2f), true);
				
				pointToMove = mTileMapInfo.TileCoordForPosition(touchPoint);
			}

			// Only entity id 1004 shifts the target, by 4 tiles in x and 2 in y, so (20, 30)
			// becomes (24, 32).
			if(inEntityId > 0 && inEntityId == 1004) // table only
			{
				pointToMove.x += 4;
				pointToMove.y += 2; 
			}	

			MoveToPoint(pointToMove, new CSelectorWithParam(SceneMoveDone));
		}
		
		public void MoveToGardenArea(bool inShouldPanToKitchenArea)
		{
			// Same pattern as MoveToKitchenArea, with the garden center in place of the kitchen
			// center and no per-id offset.
			CPoint pointToMove;
			
			if(inShouldPanToKitchenArea)
			{
				pointToMove = GetGardenCenterPosition();
			}
			else
			{
				CSize screenSize = CGameManagerWrapper.GetScreenSize();
				CPoint touchPoint = renderElement.GetTransformedPoint(CGeometry.CPointMake(screenSize.width / 2f, screenSize.height / 2f), true);
				
				pointToMove = mTileMapInfo.TileCoordForPosition(touchPoint);
			}

			MoveToPoint(pointToMove, new CSelectorWithParam(SceneMoveDone));
		}
		
		public void MoveToRestaurentArea(bool inShouldPanToRestaurantArea)
		{
			// At level 5 and below the camera always moves to the fixed tile (112, 147) and the
			// pan flag is ignored; from level 6 on the flag chooses between the restaurant center
			// and the tile under the screen center.
			if((int) SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() > 5)
			{
				CPoint pointToMove;
				
				if(inShouldPanToRestaurantArea)
				{
					pointToMove = GetRestaurantCenterPosition();
				}
				else
				{
					CSize screenSize = CGameManagerWrapper.GetScreenSize();
					CPoint touchPoint = renderElement.GetTransformedPoint(CGeometry.CPointMake(screenSize.width / 2f, screenSize.height / 2f), true);
					
					pointToMove = mTileMapInfo.TileCoordForPosition(touchPoint);
				}
				
				MoveToPoint(pointToMove, new CSelectorWithParam(SceneMoveDone));
			}
			else
			{
				MoveToPoint(CGeometry.CPointMake(112, 147), new CSelectorWithParam(SceneMoveDone));
			}
		}

		public void MoveToWallSideArea()
		{
			// On devices other than iPad the placement location is shifted back by 2 tiles on each
			// axis, for example (50, 60) becomes (48, 58).
			CPoint pointToMove = GetObjectPlacementLocation();

			if(SCUtilities.IsDeviceIPad() == false)
			{
				pointToMove.x = pointToMove.x - 2;
				pointToMove.y = pointToMove.y - 2;
			}

			MoveToPoint(pointToMove, new CSelectorWithParam(SceneMoveDone));
		}

		public void MoveToKitchenWallSideArea()
		{
			CPoint pointToMove = GetObjectPlacementLocation();
			
			if(SCUtilities.IsDeviceIPad() == false)
			{
				pointToMove.x = pointToMove.x - 2;
				pointToMove.y = pointToMove.y - 2;
			}
			
			MoveToPoint(pointToMove, new CSelectorWithParam(SceneMoveDone));
		}

		public void MoveToGardenWallSideArea()
		{
			// Garden wall-side targets use the placement location without the device offset.
			CPoint pointToMove = GetObjectPlacementLocation();
			
			MoveToPoint(pointToMove, new CSelectorWithParam(SceneMoveDone));
		}

		public void MoveToMainDoor()
		{
			// fixed position for the main door
			MoveToPoint(CGeometry.CPointMake(99, 136), new CSelectorWithParam(SceneMoveDone));
		}
	}
}
