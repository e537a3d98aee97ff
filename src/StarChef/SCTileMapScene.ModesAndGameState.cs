/*
 * Handles the tile-map scene's object storing and wall purchase confirmation, initial object
 * setup, mode and game-state switching, level-up processing, and terrain unlock callbacks. Most
 * methods branch on the fields mTMMode, mNewObjectType, mRearrangeType, mSelectedGameEntity and
 * mCurrentGameState, which this part of the class reads and writes. Most of the work goes to
 * singleton managers for objects, walls, floors, terrain, user details and UI. ChangeTMMode closes
 * the old mode before it overwrites the mode fields, then opens the new one. ChangeGameState
 * likewise removes the old state before it stores and updates the new one.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Neuron;

namespace StarChef
{
	public partial class SCTileMapScene : MonoBehaviour
	{
		#region Methods

		/// <summary>
		/// Picks a store action from the pair of mTMMode and either mNewObjectType or
		/// mRearrangeType. Only the first matching branch runs, and any other combination does
		/// nothing. The three wall-decorative branches share one rule: if
		/// PlaceWallDecorativeToStore reports false, the held object is cleared with
		/// ResetCurrentObject.
		/// </summary>
		public void StoreGameObject()
		{
			// Add-new mode with a plain wall decorative.
			if(mTMMode == SCTileMapMode.eTMModeAddNew
				&& mNewObjectType == SCTMModeAddNewType.eTMAddNewWallDecorative)
			{
				// The boolean result decides whether the current object must be reset.
				bool	placedToStore = SCGameObjectManager.Instance.PlaceWallDecorativeToStore();
				
				if(!placedToStore)
				{
					SCGameObjectManager.Instance.ResetCurrentObject();
				}
			}
			else if(mTMMode == SCTileMapMode.eTMModeAddNew &&
					(mNewObjectType == SCTMModeAddNewType.eTMAddNewKitchenWallDecorative ||
					mNewObjectType == SCTMModeAddNewType.eTMAddNewGardenWallDecorative))
			{
				// Kitchen and garden wall decoratives in add-new mode follow the same
				// store-or-reset path as the branch above.
				bool	placedToStore = SCGameObjectManager.Instance.PlaceWallDecorativeToStore();
				
				if(!placedToStore)
				{
					SCGameObjectManager.Instance.ResetCurrentObject();
				}
			}
			else if(mTMMode == SCTileMapMode.eTMModeRearrange &&
					(mRearrangeType == SCTMModeRearrangeType.eTMRearrangeWallDecorative	||
					mRearrangeType == SCTMModeRearrangeType.eTMRearrangePillar))
			{
				// In rearrange mode, pillars are stored through the same wall-decorative call as
				// wall decoratives.
				bool	placedToStore = SCGameObjectManager.Instance.PlaceWallDecorativeToStore();
				
				if(!placedToStore)
				{
					SCGameObjectManager.Instance.ResetCurrentObject();
				}	
			}
			else if(mTMMode == SCTileMapMode.eTMModeAddNew &&
					(mNewObjectType == SCTMModeAddNewType.eTMAddNewSpecialWall ||
					mNewObjectType == SCTMModeAddNewType.eTMAddNewSpecialFloor))
			{
				// New special walls and floors go to the store without a result check or a reset.
				SCGameObjectManager.Instance.PlaceObjectInStore();
			}
			else if(mTMMode == SCTileMapMode.eTMModeRearrange &&
					mRearrangeType == SCTMModeRearrangeType.eTMRearrangeSpecialWall)
			{
				// Rearranged special walls are handled entirely by the wall manager.
				SCWallManager.Instance.RearrangeModeStoreSpecialWall();
			}
			else if(mTMMode == SCTileMapMode.eTMModeRearrange 
					&& mRearrangeType == SCTMModeRearrangeType.eTMRearrangeSpecialFloor)
			{
				// Rearranged special floors are handled entirely by the floor manager.
				SCFloorManager.Instance.RearrangeModeStoreSpecialFloor();
			}
			else if(mTMMode == SCTileMapMode.eTMModeRearrange 
			        && mRearrangeType == SCTMModeRearrangeType.eTMRearrangeDecorative)
			{
				// Floor decoratives are stored, and then the current object is always reset,
				// whatever the store call did.
				SCGameObjectManager.Instance.StoreFloorDecorative();

				SCGameObjectManager.Instance.ResetCurrentObject();
			}

				
		}
		
		/// <summary>
		/// Returns the entity most recently set by SetSelectedGameEntity. ConfirmWallPlacement
		/// reads it for price, type and subtype.
		/// </summary>
		public SCGameEntity GetSelectedGameEntity()
		{
			return mSelectedGameEntity;
		}
		/// <summary>
		/// Overwrites the selection with no checks, so null is stored as given.
		/// </summary>
		public void SetSelectedGameEntity( SCGameEntity inEntity )
		{
			mSelectedGameEntity = inEntity;
		}
		
		
		//Initial Objects ///////////
		
		public void SetupStorages()
		{
			// Looks for an already placed refrigerator object first. Later calls therefore add no
			// second refrigerator once one exists.
			List<SCGameObject>	gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, 
			                                                                                                (uint)SCStorageSubTypes.eSCStorageTypeRefrigerator);

			bool	refrigeratorFound = false;

			// Any count above zero counts as found.
			if(gameObjectList.Count > 0)
			{
				refrigeratorFound = true;
			}

			if(!refrigeratorFound)
			{
				// Falls back to the refrigerator entity definitions. Only the first entry in the
				// list is used.
				List<SCGameEntity>	existingEntities = SCGameEntityManager.Instance.GetGameEntityList( SCGameEntityTypes.eSCGameEntityTypeStorage,
				                                                                                  (int) SCStorageSubTypes.eSCStorageTypeRefrigerator );
				// With no refrigerator entity defined, nothing is placed and the method returns
				// quietly.
				if( existingEntities.Count > 0)
				{
					SCGameEntity	gameEntity = existingEntities[0];
					
					// The tile position comes from GetStorageObjectPlacementLocation for that
					// entity.
					CPoint		placementPosition = GetStorageObjectPlacementLocation(gameEntity);
					
					// Creates the object at that tile with state zero.
					SCGameObject	gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject( placementPosition, gameEntity.GetEntityType(), gameEntity.GetEntityID(),
					                                                                0, SCGameObjectStates.eSCGameObjectStateZero, false);
					
					// The new object is put onto the map through the object manager.
					SCGameObjectManager.Instance.PlaceGameObject(gameObject, false);
				}
			}
		}

		public void AddRestaurantSeperator()
		{
			// Both points are overwritten by the out parameters below. These initial values only
			// satisfy definite assignment.
			CPoint	minPoint = CGeometry.CPointMake(0.0f, 0.0f);
			CPoint	maxPoint = CGeometry.CPointMake(0.0f, 0.0f);

			// Asks for the tile bounds of terrain group 0.
			SCTerrainUnlockManager.Instance.GetTileCoordMinAndMaxForTerrainGroupID(0, out minPoint, out maxPoint);

			// The returned max is added to min, so it acts as an extent. For example, min (10,4)
			// and max (6,8) give a far corner of (16,12).
			maxPoint.x = minPoint.x + maxPoint.x;
			maxPoint.y = minPoint.y + maxPoint.y;

			// Gets the ring of locked-plot tiles just outside those bounds.
			List<CPoint> placementList = GetRestaurantSeperatorList(minPoint, maxPoint);

			List<SCGameEntity> existingEntities = SCGameEntityManager.Instance.GetGameEntityList( SCGameEntityTypes.eSCGameEntityTypeTerrain,
			                                                                                  (int)SCTerrainSubTypes.eSCTerrainTypeRestaurantSeperator);
			// Separators are created only when a separator terrain entity exists. The first one
			// supplies the entity ID for every tile.
			if( existingEntities.Count > 0)
			{
				foreach(CPoint pos in placementList)
				{
					// Creates one separator object per tile in the placement list.
					SCGameObject	gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject( pos, SCGameEntityTypes.eSCGameEntityTypeTerrain, existingEntities[0].GetEntityID(),
					                                                                0, SCGameObjectStates.eSCGameObjectStateZero, false);
					
					// Each new object is released right after it is created. This method keeps no
					// reference to any of them.
					gameObject.Release();
				}
			}
		}

		/// <summary>
		/// Places separators around one terrain group. Unlike AddRestaurantSeperator, the returned
		/// max point is used as-is.
		/// </summary>
		public void AddRestaurantSeperatorForTerrainID(int inTerrainID)
		{
			CPoint	minPoint = CGeometry.CPointMake(0.0f, 0.0f);
			CPoint	maxPoint = CGeometry.CPointMake(0.0f, 0.0f);

			// Fills minPoint and maxPoint with the tile bounds of group inTerrainID.
			SCTerrainUnlockManager.Instance.GetTileCoordMinAndMaxForTerrainGroupID(inTerrainID, out minPoint, out maxPoint);
			
			List<CPoint> placementList = GetRestaurantSeperatorList(minPoint, maxPoint);

			List<SCGameEntity> existingEntities = SCGameEntityManager.Instance.GetGameEntityList( SCGameEntityTypes.eSCGameEntityTypeTerrain,
			                                                                                  (int)SCTerrainSubTypes.eSCTerrainTypeRestaurantSeperator);

			if( existingEntities.Count > 0)
			{
				foreach(CPoint pos in placementList)
				{
					// Creates a separator object at each qualifying tile.
					SCGameObject	gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject( pos, SCGameEntityTypes.eSCGameEntityTypeTerrain, existingEntities[0].GetEntityID(),
					                                                                0, SCGameObjectStates.eSCGameObjectStateZero, false);
					// The ring lies one tile outside the group's bounds. So each separator is
					// tagged with the group found at its own tile, which can differ from
					// inTerrainID.
					int				terrainGroupID = SCTerrainUnlockManager.Instance.GetTerrainGroupID( gameObject.GetTilePosition() );
					gameObject.SetTerrainGroupID(terrainGroupID);
					// The reference is released once the terrain group ID is set.
					gameObject.Release();
				}
			}
		}

		/// <summary>
		/// Walks the rectangle one tile outside the given bounds: first the bottom row, then the
		/// top row, the left column and the right column. A tile is kept when its terrain group is
		/// positive, still locked, and not yet reachable by the player. Corner tiles are visited by
		/// both a row loop and a column loop, so a qualifying corner appears twice in the list.
		/// </summary>
		public List<CPoint> GetRestaurantSeperatorList(CPoint inMinPoint, CPoint inMaxPoint)
		{
			List<CPoint>	placementList = new List<CPoint>();

			// Widens the bounds by one tile on each side. For example, min (2,3) and max (5,6)
			// give x 1..6 and y 2..7. That means 6+6+6+6 = 24 tile visits.
			int		minX = (int)inMinPoint.x - 1;
			int		maxX = (int)inMaxPoint.x + 1;
			int		minY = (int)inMinPoint.y - 1;
			int		maxY = (int)inMaxPoint.y + 1;

			for(int i = minX; i <= maxX; i++)
			{
				// Bottom edge of the ring.
				CPoint	pos = CGeometry.CPointMake(i, minY);

				int				terrainID = SCTerrainUnlockManager.Instance.GetTerrainGroupID(pos);

				// Tiles outside any terrain group (ID 0 or below) never get a separator.
				if(terrainID > 0)
				{
					// Unlocked plots need no separator.
					bool	isUnlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(terrainID);

					if(!isUnlocked)
					{
						// The star requirement is checked first.
						int		unLockStarValue = SCTerrainPlotConfigManager.Instance().GetUnlockStarValueForTerrainPlot(terrainID);

						// A tile qualifies when the plot has a positive star requirement that the
						// player has not reached. For example, requirement 3 with rating 2 adds
						// the tile. Otherwise, including when the stars are already enough, the
						// level check below decides.
						if(unLockStarValue > 0 && SCUserDetailsManager.Instance.GetStarRating() < unLockStarValue)
						{
							placementList.Add(pos);
						}
						else if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() < 
						        SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot(terrainID))
						{
							placementList.Add(pos);
						}
					}
				}
			}

			for(int i = minX; i <= maxX; i++)
			{
				// Top edge of the ring, with the same locked-and-unreachable test.
				CPoint	pos = CGeometry.CPointMake(i, maxY);
				
				int				terrainID = SCTerrainUnlockManager.Instance.GetTerrainGroupID(pos);
				
				if(terrainID > 0)
				{
					bool	isUnlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(terrainID);
					
					if(!isUnlocked)
					{
						int		unLockStarValue = SCTerrainPlotConfigManager.Instance().GetUnlockStarValueForTerrainPlot(terrainID);
						
						if(unLockStarValue > 0 && SCUserDetailsManager.Instance.GetStarRating() < unLockStarValue)
						{
							placementList.Add(pos);
						}
						else if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() < 
						        SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot(terrainID))
						{
							placementList.Add(pos);
						}
					}
				}
			}

			for(int i = minY; i <= maxY; i++)
			{
				// Left edge of the ring, including both corners.
				CPoint	pos = CGeometry.CPointMake(minX, i);
				
				int				terrainID = SCTerrainUnlockManager.Instance.GetTerrainGroupID(pos);
				
				if(terrainID > 0)
				{
					bool	isUnlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(terrainID);
					
					if(!isUnlocked)
					{
						int		unLockStarValue = SCTerrainPlotConfigManager.Instance().GetUnlockStarValueForTerrainPlot(terrainID);
						
						if(unLockStarValue > 0 && SCUserDetailsManager.Instance.GetStarRating() < unLockStarValue)
						{
							placementList.Add(pos);
						}
						else if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() < 
						        SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot(terrainID))
						{
							placementList.Add(pos);
						}
					}
				}
			}

			for(int i = minY; i <= maxY; i++)
			{
				// Right edge of the ring, including both corners.
				CPoint	pos = CGeometry.CPointMake(maxX, i);
				
				int				terrainID = SCTerrainUnlockManager.Instance.GetTerrainGroupID(pos);
				
				if(terrainID > 0)
				{
					bool	isUnlocked = SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(terrainID);
					
					if(!isUnlocked)
					{
						int		unLockStarValue = SCTerrainPlotConfigManager.Instance().GetUnlockStarValueForTerrainPlot(terrainID);
						
						if(unLockStarValue > 0 && SCUserDetailsManager.Instance.GetStarRating() < unLockStarValue)
						{
							placementList.Add(pos);
						}
						else if(SCUserDetailsManager.Instance.GetCurrentUserLevelNumber() < 
						        SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot(terrainID))
						{
							placementList.Add(pos);
						}
					}
				}
			}
			// The list may be empty, and it can hold duplicate corner positions.
			return placementList;
		}

		public void ShowCollectible(int inCollectibleType, int inCollectibleState, uint inCollectibleToShow)
		{
			// Passes the zero point. That point is used only when the state is appear-from-path.
			ShowCollectible(inCollectibleType, inCollectibleState, inCollectibleToShow, CGeometry.CPointZero);
		}
		/// <summary>
		/// Decides a tile position, then creates one terrain object for the collectible subtype and
		/// sets its state and value.
		/// </summary>
		public void ShowCollectible(int inCollectibleType, int inCollectibleState, uint inCollectibleToShow, CPoint inPointToShow)
		{
			// Stays 0 in the appear-from-path case, where no traffic region is looked up.
			int		regionType = 0;

			// Remains the zero point if the traffic region lookup below finds nothing.
			CPoint	placementPos = CGeometry.CPointZero;
			// Appear-from-path places the object exactly at the caller's point.
			if(inCollectibleState == (int)SCCollectibleState.eCollectibleStateAppearFromPath)
			{
				placementPos = inPointToShow;
			}
			else
			{
				// Gold collectibles use the gold stand region. Every other type uses the decor
				// point stand region.
				if(inCollectibleType == (int)SCTerrainSubTypes.eSCTerrainTypeGoldCollectible)
				{
					regionType = (int)SCTrafficRegionType.eSCGoldCollectibleStand;
				}
				else
				{
					regionType = (int)SCTrafficRegionType.eSCDecorPointStand;
				}

				SCTrafficRegion	trafficRegion = SCTrafficDetailsConfigManager.Instance.GetTrafficRegionDetails((uint)regionType);

				if(trafficRegion != null)
				{
					// Only the first path of the region is used.
					List<CPoint>	pointsList = trafficRegion.mRegionPaths[0];

					// Picks a random point on that path. For example, with 4 points and a random
					// value of 0.6, the index is (int)2.4 = 2.
					placementPos = pointsList[(int)(UnityEngine.Random.value * pointsList.Count)];
				}
			}

			// The first terrain entity whose subtype equals inCollectibleType supplies the entity
			// type and ID.
			List<SCGameEntity> existingEntities = SCGameEntityManager.Instance.GetGameEntityList( SCGameEntityTypes.eSCGameEntityTypeTerrain,
			                                                                                  inCollectibleType);
			
			SCGameEntity	gameEntity = existingEntities[0];
			
			SCGameObject	gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject( placementPos, gameEntity.GetEntityType(), gameEntity.GetEntityID(),
			                                                                0, SCGameObjectStates.eSCGameObjectStateZero, false);

			// If no object was created, the state and value are not applied.
			if(gameObject != null)
			{
				// Stores the collectible state and the amount to show on the new object, then
				// releases the reference.
				gameObject.UpdateTaskAndCollectibleValue(inCollectibleState, (int)inCollectibleToShow);
				gameObject.Release();
			}
		}

		// Tile mode change related methods
		
		/**
		 * Method to close the current mode.
		 */
		public void CloseCurrentMode()
		{
		}
		
		
		/**
		 * Method to dismiss current mode and open a new one
		 */
		private void ChangeTMMode( SCTileMapMode inMode , SCTMModeAddNewType inAddNewType = SCTMModeAddNewType.eTMAddNone, 
		                          SCTMModeRearrangeType inRearrangeType = SCTMModeRearrangeType.eTMRearrangeNone)
		{
			// CloseCurrentMode runs while the old mode fields are still set, and OpenCurrentMode
			// runs after the new ones are stored. Any omitted type argument becomes None.
			CloseCurrentMode();
			
			mTMMode = inMode;		
			mNewObjectType = inAddNewType;
			mRearrangeType = inRearrangeType;
			
			OpenCurrentMode();
		}
		
		/**
		 * Method to open the requested mode.
		 */
		private void OpenCurrentMode()
		{
		}



		//Game State ////////////
		public void ChangeGameState(SCTileMapGameState inState)
		{
			// Asking for the state already current does nothing, so neither RemoveGameState nor
			// UpdateGameState runs again.
			if(mCurrentGameState != inState)
			{
				// The old state is passed in before the field is overwritten. UpdateGameState then
				// reads the new value from the field.
				RemoveGameState(mCurrentGameState);

				mCurrentGameState = inState;

				UpdateGameState();
			}
		}
		public void RemoveGameState(SCTileMapGameState inState)
		{
			// Acts on the state passed in, not on mCurrentGameState.
			switch(inState)
			{
			case SCTileMapGameState.eGameplayState:
				break;

			case SCTileMapGameState.eRedesignState:
				break;

			case SCTileMapGameState.eOtherRestaurantState:
				break;
			default:
				break;
			}
		}
		public void UpdateGameState()
		{
			// Reads the stored mCurrentGameState, so it must run after the field is assigned.
			switch(mCurrentGameState)
			{
			case SCTileMapGameState.eGameplayState:
				break;

			case SCTileMapGameState.eRedesignState:
				break;
			
			case SCTileMapGameState.eOtherRestaurantState:
				break;
				
			default:
				break;
			}
		}

		public void UpdateAchievements()
		{
			// Takes game objects whose entity ID equals the XP sign subtype value. Only the first
			// one found is used.
			List<SCGameObject>	elements = SCGameObjectManager.Instance.GetGameObjectsOfEntityId((uint)SCTerrainSubTypes.eSCTerrainTypeXPSign);

			if(elements.Count > 0)
			{
				CRenderElement	xpSignRef = elements[0].GetRenderElementRef();

				// The indicator child is found by tag 12313. It is built once and then reused on
				// later calls.
				CRenderElement	_circleRef = xpSignRef.ChildWithTag(12313);

				// While a reward exists, the indicator is created if needed and then shown.
				// Otherwise an existing visible indicator is hidden.
				if(SCUserDetailsManager.Instance.DoesAchievementRewardExist())
				{
					if(_circleRef == null)
					{
						// Reaches the tile map scene through the current main scene. This is only
						// needed for its renderScene when loading the schema.
						SCTileMapScene	tileMapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();

						// The indicator starts as a cloned render element from the animation
						// controller.
						_circleRef = SCUnityAnimationController.Instance().GetClonedRenderElement();

						SCSchemaManager.Instance.LoadSceneSchemaForElement(_circleRef, tileMapScene.renderScene, "main_ui/achievement_collection");

						// Centres the child horizontally at 98% of the centred offset and raises
						// it by 27% of the sign's height. For example, sign width 100 and child
						// width 40 give x = 29.4, and sign height 80 gives y = -21.6.
						CRect		crect = _circleRef.GetFrame();
						CRect		baseframe = xpSignRef.GetFrame();
						crect.origin.x = (baseframe.size.width - crect.size.width) / 2.0f * 0.98f;
						crect.origin.y = - baseframe.size.height * 0.27f;
						_circleRef.SetFrame(crect);

						// The tag set here is what ChildWithTag matches on later calls, which
						// stops a second indicator being built.
						_circleRef.SetTag(12313);
						// The indicator is created hidden and cleared of colour and graphics. It
						// becomes visible in the block below, in the same call.
						_circleRef.SetIsVisible(false);
						_circleRef.SetColor(SCDefaults.SC_CLEAR_COLOR);
						_circleRef.ClearGraphics();
						
						// Z order 100 draws the indicator above the sign's other children.
						_circleRef.SetZOrder(100);
						_circleRef.SetIsVisible(false);
						
						xpSignRef.AddChild(_circleRef);

						// The indicator is released once the sign holds it as a child.
						_circleRef.Release();

						// Loads the guide animation onto the indicator. The final argument passed
						// is true.
						SCSchemaManager.Instance.LoadGuideAnimationForElement(_circleRef, "guide/attribute_tutorial_bounce", true);
					}

					//Show achievement available animation
					if(_circleRef != null && !_circleRef.IsVisible())
					{
						_circleRef.SetIsVisible(true);
						_circleRef.ResumeAnimations();
					}
				}
				else if(_circleRef != null && _circleRef.IsVisible())
				{
					// With no reward, the indicator is hidden and its animations paused, but it is
					// kept for reuse.
					_circleRef.SetIsVisible(false);
					_circleRef.PauseAnimations();
				}
			}
		}
		#endregion

		#region GameState specific functions
		//	GamePlayState	///////////////
		
		//Game State ////////////
		public void UpdateGameSceneOnEnteringNewLevel()
		{
			// Runs the level-up sequence in a fixed order. The star-up goals are refreshed near
			// the end, and two UI steps are deferred with timers.
			ShowTerrainForSale();
			
			CheckAndUnlockCommunityTruckPlot();
			
			uint				curUserLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			
			// Bot info is set up only from level SC_LEVEL_TO_SETUP_BOT_INFO onward.
			if(curUserLevel >= SCDefaults.SC_LEVEL_TO_SETUP_BOT_INFO)
			{
				SCBotInfoManager.Instance.SetInitialBotInfo();
			}
			
			//check for special levels
			if(SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
			{
				// Logs in to Game Center only when the viewed scene is the player's own.
				SCGameCenterManager.Instance.LogInToGameCenter();
			}
			
			// An exact match, so this achievement is posted only on reaching that one level.
			if(curUserLevel == SCDefaults.SC_GAME_CENTER_LOGIN_LEVEL)
			{
				SCGameCenterAcheivementTracker.Instance.PostAchievementWithIdentifier(SCGameCenterHeader.kGCChefInitiate, 1);
			}
			
			// Special objects and the fortune hut are checked after the terrain and bot steps
			// above.
			SCGameObjectManager.Instance.CheckAndUnlockSpecialObjects();
			SCGameObjectManager.Instance.CheckAndUnlockFortuneHut();

			SCUserInterfaceManager.Instance().GetUserInterfaceScene().UpdateUserInterfaceSceneOnEnteringNewLevel();
			
			// The garden items are updated for the new level number.
			SCGameStateManager.Instance.UpdateGardenItemsForLevel((int)curUserLevel);
			
			//lets update the star up goals.left it till the last so that it can fetch the quests
			//for the new level if any
			SCUserDetailsManager.Instance.UpdatedStarUpGoals();
			
			// Reminders are checked after the star-up goals have been refreshed.
			SCGameReminderManager.Instance.CheckForReminder();
			
			// The food truck is considered only from level 9 upward, and only when the tutorial
			// handler allows it.
			if(curUserLevel >= 9)
			{
				if(SCTutorialManager.Instance().GetTutorialHandler().CanShowFoodTruck())
				{
					SCFoodTruckManager.Instance.CreateAFoodTruckInTerrain();
				}
			}

			// Runs CheckAndShowCateringBoard after the food truck step.
			CheckAndShowCateringBoard();

			//create deliveryguy if he does not exist
			CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(CheckAndCreateDeliveryGuy), this, 3.0f);
			
			//now show the status dialog
			if(SCGameStateManager.Instance.GetNewCuisineIntroConfig() != null)
			{
				// With a cuisine intro config, the intro check runs 0.1 s later. In that case the
				// share dialog and store tutorial are skipped.
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay( new CSelectorWithParam( 
				                                                SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAnyCuisineIntroForNewLevel),
				                                                SCUserInterfaceManager.Instance().GetUserInterfaceScene(),
				                                                0.1f);
			}
			else if(!SCUserInterfaceManager.Instance().GetUserInterfaceScene().CheckAndShowFBLeveUpShareDialog())
			{
				// The chef store tutorial appears only when the share dialog check returns false.
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefStoreTutorial();
			}

			// From level 6 upward, the level is sent to the server under the key "level". No
			// callbacks are given.
			if(curUserLevel >= 6)
			{
				Dictionary<string, object>	dataToSend = new Dictionary<string, object>();
				
				dataToSend.Add("level", curUserLevel);
				
				SCNetworkInterface.Instance().PostRequest(dataToSend, 
				                                          SC_MESSAGE_TYPE.SCM_SEND_LEVEL_UP, null,
				                                          null, null, null, false);
			}
		}
		
		//End of GameState Functions ////////
		/////////////////////////////////////

		//General functions
		public void ShowTerrainForSale()
		{
			// Shows a for-sale banner on each plot available at the current level and star rating
			// that is still locked. The garden office is shown only when the garden ring is
			// unlocked and enough catering orders are done. The community truck plot is never
			// shown, because CheckAndUnlockCommunityTruckPlot unlocks it by level instead.
			int						currentLevelNumber =  (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int						starRating =  (int)SCUserDetailsManager.Instance.GetStarRating();

			List<int>				terrainPlotID = SCTerrainPlotConfigManager.Instance().GetTerrainPlotToUnlockForCurrentState(currentLevelNumber, starRating);

			List<int>				terrinPlotToUse = new List<int>();

			foreach(int plotID in terrainPlotID)
			{
				if(!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(plotID))
				{
					// For example, if the garden ring is unlocked but completed orders are below
					// GetCateringCountToUnlockExtendedArea, the office gets no banner.
					if(plotID == (int)SCTerrainSubTypes.eSCTerrainTypeGardenOffice)
					{
						if(SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked((int)SCTerrainSubTypes.eSCTerrainTypeGardenRing)
						           && SCUserDetailsManager.Instance.GetCompletedCateringOrderCount() >=
						          SCGameVariablesConfigManager.Instance().GetCateringCountToUnlockExtendedArea())
						{
							//Show for sale extra
							terrinPlotToUse.Add(plotID);
						}
					}
					else if(plotID == (int)SCTerrainSubTypes.eSCTerrainTYpeCommunityTruckPlot)
					{
						// Skips the community truck plot.
						continue;
					}
					else
					{
						//Show for sale extra
						terrinPlotToUse.Add(plotID);
					}
				}
			}

			if(terrinPlotToUse.Count > 0)
			{
				// Banners are shown in the order the config manager returned the plots.
				foreach(int plotID in terrinPlotToUse)
				{
					SCTerrainUnlockManager.Instance.ShowForSaleBannerForPlotID(plotID);
				}
			}
		}

		
		/// <summary>
		/// Uses the same filter as ShowTerrainForSale, but over every plot unlockable up to now
		/// rather than only those for the current state.
		/// </summary>
		public void ShowAllLockedTerrainForSale()
		{
			int						currentLevelNumber =  (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int						starRating =  (int)SCUserDetailsManager.Instance.GetStarRating();
			
			List<int>				terrainPlotID = SCTerrainPlotConfigManager.Instance().GetTerrainPlotToUnlockTillNow(currentLevelNumber, starRating);
			
			List<int>				terrinPlotToUse = new List<int>();
			
			foreach(int plotID in terrainPlotID)
			{
				if(!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(plotID))
				{
					if(plotID == (int)SCTerrainSubTypes.eSCTerrainTypeGardenOffice)
					{
						if(SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked((int)SCTerrainSubTypes.eSCTerrainTypeGardenRing)
						   && SCUserDetailsManager.Instance.GetCompletedCateringOrderCount() >=
						   SCGameVariablesConfigManager.Instance().GetCateringCountToUnlockExtendedArea())
						{
							//Show for sale extra
							terrinPlotToUse.Add(plotID);
						}
					}
					else if(plotID == (int)SCTerrainSubTypes.eSCTerrainTYpeCommunityTruckPlot)
					{
						// Skips the community truck plot, as in ShowTerrainForSale.
						continue;
					}
					else
					{
						//Show for sale extra
						terrinPlotToUse.Add(plotID);
					}
				}
			}
			
			if(terrinPlotToUse.Count > 0)
			{
				foreach(int plotID in terrinPlotToUse)
				{
					SCTerrainUnlockManager.Instance.ShowForSaleBannerForPlotID(plotID);
				}
			}
		}

		public void CheckAndUnlockCommunityTruckPlot()
		{
			// Unlocks the plot outright once the player's level reaches its unlock level. For
			// example, required 12 and level 12 unlocks it. Already unlocked plots are left alone.
			if(!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked((int)SCTerrainSubTypes.eSCTerrainTYpeCommunityTruckPlot))
			{
				int		curUserLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				
				int		levelNumberForUnlock = 
					SCTerrainPlotConfigManager.Instance().GetUnlockLevelNumberForTerrainPlot((int)SCTerrainSubTypes.eSCTerrainTYpeCommunityTruckPlot);

				if(curUserLevel >= levelNumberForUnlock)
				{
					SCTerrainUnlockManager.Instance.UnlockTerrainWithGroupID((int)SCTerrainSubTypes.eSCTerrainTYpeCommunityTruckPlot);
				}
			}
		}

		/// <summary>
		/// Animation-completion callback. Its receiver must be a render element, and that element's
		/// info must be an SCGameObject, or the casts throw. A null info skips all the work.
		/// </summary>
		public void CompletedTerrainConstruction(object inAnimation)
		{
			CAnimation	animation = (CAnimation)inAnimation;

			object	ele = animation.GetAnimationReceiver();

			CRenderElement	renderEle = (CRenderElement)ele;

			SCGameObject	inaugurateObj = (SCGameObject)renderEle.GetInfo();

			if(inaugurateObj != null)
			{
				CPoint	objPos = inaugurateObj.GetTilePosition();
				
				// The terrain group under the inaugurated object picks the extra step for that
				// plot.
				int		terrainID = SCTerrainUnlockManager.Instance.GetTerrainGroupID(objPos);

				if(terrainID == (int)SCTerrainSubTypes.eSCTerrainTypeGardenKitchen)
				{
					// Records the current level as the garden restaurant's construction level,
					// then shows the food goodies dialog.
					SCGameStateManager.Instance.SetGardenRestaurantContructedLevel((int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber());

					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowIncreasedMaxGoodiesDialog((int)SCCateringOrderType.eSCCateringOrderTypeFood);					
				}
				else if(terrainID == (int)SCTerrainSubTypes.eSCTerrainTypeGardenRing)
				{
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowIncreasedMaxGoodiesDialog((int)SCCateringOrderType.eSCCateringOrderTypeBeverage);
				}
				else if(terrainID == (int)SCTerrainSubTypes.eSCTerrainTypeGardenOffice)
				{
					CheckAndCreateCateringTruck();
				}
				else if(terrainID == (int)SCTerrainSubTypes.eSCTerrainTypeBeachCabin)
				{
					//Show Pool party tutorial
					SCTutorialManager.Instance().GetTutorialHandler().ShowPoolPartyTutorial();
				}

				// From here on, the steps run for every constructed terrain, including ones with
				// no matching branch above.
				SCEventManager.Instance.SendTerrainConstructionEvent(terrainID);
				
				//open it
				SCTerrainUnlockManager.Instance.OpenConstructedTerrainForUse(inaugurateObj.GetObjectID());

				// Default-list objects and special objects are unlocked only after the terrain has
				// been opened for use.
				SCGameObjectManager.Instance.UnlockObjectsFromDefaultList();

				SCGameObjectManager.Instance.CheckAndUnlockSpecialObjects();
				
				SCUserDetailsManager.Instance.UpdatedStarUpGoals();

				SCGameObjectManager.Instance.CheckAndSpownWaiters();
				SCGameObjectManager.Instance.CheckAndSpownGardener();

				// Saves last, so the saved state includes the opened terrain, unlocked objects and
				// spawned staff.
				SCUserStateManager.Instance.SaveUserStateForPlayer(true, false);
			}
		}

		public void CompletedBaloonAnimation(object inEle)
		{
			// Unlike CompletedTerrainConstruction, this callback receives the render element
			// directly rather than an animation.
			CRenderElement	renderEle = (CRenderElement)inEle;

			SCGameObject	baloonRef = (SCGameObject)renderEle.GetInfo();

			if(baloonRef != null)
			{
				// Forwards only the object ID to the terrain unlock manager. A null info is
				// ignored.
				SCTerrainUnlockManager.Instance.CompletedBaloonAnimation(baloonRef.GetObjectID());
			}
		}

		public void CompletedRibbonCutting(object inEle)
		{
			// Like CompletedBaloonAnimation, the parameter is the render element itself.
			CRenderElement	renderEle = (CRenderElement)inEle;
			
			SCGameObject	ribbonRef = (SCGameObject)renderEle.GetInfo();
			
			if(ribbonRef != null)
			{
				SCTerrainUnlockManager.Instance.CompletedRibbonCuttingAnimation(ribbonRef.GetObjectID());
			}
		}

		public int GetGardenerIndexForTilePosition(CPoint inPosition)
		{
			// Any terrain group other than 11 maps to index 0.
			int		gardenerIndex = 0;

			int		terrainID = SCTerrainUnlockManager.Instance.GetTerrainGroupID(inPosition);
			
			// For example, groups 0 and 10 give index 0 and group 11 gives index 1.
			if(terrainID == 0 ||
			   terrainID == 10)
			{
				gardenerIndex = 0;
			}
			else if(terrainID == 11)
			{
				gardenerIndex = 1;
			}
			return gardenerIndex;
		}

		/// <summary>
		/// Returns to gameplay mode and re-enables all objects before the wall manager applies
		/// modified walls. The three methods below follow the same order for special walls, floors
		/// and special floors.
		/// </summary>
		public void UpdateModifiedWalls()
		{
			ChangeTMMode(SCTileMapMode.eTMModeGamePlay);
			
			SCGameObjectManager.Instance.EnableAllObjects();
			
			SCWallManager.Instance.CheckAndUpdateModifiedWalls();
		}

		/// <summary>
		/// Same sequence as UpdateModifiedWalls, for special walls.
		/// </summary>
		public void UpdateModifiedSpecialWalls()
		{
			ChangeTMMode(SCTileMapMode.eTMModeGamePlay);
			
			SCGameObjectManager.Instance.EnableAllObjects();
			
			SCWallManager.Instance.CheckAndUpdateModifiedSpecialWalls();
		}

		/// <summary>
		/// Same sequence as UpdateModifiedWalls, for floors through the floor manager.
		/// </summary>
		public void UpdateModifiedFloors()
		{
			ChangeTMMode(SCTileMapMode.eTMModeGamePlay);
			
			SCGameObjectManager.Instance.EnableAllObjects();
			
			SCFloorManager.Instance.CheckAndUpdateModifiedFloors();
		}

		/// <summary>
		/// Same sequence as UpdateModifiedWalls, for special floors.
		/// </summary>
		public void UpdateModifiedSpecialFloors()
		{
			ChangeTMMode(SCTileMapMode.eTMModeGamePlay);
			
			SCGameObjectManager.Instance.EnableAllObjects();
			
			SCFloorManager.Instance.CheckAndUpdateModifiedSpecialFloors();
		}

		public void SpendOnEntity()
		{
			// Works on the object currently selected in the object manager. It charges that
			// object's listed coin price and awards its decor points.
			SCGameObject	current_gameObject = SCGameObjectManager.Instance.GetCurrentSelectedGameObject();
			
			int				priceCoins = current_gameObject.GetGameEntityRef().GetPriceCoins();
			
			int				decorpoints	= current_gameObject.GetGameEntityRef().GetDecorPoint();
			
			// Moves the touch rect's origin to its centre, where the decor point animation starts.
			// For example, origin (40,60) and size (20,30) give (50,75).
			CRect rect = SCUserInterfaceManager.Instance().GetUIRect( current_gameObject.GetRenderElementRef().GetTouchRect() );
			
			rect.origin.x += rect.size.width/2.0f;
			rect.origin.y += rect.size.height/2.0f;

			//Achievements
			SCUserDetailsManager.Instance.AddToDecorPoints(decorpoints);

			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDecorPointsCollectingAnimation( rect.origin, decorpoints );
			
			// Coins are spent after the decor points are added and the animation is started.
			SCUserDetailsManager.Instance.SpendCoins(priceCoins);
		}

		public void ConfirmWallPlacement()
		{
			// The price, type and subtype all come from the selected entity, not from the placed
			// object.
			SCGameEntity	gameEntityRef = GetSelectedGameEntity();

			SCGameEntityTypes	addedObjectType = mSelectedGameEntity.GetEntityType();

			uint				addedObjectEntitySubType = mSelectedGameEntity.GetEntitySubType();

			// Starts from the full price. An offer on a decorative can lower it below.
			int				priceCoins = gameEntityRef.GetPriceCoins();

			if(gameEntityRef.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
				//Check for any offers on it
				if(SCSalesManager.Instance.HasAnyOffersForDecorativeWithId((int)gameEntityRef.GetEntityID()))
				{
					// Integer maths truncates the discount. For example, 250 coins at 20% gives
					// 200, and 199 at 15% gives 16915/100 = 169.
					int	discountPercent = SCSalesManager.Instance.GetOfferPercentForDecorativeWithId((int)gameEntityRef.GetEntityID());

					//calculate discount
					priceCoins = ((100 - discountPercent) * priceCoins) /100;
				}
			}

			// Stock of this entity lets placement go ahead even when coins are short.
			int countInStock = SCGameStateManager.Instance.GetCountInStock((int)gameEntityRef.GetEntityID());

			// Proceeds when the player can pay or has the item in stock. Otherwise the
			// out-of-currency dialog is shown.
			if(SCUserDetailsManager.Instance.GetCoinsCount() >= priceCoins
				|| countInStock > 0)
			{
				SCGameObject	current_gameObject = SCGameObjectManager.Instance.GetCurrentSelectedGameObject();
				
				// Decor points come from the placed object's own entity.
				int				decorpoints	= current_gameObject.GetGameEntityRef().GetDecorPoint();
				
				// Base pattern family: wall decoratives, pillars and vertical wall decoratives.
				if(addedObjectType == SCGameEntityTypes.eSCGameEntityTypeDecorative
					&& (addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeWallDecorative ||
					    addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypePillar ||
					    addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeWallDecorativeVertical))
				{
					SCWallObject	wallObj = current_gameObject as SCWallObject;

					if(wallObj != null)
					{
						// The pattern being replaced goes back into stock, one unit, before the
						// new one is confirmed.
						SCGameStateManager.Instance.AddToStock(wallObj.GetPreviousBasePatternID(), 1);
					}

					SCWallManager.Instance.ConfirmPlacementOfBasePattern();

					// Stock is used before coins, so an in-stock item costs nothing and awards no
					// decor points.
					if(countInStock > 0)
					{
						SCGameStateManager.Instance.RestoreFromStock((int)gameEntityRef.GetEntityID());
					}
					else
					{
						//Achievements
						string	entityName = current_gameObject.GetGameEntityRef().GetEntityName();

						//send event
						SCEventManager.Instance.SendVirtualItemPurchaseEvent(entityName, SCEventNames.VIRTUAL_CURRENCY_COINS, priceCoins, 1);

						// Only wall decoratives and vertical ones send a simple purchase event.
						// Pillars send none.
						if(addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeWallDecorative)
						{
							SCEventManager.Instance.SendSimplePurchaseEvent((int)SCSimplePurchaseInfoTypes.eItemTypeWallDecor, entityName, -1);
						}
						else if(addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeWallDecorativeVertical)
						{
							SCEventManager.Instance.SendSimplePurchaseEvent((int)SCSimplePurchaseInfoTypes.eItemTypeWindow, entityName, -1);
						}

						CRect rect = SCUserInterfaceManager.Instance().GetUIRect( current_gameObject.GetRenderElementRef().GetTouchRect() );
						
						rect.origin.x += rect.size.width/2.0f;
						rect.origin.y += rect.size.height/2.0f;

						SCUserDetailsManager.Instance.AddToDecorPoints(decorpoints);
						
						SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDecorPointsCollectingAnimation( rect.origin, decorpoints );
						
						SCUserDetailsManager.Instance.SpendCoins(priceCoins);
					}
				}
				else if(addedObjectType == SCGameEntityTypes.eSCGameEntityTypeDecorative
					&& (addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeSpecialPattern ||
					    addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeSpecialPillar ||
					    addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeSpecialPatternVertical))
				{
					// Special pattern family. Placement is confirmed first, and events use the
					// object reference captured just below.
					SCWallManager.Instance.ConfirmPlacementOfSpecialPattern();

					//do the event sending before we remove the reference
					SCWallObject	wallObj = current_gameObject as SCWallObject;

					if(wallObj != null)
					{
						// A pattern already modified in its new state is neither charged nor taken
						// from stock.
						if(!wallObj.GetIsPatternModifiedInNewState())
						{
							if(countInStock > 0)
							{
								SCGameStateManager.Instance.RestoreFromStock((int)gameEntityRef.GetEntityID());
							}
							else
							{
								//Achievements
								string	entityName = current_gameObject.GetGameEntityRef().GetEntityName();
								//send event
								SCEventManager.Instance.SendVirtualItemPurchaseEvent(entityName, SCEventNames.VIRTUAL_CURRENCY_COINS, priceCoins, 1);

								if(addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeSpecialPattern)
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int)SCSimplePurchaseInfoTypes.eItemTypeWallDecor, entityName, -1);
								}
								else if(addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeSpecialPatternVertical)
								{
									SCEventManager.Instance.SendSimplePurchaseEvent((int)SCSimplePurchaseInfoTypes.eItemTypeWindow, entityName, -1);
								}

								CRect rect = SCUserInterfaceManager.Instance().GetUIRect( current_gameObject.GetRenderElementRef().GetTouchRect() );
								
								rect.origin.x += rect.size.width/2.0f;
								rect.origin.y += rect.size.height/2.0f;

								// Decor points here come from the selected entity rather than the
								// placed object.
								SCUserDetailsManager.Instance.AddToDecorPoints(gameEntityRef.GetDecorPoint());
								
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowDecorPointsCollectingAnimation( rect.origin, gameEntityRef.GetDecorPoint() );
								
								SCUserDetailsManager.Instance.SpendCoins(priceCoins);
							}
						}
					}
				}
				
				// Every confirmed placement, from either family, hides the controls and clears the
				// current object.
				SCUserInterfaceManager.Instance().HidePlacementControls();
				
				SCGameObjectManager.Instance.ResetCurrentObject();
				
				//Plop the next tile for edit
				if(addedObjectType == SCGameEntityTypes.eSCGameEntityTypeDecorative
					&& (addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeSpecialPattern ||
					addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeSpecialPillar ||
					    addedObjectEntitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeSpecialPatternVertical))
				{
					// For special patterns, placing the same entity starts again at once, using
					// the still-selected entity's ID.
					SCUserInterfaceManager.Instance().AddNewGameObject(addedObjectType, 
					                                                   mSelectedGameEntity.GetEntityID());
				}
			}
			else
			{
				// Reached only when coins are short and none are in stock. The dialog shows the
				// possibly discounted price and calls back into the UI scene's buy handler.
				SCUserInterfaceScene	_uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				
				_uiScene.ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins,
				                                 (uint)priceCoins,
				                                 new CSelectorWithParam(
					_uiScene.BuyButtonTappedForConfirmingPlacement),
				                                 null
				                                 );
			}
		}

		#endregion
	}
}
