/*
 * Keeps the tile-map scene's delivery character, call booth, catering trucks and boards, community
 * board and a reward box in step with user progress, and maps a picked entity type to a tile-map
 * add mode. Most methods read singleton managers (user details, tutorials, terrain unlocks,
 * config) and then either toggle render-element visibility for objects found by entity id or
 * dispatch messages. CheckAndCreateDeliveryGuy spawns the delivery character, then runs
 * UpdateDeliveryGuyState and UpdateCallBooth. UpdateDeliveryGuyState picks one of the Move
 * methods, each sending a target tile to the character's entity. CheckAndCreateCateringTruck
 * creates trucks before UpdateCateringWaitBoard reads their state.
 */
using UnityEngine;
using System.Collections.Generic;

#region Global defs
using Neuron;
#endregion

namespace StarChef
{
	/// <summary>
	/// 2D TileMap Scene class - placeholder for render elements, devices etc
	/// </summary>
	public partial class SCTileMapScene : MonoBehaviour
	{
		#region Implementation

		/// <summary>
		/// Shows exactly one of two child elements of the first object with entity id 10103, chosen
		/// by the mystery reward type. Tag 9522 is shown only when the type is None, and tag 11051
		/// only when it is not. Each child is handled only if it exists. If no such object exists,
		/// nothing changes.
		/// </summary>
		private void UpdateDailyLoginBox()
		{
			List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (10103u);
			if (gameObjects.Count > 0)
			{
				CRenderElement dailyLoginElement = gameObjects[0].GetRenderElementRef();
				if (dailyLoginElement != null)
				{
					CRenderElement mysteryCardElement = dailyLoginElement.ChildWithTag(9522);
					CRenderElement mysteryRewardElement = dailyLoginElement.ChildWithTag(11051);

					if (mysteryCardElement != null)
					{
						// Visibility is set first and then read back, so the animation state below
						// always follows the visibility just applied.
						mysteryCardElement.SetIsVisible(SCUserDetailsManager.Instance.GetMysteryRewardType() == (int)SCMysteryRewardType.eSCMysteryRewardTypeNone);
						if (mysteryCardElement.IsVisible() == true)
						{
							// Animations are resumed only while the element is visible and paused
							// while hidden, so a hidden card does not keep animating.
							mysteryCardElement.ResumeAnimations();
						}
						else
						{
							mysteryCardElement.PauseAnimations();
						}
					}
					if (mysteryRewardElement != null)
					{
						// This is the inverse of the card's condition. For example, with reward
						// type None the card shows and this element hides.
						mysteryRewardElement.SetIsVisible(!(SCUserDetailsManager.Instance.GetMysteryRewardType() == (int)SCMysteryRewardType.eSCMysteryRewardTypeNone));
						if (mysteryRewardElement.IsVisible() == true)
						{
							mysteryRewardElement.ResumeAnimations();
						}
						else
						{
							mysteryRewardElement.PauseAnimations();
						}
					}
				}
			}
		}
		/// <summary>
		/// Runs only in the user's own scene, at or above the order-now unlock level, and when not
		/// in local save. If tutorial step 141 is done, it just makes sure a delivery character
		/// exists. Otherwise it either skips the tutorial, resumes it, or retries itself later.
		/// </summary>
		private void CheckAndCreateDeliveryGuy()
		{
			if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				uint userLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				int orderNowUnlockLevel = SCGameVariablesConfigManager.Instance ().GetOrderNowUnlockLevel ();

				// userLevel is a uint and orderNowUnlockLevel is an int, so C# compares them after
				// widening both to long. A negative config value therefore passes this check for
				// every level.
				if (userLevel >= orderNowUnlockLevel && SCGameTimeManager.Instance ().IsInLocalSave () == false)
				{
					if (SCTutorialManager.Instance ().IsTutorialStepCompleted (141u)==false)
					{
						// A free service or an item already ordered means the player has
						// progressed past this flow, so steps 141 to 146 are recorded as completed
						// instead of being shown.
						if (SCUserDetailsManager.Instance.GetFreeServiceCount() > 0 || SCUserDetailsManager.Instance.GetOrderedItem() != (int)SCOrderNowItemIds.eOrderNowItemNone)
						{
							//Mark all the tutorials done
							for (int i=141;i<=146;i++)
							{
								SCTutorialManager.Instance().AddToCompletedTutorialsList ((uint)i);
							}

							// A result of 0 from GetDeliveryGuy is treated here as "no character
							// yet", so a repeat call never spawns a second one.
							if (SCDeliveryGuyManager.Instance.GetDeliveryGuy() == 0)
							{
								SCDeliveryGuyManager.Instance.SpawnNewDeliveryGuy ();
								// The state and booth updates run only after the spawn, so the
								// Move methods they trigger read the new character's entity id.
								UpdateDeliveryGuyState ();
								UpdateCallBooth ();
							}
						}

						//we are in the first level, continue the tutorial from the previous saved state
						else if (SCDialogManager.Instance.IsShowingOrQueuedAnyDialog()==false &&
							
							SCTutorialManager.Instance ().IsTutorialStepCompleted (135u)==true)
						{
							if (SCDeliveryGuyManager.Instance.GetDeliveryGuy() == 0)
							{
								SCDeliveryGuyManager.Instance.SpawnNewDeliveryGuy ();
								UpdateDeliveryGuyState ();
								UpdateCallBooth ();
							}
							
							// Step 141 is shown only once no dialog is showing or queued and step
							// 135 is complete. The character is spawned first, so the step has a
							// character to refer to.
							SCTutorialManager.Instance ().ShowTutorialStep (141u);
						}
						//Not ready to start the delivery guy entry yet, try again in few seconds
						else
						{
							// Reschedules this same method after 2 seconds. It keeps polling until
							// a dialog-free moment arrives with step 135 done, or until a service
							// or order appears.
							CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(CheckAndCreateDeliveryGuy),this,2.0f);
						}
					}
					else
					{
						if (SCDeliveryGuyManager.Instance.GetDeliveryGuy() == 0)
						{
							SCDeliveryGuyManager.Instance.SpawnNewDeliveryGuy ();
							UpdateDeliveryGuyState ();
							UpdateCallBooth ();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Terrain group 33 maps to truck terrain index 0, and group 34 maps to index 1. Each group
		/// is checked separately, so both, one or neither truck is created.
		/// </summary>
		public void CheckAndCreateCateringTruck()
		{
			if (SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked (33))
			{
				SCCateringOrderManager.Instance.CreateACateringOrderTruckInTerrain(0);
			}
			
			if (SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked (34))
			{
				SCCateringOrderManager.Instance.CreateACateringOrderTruckInTerrain(1);
			}

			// Called after the creation calls so the wait boards see any truck just created.
			UpdateCateringWaitBoard();
		}

		/// <summary>
		/// The first object with entity id 10108 is shown only when the user level reaches the
		/// catering unlock level. For example, with an unlock level of 12, level 11 hides it and
		/// level 12 shows it.
		/// </summary>
		private void CheckAndShowCateringBoard()
		{
			List<SCGameObject> gameObjects 	= SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10108u);
			if (gameObjects.Count > 0)
			{
				SCGameObject board = gameObjects[0];
				if (board != null)
				{
					int userLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

					int cateringAreaUnlockLevel = SCGameVariablesConfigManager.Instance().GetCateringAreaUnlockLevel();
					CRenderElement re = board.GetRenderElementRef();
					if(userLevel < cateringAreaUnlockLevel)
					{
						re.SetIsVisible(false);
					}
					else
					{
						re.SetIsVisible(true);
					}
				}
			}	
		}
		
		/// <summary>
		/// For every object with entity id 10116, derives its terrain group from its tile. The
		/// board is hidden while that group is locked. In group 33 it follows the first truck with
		/// entity id 10107, and in group 34 the first with entity id 10113. The board is hidden
		/// while the truck is parked or in state 1, and shown otherwise.
		/// </summary>
		public void UpdateCateringWaitBoard()
		{
			List<SCGameObject> gameObjects 	= SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10116u);
			if (gameObjects.Count > 0)
			{
				foreach (SCGameObject gameObject in gameObjects)
				{
					CPoint tileValue = gameObject.GetTilePosition();
					int terrainGroup = SCTerrainUnlockManager.Instance.GetTerrainGroupID(tileValue);
					bool isTerrainUnlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(terrainGroup);

					CRenderElement re = gameObject.GetRenderElementRef();
					List<SCGameObject> truckObjects = new List<SCGameObject>();
					if(isTerrainUnlocked == false)
					{
						re.SetIsVisible(false);
					}
					else
					{
						// For any other unlocked group, truckObjects stays empty, so that board's
						// visibility is left as it was.
						if(terrainGroup == 33)
						{
							truckObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10107u);
						}
						else if(terrainGroup == 34)
						{
							truckObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10113u);
						}

						if(truckObjects.Count>0)
						{
							SCVehicle truck = (SCVehicle)truckObjects[0];
							if (truck != null)
							{
								if(truck.IsParkOn() || truck.GetState() == 1)
								{
									re.SetIsVisible(false);
									// continue skips the SetIsVisible(true) below. This keeps the
									// board hidden while the truck occupies the spot.
									continue;
								}
							}
						
							re.SetIsVisible(true);
						}
					}

				}
			}	
		}

		/// <summary>
		/// Forwards directly to CreateCommunityTruckOrBoard.
		/// </summary>
		public void CheckToCreateCommunityTruck()
		{
			CreateCommunityTruckOrBoard();
		}

		/// <summary>
		/// For terrain group 35, the board and the truck are mutually exclusive. A participant gets
		/// the truck and a hidden board, and a non-participant gets the board. While the group is
		/// locked, the board is hidden and no truck is created.
		/// </summary>
		public void CreateCommunityTruckOrBoard()
		{
			if (SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked (35))
			{	
				if(SCCommunityEventManager.Instance().IsParticipatingInCommunityEvent())
				{
					SCCommunityEventManager.Instance().CreateACommunityTruckInTerrain();
					ShowCommunityBoard(false);
				}
				else 
				{
					ShowCommunityBoard(true);
				}
			}
			else
			{
				ShowCommunityBoard(false);
			}
		}

		/// <summary>
		/// Applies the same visibility to every object with entity id 10179. If there are none,
		/// this does nothing.
		/// </summary>
		public void ShowCommunityBoard(bool inState)
		{
			List<SCGameObject> gameObjects 	= SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10179u);
			if (gameObjects.Count > 0)
			{
				foreach (SCGameObject gameObject in gameObjects)
				{
					CRenderElement re = gameObject.GetRenderElementRef();

					re.SetIsVisible(inState);
				}
			}		
		}

		/// <summary>
		/// Acts on the order-now state read once at entry. The three checks all compare that
		/// captured value, so the SetOrderNowState(0) below does not alter which later branch runs
		/// in this call. Each branch also skips moving the character while it is riding.
		/// </summary>
		public void UpdateDeliveryGuyState ()
		{
			int orderNowState = SCUserDetailsManager.Instance.GetOrderNowState ();
			if (orderNowState == (int)SCOrderNowState.eOrderNowIdle || orderNowState == (int)SCOrderNowState.eOrderNowWaiting)
			{
				if(SCDeliveryGuyManager.Instance.IsRiding() == false)
				{
					//keep it automove after break
					SCUserDetailsManager.Instance.SetOrderNowState (0);
					MoveDeliveryGuyToBoothAfterBreak ();
				}
			}
			if (orderNowState == (int)SCOrderNowState.eItemOrdered)
			{
				int orderedItem = SCUserDetailsManager.Instance.GetOrderedItem ();

				// A config switch decides whether an ordered item is requested again by its id, or
				// whether the stored order info is dropped, the empty slots are filled, and the
				// character is sent to the booth.
				bool shouldFetchOrderedItemFromServer = SCGameVariablesConfigManager.Instance ().ShouldFetchOrderedItemFromServer ();

				if(shouldFetchOrderedItemFromServer == true)
				{
					SCOrderNowManager.Instance.OrderItemWithId (orderedItem);
				}
				else
				{
					SCOrderNowManager.Instance.RemoveOrderItemInfo ();
					SCOrderNowManager.Instance.FillEmptySlots();
					// This goes through the scene held by the user interface manager rather than
					// this instance, so it reaches whichever scene that manager currently returns.
					SCUserInterfaceManager.Instance ().GetGameScene().MoveDeliveryGuyToBoothForDelivery();
				}
			}
			if (orderNowState == (int)SCOrderNowState.eItemDelivered)
			{
				if(SCDeliveryGuyManager.Instance.IsRiding() == false)
				{
					// Delivered-state bookkeeping runs before the move to the booth, and both are
					// skipped while the character is riding.
					SCDeliveryGuyManager.Instance.UpdateForItemDeliveredState();
					MoveDeliveryGuyToBoothForDelivery ();		
				}
			}
		}

		/// <summary>
		/// Updates the first object with entity id 10095 only after tutorial step 143 is done. It
		/// ensures a child icon with tag 1011 exists, then loads the on animation for the idle and
		/// waiting states and the off animation for every other state.
		/// </summary>
		public void UpdateCallBooth ()
		{
			int orderNowState = SCUserDetailsManager.Instance.GetOrderNowState ();
			SCGameObject callBooth = null;
			List<SCGameObject> gameObjects = SCGameObjectManager.Instance.GetGameObjectsOfEntityId (10095u);
			if (gameObjects.Count > 0)
			{
				callBooth = gameObjects[0];
			}
			if (callBooth != null && SCTutorialManager.Instance ().IsTutorialStepCompleted (143u)) // Added extra condition for S-44179
			{
				CRenderElement callBoothElement = callBooth.GetRenderElementRef();
				if (callBoothElement!=null){
					SCTileMapScene gameScene = SCUserInterfaceManager.Instance ().GetGameScene ();					
					
					CRenderElement phoneIconElement = callBoothElement.ChildWithTag(1011);
					// The icon is created only when no child with tag 1011 exists, so repeated
					// calls reuse one icon instead of stacking new ones.
					if(phoneIconElement == null)
					{
						CRect phoneIconFrame = callBoothElement.GetFrame();
						// Zeroing the origin makes the icon cover the booth's full size in the
						// booth's own coordinates rather than being offset by the booth's
						// position.
						phoneIconFrame.origin = CGeometry.CPointZero;
						
						phoneIconElement = SCUnityAnimationController.Instance().GetClonedRenderElement();
						phoneIconElement.SetFrame(phoneIconFrame);
						phoneIconElement.SetTag(1011);
						callBoothElement.AddChild(phoneIconElement);
						// Release comes after AddChild, so this method keeps no reference of its
						// own to the new icon.
						phoneIconElement.Release();
					}
					
					if (orderNowState == (int)SCOrderNowState.eOrderNowIdle || orderNowState == (int)SCOrderNowState.eOrderNowWaiting)
					{
						SCSchemaManager.Instance.LoadAnimationForElement (phoneIconElement,gameScene.renderScene,"terrain/telephone_on_anim",string.Empty,"assets/images/terrain");
					}
					else
					{
						SCSchemaManager.Instance.LoadAnimationForElement (phoneIconElement,gameScene.renderScene,"terrain/telephone_off_anim",string.Empty,"assets/images/terrain");
					}
	
					// CRenderElement contents used as background only and nothing else, clear all else
					callBoothElement.ClearGraphics ();
					callBoothElement.SetColor (SCDefaults.SC_CLEAR_COLOR);
				}
			}
		}
		
		/// <summary>
		/// Sends the character toward the destination tile, the same tile used by
		/// MoveDeliveryGuyToBoothForDelivery, but under the after-break message id. The payload
		/// holds the tile under the key "TileToMove". The sender id is 0, and the delay value
		/// passed is 0.
		/// </summary>
		public void MoveDeliveryGuyToBoothAfterBreak()
		{
			uint deliveryGuyEntityID = SCDeliveryGuyManager.Instance.GetDeliveryGuy();
			Dictionary<string,object> tileToMove = new Dictionary<string,object>();
			tileToMove.Add("TileToMove", SCDefaults.SC_DELIVERY_GUY_DEST_POSITION);
			SCMessageDispatcher.Instance().
				DispatchMessage(SCMessagesID.eSCMessageDeliveryGuyMoveToBoothAfterBreak,
				                0u,	
				                deliveryGuyEntityID,
				                0d,
				                tileToMove,
				                false);
		}
		
		/// <summary>
		/// Uses the source tile, like MoveDeliveryGuyToTakeRest, and differs from it only in the
		/// message id sent.
		/// </summary>
		public void MoveDeliveryGuyToCollectItem()
		{	
			uint deliveryGuyEntityID = SCDeliveryGuyManager.Instance.GetDeliveryGuy();
			Dictionary<string,object> tileToMove = new Dictionary<string,object>();
			tileToMove.Add("TileToMove", SCDefaults.SC_DELIVERY_GUY_SOURCE_POSITION);
			SCMessageDispatcher.Instance().
				DispatchMessage(SCMessagesID.eSCMessageDeliveryGuyMoveToCollectLocation,
				                0u,	
				                deliveryGuyEntityID,
				                0d,
				                tileToMove,
				                false);
		}
		
		/// <summary>
		/// Same payload and destination tile as the after-break move. Only the message id differs,
		/// so the receiving entity can tell a delivery trip from a return after a break.
		/// </summary>
		public void MoveDeliveryGuyToBoothForDelivery()
		{
			uint deliveryGuyEntityID = SCDeliveryGuyManager.Instance.GetDeliveryGuy();
			Dictionary<string,object> tileToMove = new Dictionary<string,object>();
			tileToMove.Add("TileToMove", SCDefaults.SC_DELIVERY_GUY_DEST_POSITION);
			SCMessageDispatcher.Instance().
				DispatchMessage(SCMessagesID.eSCMessageDeliveryGuyMoveToBoothForDelivery,
				                0u,	
				                deliveryGuyEntityID,
				                0d,
				                tileToMove,
				                false);
		}
		
		/// <summary>
		/// Sends the source tile under the break-location message id.
		/// </summary>
		public void MoveDeliveryGuyToTakeRest()
		{
			uint deliveryGuyEntityID = SCDeliveryGuyManager.Instance.GetDeliveryGuy();
			Dictionary<string,object> tileToMove = new Dictionary<string,object>();
			tileToMove.Add("TileToMove", SCDefaults.SC_DELIVERY_GUY_SOURCE_POSITION);
			SCMessageDispatcher.Instance().
				DispatchMessage(SCMessagesID.eSCMessageDeliveryGuyMoveToBreakLocation,
				                0u,	
				                deliveryGuyEntityID,
				                0d,
				                tileToMove,
				                false);
		}
		
		/// <summary>
		/// Base view event handlers
		/// </summary>
		public void PauseScreen()
		{
			// Redesign mode is ended and UI is closed first, and pending backyard tasks are
			// completed before the player state is saved, so the save includes them.
			if(mIsGameLoadingCompleted)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().EndRedesignMode();

				// Call close required interface element
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseRequiredUI();
				
				// Complete any tasks
				SCBackYardManager.Instance.CompletePendingTasksForSave();

				SCUserStateManager.Instance.SaveUserStateForPlayer (true);
			}
			
			// The flag is cleared on every call, whether or not loading had completed. A second
			// PauseScreen call before the flag becomes true again therefore skips the save.
			mIsGameLoadingCompleted = false;
		}
		
		public void ResumeScreen()
		{
		}
		
		public void LoadAssetsForObjects()
		{
			if (mIsAnimating == false && mZoomDirection != SCSCeneZoomDirection.eSCSCeneZoomDirectionOut)
			{
			}
		}
		
		public void AnimationDidEnd(object element)
		{
		
		}
		/// <summary>
		/// Chooses a tile-map mode from the entity's type and subtype, then always switches to the
		/// redesign game state, even when no mode was chosen.
		/// </summary>
		public void ChangeTMModeForAddNew(SCGameEntityTypes inGameEntityType, uint inEntityId)
		{
		
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(inGameEntityType, inEntityId);
			// The subtype is cast to the decorative enum for every entity type. The farm branch
			// casts it back to int, so it compares the raw subtype value against the farm subtype
			// enum.
			SCDecorativeSubTypes type = (SCDecorativeSubTypes)gameEntity.GetEntitySubType();
		
		
			if(inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance)
			{
				ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewStation, SCTMModeRearrangeType.eTMRearrangeNone);
			}
			// This is a separate if from the appliance check. An appliance still falls through the
			// following else-if chain, which matches none of its branches.
			if(inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
			{
				switch ((int)type)
				{
					case (int)SCFarmItemSubTypes.eSCFarmItemsTypeSoil:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew, SCTMModeAddNewType.eTMAddNewSoil, SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case (int)SCFarmItemSubTypes.eSCFarmItemsTypeSeed:
					{
						// Seeds and cooking farm items return to gameplay mode with no add type
						// instead of an add-new placement mode.
						ChangeTMMode(SCTileMapMode.eTMModeGamePlay, SCTMModeAddNewType.eTMAddNone, SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case (int)SCFarmItemSubTypes.eSCFarmItemsTypeCooking:
					{
						ChangeTMMode(SCTileMapMode.eTMModeGamePlay, SCTMModeAddNewType.eTMAddNone, SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case (int)SCFarmItemSubTypes.eSCFarmItemsTypeTreeSmall:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew, SCTMModeAddNewType.eTMAddNewTree, SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case (int)SCFarmItemSubTypes.eSCFarmItemsTypeTreeLarge:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew, SCTMModeAddNewType.eTMAddNewTree, SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
                    // An unlisted farm subtype changes no mode here, but the redesign state below
                    // still applies.
                    default:
                        break;
				}
			}
			else if(inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
				switch (type)
				{
					case SCDecorativeSubTypes.eSCDecorativeTypeTable:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewDecorative,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
						
					case SCDecorativeSubTypes.eSCDecorativeTypeWall:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewBaseWall,SCTMModeRearrangeType.eTMRearrangeNone);
						break;	
					}
					// Kitchen and garden variants map to the same add type as their base kind.
					// Wall decorations are the exception, since kitchen and garden ones get their
					// own add types below.
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenWall:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewBaseWall,SCTMModeRearrangeType.eTMRearrangeNone);
						break;	
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeFloor:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewBaseFloor,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewBaseFloor,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					
					case SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewSpecialWall,SCTMModeRearrangeType.eTMRearrangeNone);
						break;	
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewSpecialWall,SCTMModeRearrangeType.eTMRearrangeNone);
						break;	
					}
						
					case SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewSpecialFloor,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewSpecialFloor,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
						
					case SCDecorativeSubTypes.eSCDecorativeTypeWallDecorTop:
					case SCDecorativeSubTypes.eSCDecorativeTypePillar:
					case SCDecorativeSubTypes.eSCDecorativeTypeWallDecorMiddle:
					case SCDecorativeSubTypes.eSCDecorativeTypeWallDecorFull:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewWallDecorative,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenWallDecorTop:
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenWallDecorMiddle:
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenPillar:
					case SCDecorativeSubTypes.eSCDecorativeTypeWallKitchenDecorFull:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewKitchenWallDecorative,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorTop:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorMiddle:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenPillar:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenWallDecorFull:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewGardenWallDecorative,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeDoor:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewDoor,SCTMModeRearrangeType.eTMRearrangeNone);
						break;	
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeFarm:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewDecorative,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeFarmFloor:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew, SCTMModeAddNewType.eTMAddNewFarmFloorDecorative,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					case SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloorDecor:
					case SCDecorativeSubTypes.eSCDecorativeTypeGardenFloorDecor:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew, SCTMModeAddNewType.eTMAddNewDecorative,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
					// Any decorative subtype not listed falls back to the generic decorative add
					// mode.
					default:
					{
						ChangeTMMode(SCTileMapMode.eTMModeAddNew,SCTMModeAddNewType.eTMAddNewDecorative,SCTMModeRearrangeType.eTMRearrangeNone);
						break;
					}
				}	
			}
			else if(inGameEntityType == SCGameEntityTypes.eSCGameEntityTypeActor)
			{
				// Actors return to gameplay mode, yet the redesign state below is still set for
				// them.
				ChangeTMMode(SCTileMapMode.eTMModeGamePlay,SCTMModeAddNewType.eTMAddNone,SCTMModeRearrangeType.eTMRearrangeNone);
			}
			
			ChangeGameState(SCTileMapGameState.eRedesignState);
		}
		#endregion
	}
}
