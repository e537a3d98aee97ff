using UnityEngine;
using System;
using Neuron;
using NativeAlert;

namespace StarChef
{
	public partial class SCGameObjectManager
	{
		#region Public Methods

		/// <summary>
		/// Resolves a tap on mCurrentObject in a friend's scene and returns true only when the
		/// collectible, store or help-request branch consumed it; the parking-lot branch acts but
		/// leaves the result false. The current object is reset before returning whenever one was
		/// present.
		/// </summary>
		public bool HandleGameObjectTouchEndedInFriendScene( CPoint inTouchPoint )
		{
			// Stays false when there is no current object, for store subtypes other than the
			// ingredient store, and for entity types that match no branch.
			bool lObjectFound = false;

			if( null != mCurrentObject )
			{
				// Type, subtype and id are read into locals up front because the collectible
				// branch unregisters and resets mCurrentObject, while the checks that follow still
				// run on these saved values.
				SCGameEntity lGameEntity = mCurrentObject.GetGameEntityRef();
				SCGameEntityTypes lEntityType = lGameEntity.GetEntityType();
				uint lEntitySubType = lGameEntity.GetEntitySubType();
				// The entity id is narrowed to int so that it can be compared with the vehicle ids
				// in the parking-lot branch.
				int lItemId = (int)lGameEntity.GetEntityID();


				// Collectibles can be picked up only while the manager is in its Idle state; in
				// any other state a house tile falls through to the later checks and matches none
				// of them.
				if(mGameObjectManagerState == (int)SCGameObjectManagerStates.Idle )
				{
					if( lEntityType == SCGameEntityTypes.eSCGameEntityTypeTerrain )
					{
						// Only the two house terrain subtypes hold a collectible; other terrain
						// reaches the parking-lot check below.
						if( lEntitySubType == (int)SCTerrainSubTypes.eSCTerrainTypeHouseGeomertic || lEntitySubType == (int)SCTerrainSubTypes.eSCTerrainTypeHouseProp )
						{
 							SCAudioManager.SC_PLAY_SFX( "harp_flourish_01" );

							// Shows the collectible dialog for this object's collectible id,
							// tagged with the friend-visiting task.
							SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCollectibleCollectedDialog( (uint)mCurrentObject.GetCollectibleId(), 0, true, false, (int)SCCollectibleTasks.eSCCollectibleFriendVisiting );
							// Count and time are both updated from the object's collectible task,
							// so they must run before UnregisterGameObject and ResetCurrentObject
							// drop the object.
							SCCollectiblesConfigManager.Instance().UpdateCollectibleCount( (SCCollectibleTasks)mCurrentObject.GetCollectibleTask(), 1 );
							SCCollectiblesConfigManager.Instance().UpdateCollectibleTime((SCCollectibleTasks)mCurrentObject.GetCollectibleTask(), SCGameTimeManager.Instance().GetCurrentTime() );

							// Removing the object from the manager keeps the same collectible from
							// being picked up again by a later tap.
							this.UnregisterGameObject( mCurrentObject );
							this.ResetCurrentObject();

							lObjectFound = true;
						}
					}
				}

				// Only the ingredient store opens a UI here; other store subtypes fall to the
				// final reset with the result still false.
				if( lEntityType == SCGameEntityTypes.eSCGameEntityTypeStore )
				{
					if ( lEntitySubType == (int)SCStoreTypes.eSCStoreTypeIngredientStore )
					{
						SCAudioManager.SC_PLAY_SFX( "sfx_store_tap" );

						// The store UI is opened for this store's object id.
						SCUserInterfaceManager.Instance().ShowIngredientStoreUIWithID(mCurrentObject.GetObjectID());

						ResetCurrentObject();
						lObjectFound = true;
					}
				}
				else if( lEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems || ( lEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance && (lEntitySubType == 1 ||
					lEntitySubType == 5) ) )
				{
					// Farm items always land here, and appliances only when their subtype is 1 or
					// 5.
					SCAudioManager.SC_PLAY_SFX( "sfx_store_tap" );

					// Check if there is a help request for the item
					SCHelpRequest lHelpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor( mCurrentObject.GetObjectID(), 0, 0 );
					// Slot 0 is tried first for every object. When an appliance has no request
					// there, the loop scans slots 1 up to eSCApplianceMaxSlot minus one and keeps
					// the first slot that has one; farm items only ever check slot 0.
					int lItemSubIndex = 0;

					if( null == lHelpRequest && lEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance )
					{						
						for( int lLoop = 1; lLoop < (int)SCApplianceType.eSCApplianceMaxSlot; ++ lLoop )
						{
							lHelpRequest = SCHelpRequestManager.Instance.GetHelpRequestFor( mCurrentObject.GetObjectID(), lLoop, 0 );
						
							if( null != lHelpRequest )
							{
								// The slot found is passed to DoHelpForObject, so the help is
								// applied to the same slot whose request was found.
								lItemSubIndex = lLoop;
								break;
							}
						}
					}

					// A request that is already served is skipped, so a second tap on the same
					// object gives no further XP through this block.
					if( null != lHelpRequest && lHelpRequest.mRequestState != SCHelpRequestState.eSCHelpRequestStateServed)
					{
						// Mark the item as helped
						SCHelpRequestManager.Instance.DoHelpForObject( mCurrentObject.GetObjectID(), lItemSubIndex, 0 );

						//Update help count
						SCFriendInfoManager.Instance.AddHelpedCount( SCUserStateManager.Instance.GetGameId(), (int)lHelpRequest.mRequestType);

						// Remove help icon
						RemoveHelpIcon( mCurrentObject.GetObjectID() );	

						// The game objects are re-checked against the request list only after the
						// help is recorded and the icon removed, so the refresh sees the request
						// as handled.
						SCHelpRequestManager.Instance.CheckAndUpdateGameObjectForHelpRequests();

						// Change the item state to just helped
						if( lEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
						{
							// A helped farm item jumps straight to its entity's mature state with
							// one product, and its state timer restarts from the current game
							// time.
							mCurrentObject.SetObjectState( (SCGameObjectStates)lGameEntity.GetMatureState() );
							mCurrentObject.SetProductCount(1);
							mCurrentObject.SetObjectStateStartTime( SCGameTimeManager.Instance().GetCurrentTime() );
							// Called after state, count and start time are set, so the object's
							// visuals follow the new values.
							mCurrentObject.UpdateToCurrentState();
						}

                        // The same XP value from the game variables config both drives the fall
                        // animation and is added to the user.
                        int lXPtoReward = SCGameVariablesConfigManager.Instance().GetHelpRequestServeXPForLevel();

                        mTilemapScene.ShowXPFallAnimationFrom( mCurrentObject.GetObjectID(), lXPtoReward, 5 );
						SCUserDetailsManager.Instance.AddXP( lXPtoReward );
					}

                    // This tutorial check does not depend on the help-request block above, so on
                    // the same tap both can run and each adds XP.
                    if( SCTutorialManager.Instance().GetIsTutorialActive() &&
                        SCTutorialManager.Instance().GetCurrentTutorialNumber() == (int)SCTutorialNumbers.MATT_HELP_REQ )
                    {
						// Removes the icon and awards XP even when no help request was found for
						// the object.
						RemoveHelpIcon( mCurrentObject.GetObjectID() );	

						int lXPtoReward = SCGameVariablesConfigManager.Instance().GetHelpRequestServeXPForLevel();

                        mTilemapScene.ShowXPFallAnimationFrom( mCurrentObject.GetObjectID(), lXPtoReward, 5 );
						
						SCUserDetailsManager.Instance.AddXP( lXPtoReward );

                        // Records on the user that this tutorial help step is done.
                        SCUserDetailsManager.Instance.SetHasCompletedMattHelpReq( true );

                        // Credits the help to a fixed friend id with a fixed request-type value,
                        // not to the current user's game id.
                        SCFriendInfoManager.Instance.AddHelpedCount("bot1", 2);

                        // Hooking tutorial
                        SCTutorialManager.Instance().GetTutorialHandler().ApplianceTapInFriendSceneCallback();
                    }
					// This branch resets the object and reports the tap as consumed whether or not
					// a help request was served.
					ResetCurrentObject();
					
					lObjectFound = true;
				}
				else if( lEntityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && lEntitySubType == (int)SCTerrainSubTypes.eSCTerrainTypeParkingLot )
				{
					//This is Vehicle Objects
					if( lItemId == ((int)SCGameObjectIDs.eGameEntityIDVehicleCatering) || lItemId == ((int)SCGameObjectIDs.eGameEntityIDVehicleAgency) )
					{
						// Direct cast: the object behind a vehicle id is expected to be an
						// SCVehicle, and any other type throws InvalidCastException here.
						SCVehicle lVehicleObject = (SCVehicle)mCurrentObject;
						
						// Only a vehicle that is currently parked reacts to the tap.
						if( lVehicleObject.IsParkOn() )
						{
							// The tile position is the vehicle's corner, so half its dimension is
							// subtracted. For example, at tile (20, 30) with dimension 4 by 2, the
							// point moves to (18, 29).
							CPoint tileCoords = mCurrentObject.GetTilePosition();
							
							// Vehicle is placed at corner of its dimensions
							CSize size = ((SCTiledGameEntity)lGameEntity).GetDimension();
							tileCoords.x -= size.width / 2;
							tileCoords.y -= size.height / 2;
							
							SCTileMapScene tileMapScene = GetTileMapScene();
							CTileMap tileMap = tileMapScene.GetTileMapInfo();
							CPoint	currentMapPos, screenPoint;
							
							// Tile coordinate to map position to screen point, so the catering
							// order scene can be anchored where the vehicle sits on screen.
							currentMapPos = tileMap.PositionForTileCoord(tileCoords);
							screenPoint = tileMapScene.GetScreenPoint(currentMapPos);
							
							// The vehicle is unparked before the help-request check, so it leaves
							// even when no order scene is shown.
							lVehicleObject.SetParkOff();

							// The XP arc type starts at 0 and stays 0 when the item id matches
							// neither check below.
							int lXPtype = 0;
							if( lItemId == (int)SCGameObjectIDs.eGameEntityIDVehicleAgency )
							{
								lXPtype = (int)SCXPArcType.eXPArcVehicle_Agency;
							}
							else if( lItemId == 10114 )
							{
								lXPtype = (int)SCXPArcType.eXPArcVehicle_Catering;
							}

							// The arc type value is passed to the help request manager as the
							// object id to test, and the order scene opens only when that returns
							// true.
							if( SCHelpRequestManager.Instance.IsThereAnyHelpReqForObjectId( lXPtype ) )
							{
								SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringOrderScene(screenPoint, lXPtype);
							}
						}

					}
				}
				
				// Runs on every path that had a current object, including branches that already
				// reset it.
				ResetCurrentObject();
			}
						
			return lObjectFound;
		}

		/// <summary>
		/// Marks the object with the given id as the selected replaceable pattern, decides whether
		/// replacement may begin at once, informs the tile-map scene, and switches the manager to
		/// Replace mode.
		/// </summary>
		public void SelectedReplacableObject( uint inSelectedObjectID )
		{
			// Cleared first, so any subtype that matches no branch, or has no rearrange selection,
			// leaves replacement off.
			mCanReplaceObject = false;
			
			// The id must map to a registered object, because the result is dereferenced without a
			// null check.
			SCGameObject lSelectedRepGameObject = GetGameObjectFromId( inSelectedObjectID );
			SCGameEntity lSelectedGameEntity = lSelectedRepGameObject.GetGameEntityRef();
			
			SCGameEntityTypes lGameEntityType			= lSelectedGameEntity.GetEntityType();
			uint 			  lGameEntitySubType		= lSelectedGameEntity.GetEntitySubType();
						
			if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				(lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall || 
					lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall ) )
			{
				// A value of 0 means no plain wall is selected to rearrange, and in that case
				// replacement stays off.
				uint lSelectedObjectIDToRearrange = SCWallManager.Instance.GetSelectedObjectIDToRearrange();

				if( lSelectedObjectIDToRearrange != 0 )
				{
					// Because of the short-circuit, the cast result is only used when the ids
					// differ. For example, with selection 42, tapping 42 enables replacement;
					// tapping 57 enables it only if 57 reports a modified special pattern.
					SCReplaceableObject lReplaceObject = lSelectedRepGameObject as SCReplaceableObject;
					if( lSelectedObjectIDToRearrange == inSelectedObjectID || 
						lReplaceObject.GetIsSpecialPatternModified() )
					{
						mCanReplaceObject = true;
					}
				}
			}
			else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				      (lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall || 
						lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall ) )
			{
				// Same rule as the plain wall branch, but read from the kitchen wall selection in
				// SCWallManager.
				uint lSelectedObjectIDToRearrange = SCWallManager.Instance.GetSelectedKitchenObjectIDToRearrange();

				if( lSelectedObjectIDToRearrange != 0 )
				{
					SCReplaceableObject lReplaceObject = lSelectedRepGameObject as SCReplaceableObject;
					if( lSelectedObjectIDToRearrange == inSelectedObjectID || 
						lReplaceObject.GetIsSpecialPatternModified() )
					{
						mCanReplaceObject = true;
					}
				}
			}
			else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				      (lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall || 
						lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall ) )
			{
				// Same rule again, using the garden wall selection.
				uint lSelectedObjectIDToRearrange = SCWallManager.Instance.GetSelectedGardenObjectIDToRearrange();

				if( lSelectedObjectIDToRearrange != 0 )
				{
					SCReplaceableObject lReplaceObject = lSelectedRepGameObject as SCReplaceableObject;
					if( lSelectedObjectIDToRearrange == inSelectedObjectID || 
						lReplaceObject.GetIsSpecialPatternModified() )
					{
						mCanReplaceObject = true;
					}

				}
			}
			else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				      (lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor || 
						lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor ) )
			{
				// Floors follow the same rule against SCFloorManager's plain floor selection.
				uint lSelectedObjectIDToRearrange = SCFloorManager.Instance.GetSelectedObjectIDToRearrange();

				if( lSelectedObjectIDToRearrange != 0 )
				{
					SCReplaceableObject lReplaceObject = lSelectedRepGameObject as SCReplaceableObject;
					if( lSelectedObjectIDToRearrange == inSelectedObjectID || 
						lReplaceObject.GetIsSpecialPatternModified() )
					{
						mCanReplaceObject = true;
					}
				}
			}
			else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				      (lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor || 
						lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor ) )
			{
				// Kitchen floors use SCFloorManager's kitchen selection.
				uint lSelectedObjectIDToRearrange = SCFloorManager.Instance.GetSelectedKitchenObjectIDToRearrange();

				if( lSelectedObjectIDToRearrange != 0 )
				{
					SCReplaceableObject lReplaceObject = lSelectedRepGameObject as SCReplaceableObject;
					if( lSelectedObjectIDToRearrange == inSelectedObjectID || 
						lReplaceObject.GetIsSpecialPatternModified() )
					{
						mCanReplaceObject = true;
					}

				}
			}
			else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				      (lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor || 
						lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor ) )
			{
				// Garden floors use SCFloorManager's garden selection.
				uint lSelectedObjectIDToRearrange = SCFloorManager.Instance.GetSelectedGardenObjectIDToRearrange();

				if( lSelectedObjectIDToRearrange != 0 )
				{
					SCReplaceableObject lReplaceObject = lSelectedRepGameObject as SCReplaceableObject;
					if( lSelectedObjectIDToRearrange == inSelectedObjectID || 
						lReplaceObject.GetIsSpecialPatternModified() )
					{
						mCanReplaceObject = true;
					}
				}
			}

			//Object Selected Callback
			mTilemapScene.ObjectSelectedOfType( lSelectedRepGameObject.GetGameEntityRef () );

			// The mode is switched to Replace on every call, whether or not mCanReplaceObject was
			// set.
			mGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.Replace;
		}
		#endregion
		
		#region Private Methods
		/// <summary>
		/// Called when a touch starts on mCurrentObject. For any of the twelve wall and floor
		/// subtypes it stores the touch-to-object offset; other objects leave the offset unchanged.
		/// mCurrentObject must be non-null.
		/// </summary>
		private bool HandleTouchBeginForReplaceableObject( CPoint inTouchPoint )
		{
			bool lIsTouchActive = false;
			
			SCGameEntity lNewGameEntity = mCurrentObject.GetGameEntityRef();
			uint lNewGameEntitySubType = lNewGameEntity.GetEntitySubType();
			
			if( lNewGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
			   ( lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall || 
			    lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall ||
					lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall ||
				lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor ||
			    lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor ||
					lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor ||
				lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall ||
					lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall ||
					lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall ||
			    lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor ||
					lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor ||
					lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor) )
			{
				// The move handler adds this offset to each map-space touch point, so probing
				// starts from the spot the touch grabbed and not from the object's origin.
				mObjectTouchPointOffset  =  CalculateObjectTouchPointOffset(inTouchPoint);
			}
			
			return lIsTouchActive;
		}
		
		/// <summary>
		/// While replacement is allowed, picks the wall or floor under the dragged touch and makes
		/// it the current selection, applying a special pattern at once when the scene's selected
		/// entity is special. It returns true whenever the current object and the scene's selected
		/// entity are in the same area family, whether or not a target was hit.
		/// </summary>
		private bool HandleTouchMovedForReplaceableObject( CPoint inTouchPoint )
		{
			bool lObjectFound = false;
			
			// mCanReplaceObject is set by SelectedReplacableObject and cleared again by the touch
			// end handler.
			if( mCanReplaceObject == true )
			{
				CTileMap lTileMap = mTilemapScene.GetTileMapInfo();
				
				SCGameEntity lNewGameEntity = mCurrentObject.GetGameEntityRef();
				// lNewGameEntity belongs to the object under the touch, while lGameEntity is the
				// entity the tile-map scene reports as selected; both are dereferenced without
				// null checks.
				SCGameEntity lGameEntity = mTilemapScene.GetSelectedGameEntity();
				
				SCGameEntityTypes lNewGameEntityType		= lNewGameEntity.GetEntityType();
				uint 			  lNewGameEntitySubType		= lNewGameEntity.GetEntitySubType();
				
				SCGameEntityTypes lGameEntityType			= lGameEntity.GetEntityType();
				uint 			  lGameEntitySubType		= lGameEntity.GetEntitySubType();
	    
				if( lNewGameEntityType	 == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				    ( lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall || 
				      lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall ) )
				{
					// The scene's selection must also be a plain wall or plain special wall,
					// otherwise the move is ignored and false is returned.
					if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall	||
			            lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall )
					{ 
                        // While the touch is still inside the current object's touch rect there is
                        // no new target, so probing is skipped but the move is still reported as
                        // handled.
                        if (!CGeometry.CRectContainsPoint(mCurrentObject.GetRenderElementRef().GetTouchRect(), inTouchPoint))
						{
							// The screen touch is turned into map space and shifted by the offset
							// stored at touch begin before it is converted to a tile.
							CPoint pt = mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint,false);
							pt.x += mObjectTouchPointOffset.x;
							pt.y += mObjectTouchPointOffset.y;

							// Runs 14 probes, xoffset 7 down to -6, shifting x and y by the same
							// amount so they walk a diagonal line. For example, tile (10, 12) is
							// probed from (17, 19) to (4, 6).
							for( int xoffset = 7; xoffset > -7; --xoffset )
							{
								CPoint newTileCoords = lTileMap.TileCoordForPosition (pt);
								newTileCoords.x += xoffset;
								newTileCoords.y += xoffset;
								
								// Walls are looked up on the object layer; a tile with no wall
								// gives an id that maps to no SCWallObject, so the as-cast below
								// yields null and the probe is skipped.
								int lObjectID = SCObjectLayerManager.Instance.GetObjectIdForCoordinate( newTileCoords, SCGameObjectLayer.eGameObjectLayerObject, 3 );
								SCGameObject lGameObject = GetGameObjectFromId( (uint)lObjectID );
								
								SCWallObject lSelectedWallObject = lGameObject as SCWallObject; 
								
								// Hidden walls and the object already being dragged are not valid
								// targets.
								if( null != lSelectedWallObject && 
									true == lSelectedWallObject.GetRenderElementRef().IsVisible() &&
									lSelectedWallObject.GetObjectID () != mCurrentObject.GetObjectID () )
								{
									uint lSelectedGameEntitySubType = lSelectedWallObject.GetGameEntityRef().GetEntitySubType();
									
									if( lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall ||
						                lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall )
									{
										// With a base pattern selected the loop does not break, so
										// each later matching probe overrides the selection and
										// the last match along the diagonal wins.
										SetCurrentSelectedGameObject( lSelectedWallObject );
							
										if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
									       lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall )
										{							
											// A special wall is applied right away on the first
											// match, and the break stops further probes from
											// selecting a different wall.
											SCWallManager.Instance.ReplaceWithSpecialWall( mCurrentObject );
											lObjectFound = true;
											break;
										}
									}
								}
							}
						}//Touching outside bound

						// Set for any move where both entities are in the plain wall family, even
						// when no probe found a wall.
						lObjectFound = true;
					}
				}
				else if( lNewGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				      ( lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall || 
				      lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall ) )
				{
					// Same diagonal probe as the plain wall branch, restricted to kitchen walls
					// and kitchen special walls on both sides.
					if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall	||
			            lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall )
					{
                        if (!CGeometry.CRectContainsPoint(mCurrentObject.GetRenderElementRef().GetTouchRect(), inTouchPoint))
						{
							CPoint pt = mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint,false);
							pt.x += mObjectTouchPointOffset.x;
							pt.y += mObjectTouchPointOffset.y;

							for( int xoffset = 7; xoffset > -7; --xoffset )
							{
								CPoint newTileCoords = lTileMap.TileCoordForPosition (pt);
								newTileCoords.x += xoffset;
								newTileCoords.y += xoffset;
								
								int lObjectID = SCObjectLayerManager.Instance.GetObjectIdForCoordinate( newTileCoords, SCGameObjectLayer.eGameObjectLayerObject, 3 );
								SCGameObject lGameObject = GetGameObjectFromId( (uint)lObjectID );
								
								SCWallObject lSelectedWallObject = lGameObject as SCWallObject; 
								
								if( null != lSelectedWallObject && 
									true == lSelectedWallObject.GetRenderElementRef().IsVisible() &&
									lSelectedWallObject.GetObjectID () != mCurrentObject.GetObjectID () )
								{
									uint lSelectedGameEntitySubType = lSelectedWallObject.GetGameEntityRef().GetEntitySubType();
									
									if( lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall ||
						                lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall )
									{
										SetCurrentSelectedGameObject( lSelectedWallObject );
							
										if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
									       lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall )
										{							
											// The kitchen special pattern is applied on the first
											// matching kitchen wall.
											SCWallManager.Instance.ReplaceWithSpecialKitchenWall( mCurrentObject );
											lObjectFound = true;
											break;
										}
									}
								}
							}
						}//Touching outside bound

						lObjectFound = true;
					}
				}
				else if( lNewGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
					&& (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall 
					|| lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall ) )
				{
					// Same diagonal probe, restricted to garden walls and garden special walls.
					if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall	
					   || lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall )
					{
                        if (!CGeometry.CRectContainsPoint(mCurrentObject.GetRenderElementRef().GetTouchRect(), inTouchPoint))
						{
							CPoint pt = mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint,false);
							pt.x += mObjectTouchPointOffset.x;
							pt.y += mObjectTouchPointOffset.y;
							
							for( int xoffset = 7; xoffset > -7; --xoffset )
							{
								CPoint newTileCoords = lTileMap.TileCoordForPosition (pt);
								newTileCoords.x += xoffset;
								newTileCoords.y += xoffset;
								
								int lObjectID = SCObjectLayerManager.Instance.GetObjectIdForCoordinate( newTileCoords, SCGameObjectLayer.eGameObjectLayerObject, 3 );
								SCGameObject lGameObject = GetGameObjectFromId( (uint)lObjectID );
								
								SCWallObject lSelectedWallObject = lGameObject as SCWallObject; 
								
								if( null != lSelectedWallObject && 
									true == lSelectedWallObject.GetRenderElementRef().IsVisible() &&
									lSelectedWallObject.GetObjectID () != mCurrentObject.GetObjectID () )
								{
									uint lSelectedGameEntitySubType = lSelectedWallObject.GetGameEntityRef().GetEntitySubType();
									
									if( lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall ||
						                lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall )
									{
										SetCurrentSelectedGameObject( lSelectedWallObject );
							
										if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
									       lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall )
										{							
											// The garden special pattern is applied on the first
											// matching garden wall.
											SCWallManager.Instance.ReplaceWithSpecialGardenWall( mCurrentObject );
											lObjectFound = true;
											break;
										}
									}
								}
							}
						}//Touching outside bound

						lObjectFound = true;
					}
				}
				else if( lNewGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
		             && (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor 
		             || lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor ) )
				{
					// Floors are probed differently from walls: one tile under the touch on the
					// base layer, with no diagonal scan.
					if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor	
		               || lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor )
					{
                        if (!CGeometry.CRectContainsPoint(mCurrentObject.GetRenderElementRef().GetTouchRect(), inTouchPoint))
						{
							CPoint pt = mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint,false);
							pt.x += mObjectTouchPointOffset.x;
							pt.y += mObjectTouchPointOffset.y;
							
							CPoint newTileCoords = lTileMap.TileCoordForPosition (pt);						
							
							// The base layer is queried here because floors are found there rather
							// than on the object layer that walls use.
							int lObjectID = SCObjectLayerManager.Instance.GetObjectIdForCoordinate( newTileCoords, SCGameObjectLayer.eGameObjectLayerBase, 3 );
							SCGameObject lGameObject = GetGameObjectFromId( (uint)lObjectID );
							
							SCFloorObject lSelectedFloorObject = lGameObject as SCFloorObject; 
							
							if( null != lSelectedFloorObject && 
								true == lSelectedFloorObject.GetRenderElementRef().IsVisible() &&
								lSelectedFloorObject.GetObjectID () != mCurrentObject.GetObjectID () )
							{
								uint lSelectedGameEntitySubType = lSelectedFloorObject.GetGameEntityRef().GetEntitySubType();
								
								//Check if different type of item is being touched
								SCGameEntity lTouchedGameEntity = lGameObject.GetGameEntityRef();							

								// The touched floor's own entity must be placeable at that tile
								// before it can become the selection.
								if( true == CanPlaceItemWithEntityAtCoordinate( lTouchedGameEntity, newTileCoords ) )
								{						
									if( lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor ||
						                lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor )
									{
										SetCurrentSelectedGameObject( lSelectedFloorObject );
							
										if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
									       lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor )
										{	
											// There is no loop in the floor branches, so no break
											// is needed after the special floor is applied.
											SCFloorManager.Instance.ReplaceWithSpecialFloor( mCurrentObject );
											lObjectFound = true;
										}
									}
								}
							}
						}//Touching outside bound

						lObjectFound = true;
					}
				}
				else if( lNewGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				      ( lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor || 
				      lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor ) )
				{
					// Kitchen floor version of the single-tile base-layer probe above.
					if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor	||
			            lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor )
					{
                        if (!CGeometry.CRectContainsPoint(mCurrentObject.GetRenderElementRef().GetTouchRect(), inTouchPoint))
						{
							CPoint pt = mTilemapScene.renderElement.GetTransformedPoint(inTouchPoint,false);
							pt.x += mObjectTouchPointOffset.x;
							pt.y += mObjectTouchPointOffset.y;
							
							CPoint newTileCoords = lTileMap.TileCoordForPosition (pt);						
							
							int lObjectID = SCObjectLayerManager.Instance.GetObjectIdForCoordinate( newTileCoords, SCGameObjectLayer.eGameObjectLayerBase, 3 );
							SCGameObject lGameObject = GetGameObjectFromId( (uint)lObjectID );
							
							SCFloorObject lSelectedFloorObject = lGameObject as SCFloorObject; 
							
							if( null != lSelectedFloorObject && 
								true == lSelectedFloorObject.GetRenderElementRef().IsVisible() &&
								lSelectedFloorObject.GetObjectID () != mCurrentObject.GetObjectID () )
							{
								uint lSelectedGameEntitySubType = lSelectedFloorObject.GetGameEntityRef().GetEntitySubType();
								
								//Check if different type of item is being touched
								SCGameEntity lTouchedGameEntity = lGameObject.GetGameEntityRef();							

								if( true == CanPlaceItemWithEntityAtCoordinate( lTouchedGameEntity, newTileCoords ) )
								{						
									if( lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor ||
						                lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor )
									{
										SetCurrentSelectedGameObject( lSelectedFloorObject );
							
										if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
									       lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor )
										{	
											SCFloorManager.Instance.ReplaceWithSpecialKitchenFloor( mCurrentObject );
											lObjectFound = true;
										}
									}
								}
							}
						}//Touching outside bound

						lObjectFound = true;
					}
				}
				else if( lNewGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
					&& (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor 
					|| lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor ) )
				{
					// Garden floor version of the single-tile base-layer probe above.
					if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor	
						|| lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor )
					{
                        if (!CGeometry.CRectContainsPoint(mCurrentObject.GetRenderElementRef().GetTouchRect(), inTouchPoint))
						{
							CPoint pt = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
							pt.x += mObjectTouchPointOffset.x;
							pt.y += mObjectTouchPointOffset.y;

							CPoint newTileCoords = lTileMap.TileCoordForPosition (pt);						
							
							int lObjectID = SCObjectLayerManager.Instance.GetObjectIdForCoordinate( newTileCoords, SCGameObjectLayer.eGameObjectLayerBase, 3 );
							SCGameObject lGameObject = GetGameObjectFromId( (uint)lObjectID );
							
							SCFloorObject lSelectedFloorObject = lGameObject as SCFloorObject; 
							
							if( null != lSelectedFloorObject && 
								true == lSelectedFloorObject.GetRenderElementRef().IsVisible() &&
								lSelectedFloorObject.GetObjectID () != mCurrentObject.GetObjectID () )
							{
								uint lSelectedGameEntitySubType = lSelectedFloorObject.GetGameEntityRef().GetEntitySubType();
								
								//Check if different type of item is being touched
								SCGameEntity lTouchedGameEntity = lGameObject.GetGameEntityRef();							

								if( true == CanPlaceItemWithEntityAtCoordinate( lTouchedGameEntity, newTileCoords ) )
								{						
									if( lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor ||
						                lSelectedGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor )
									{
										SetCurrentSelectedGameObject( lSelectedFloorObject );
							
										if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
									       lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor )
										{	
											SCFloorManager.Instance.ReplaceWithSpecialGardenFloor( mCurrentObject );
											lObjectFound = true;
										}
									}
								}
							}
						}//Touching outside bound

						lObjectFound = true;
					}
				}
			}
			else
			{
				// When replacement is not allowed, a pending temporary object is restored as the
				// selection, then released and cleared, and the move reports false.
				if( mTempReplaceableObject != null )
				{
					SetCurrentSelectedGameObject( mTempReplaceableObject );
				
					mTempReplaceableObject.Release();
					mTempReplaceableObject = null;
				
					lObjectFound = false;
				}
			}
			
			return lObjectFound;
		}
		
		/// <summary>
		/// Finishes a replacement drag. If replacement was not allowed at touch start, it applies
		/// the scene's selected pattern to mCurrentObject by subtype pair and returns true;
		/// otherwise it only clears mCanReplaceObject and returns false.
		/// </summary>
		public bool HandleTouchEndForReplaceableObject( CPoint inTouchPoint )
		{
			bool lIsTouchActive = false;

			// The flag is cleared in the else branch, so the touch sequence that follows a
			// selection with permission ends without a replacement here.
			if( mCanReplaceObject == false )	
			{	
				bool lFoundObject = false;
				
				SCGameEntity lNewGameEntity = mCurrentObject.GetGameEntityRef();
				// As in the move handler, the scene's selected entity and the current object's
				// entity must both be non-null.
				SCGameEntity lGameEntity = mTilemapScene.GetSelectedGameEntity();

				SCGameEntityTypes lNewGameEntityType		= lNewGameEntity.GetEntityType();
				uint 			  lNewGameEntitySubType		= lNewGameEntity.GetEntitySubType();
				
				SCGameEntityTypes lGameEntityType			= lGameEntity.GetEntityType();
				uint 			  lGameEntitySubType		= lGameEntity.GetEntitySubType();								

				if( lGameEntityType		 == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
				    lNewGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative )
				{					
					// Base patterns only replace the same base subtype. A plain special wall
					// dropped with a plain wall selected matches no branch and nothing changes.
					if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall && lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall )
					{	
						SCWallManager.Instance.ReplaceWallBasePattern( mCurrentObject );	
					}						
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall 
						&& lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall )
					{			
						SCWallManager.Instance.ReplaceKitchenWallBasePattern( mCurrentObject );	
					}	
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall 
						&& lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall )
					{			
						SCWallManager.Instance.ReplaceGardenWallBasePattern( mCurrentObject );	
					}						
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor 
						&& lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor )
					{			
						SCFloorManager.Instance.ReplaceFloorBasePattern( mCurrentObject );				
					}	
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor 
						&& lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor )
					{			
						SCFloorManager.Instance.ReplaceKitchenFloorBasePattern( mCurrentObject );				
					}	
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor 
						&& lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor )
					{			
						SCFloorManager.Instance.ReplaceGardenFloorBasePattern( mCurrentObject );				
					}	
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall 
						&& (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall 
						|| lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall ) ) 
					{
						// Special patterns accept either the base or the special subtype of the
						// same area, as shown by this kitchen special wall onto a kitchen wall or
						// kitchen special wall.
						SCWallManager.Instance.ReplaceWithSpecialKitchenWall( mCurrentObject );
					}	
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall 
						&& (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall 
						|| lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall ) ) 
					{
						SCWallManager.Instance.ReplaceWithSpecialGardenWall( mCurrentObject );
					}	
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall 
						&& (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall || 
							lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall) )
					{
						// Plain special wall onto a plain wall or plain special wall.
						SCWallManager.Instance.ReplaceWithSpecialWall( mCurrentObject );
					}	
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor 
						&& (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor || 
							lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor) )
					{
						// Plain special floor onto a plain floor or plain special floor.
						SCFloorManager.Instance.ReplaceWithSpecialFloor( mCurrentObject );
					}
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor 
						&& (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor 
						|| lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor) )
					{
						SCFloorManager.Instance.ReplaceWithSpecialKitchenFloor( mCurrentObject );
					}
					else if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor 
						&& (lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor 
						|| lNewGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor) )
					{
						SCFloorManager.Instance.ReplaceWithSpecialGardenFloor( mCurrentObject );
					}
				}
				
				if( true == lFoundObject )
				{
					if( mTempReplaceableObject != null )
					{
						SetCurrentSelectedGameObject( mTempReplaceableObject );
						
						mTempReplaceableObject.Release();
						mTempReplaceableObject = null;
					}
				}
				else
				{
					// Any pending temporary object is released and cleared without being restored
					// as the selection.
					if( mTempReplaceableObject != null )
					{
						mTempReplaceableObject.Release();
						mTempReplaceableObject = null;
					}					
				}
				
				// Reported as active for every end handled while replacement was not allowed, even
				// when no subtype pair matched.
				lIsTouchActive = true;
			}
			else
			{
				mCanReplaceObject = false;
			}
			
			return lIsTouchActive;
		}
		
        /// <summary>
        /// Tells whether the object with the given id can take the pattern the tile-map scene has
        /// selected. It uses the same pairing as the touch end handler: a base pattern needs the
        /// same base subtype, and a special pattern accepts the base or special subtype of its
        /// area.
        /// </summary>
        public bool IsObjectValidForReplacement( uint inObjectID )
		{
			bool lObjectValid = false;
			
			SCGameObject lSelectedObject = this.GetGameObjectFromId( inObjectID );

			// An unknown id, or a missing entity on either side, returns false.
			if( null != lSelectedObject )
			{
				SCGameEntity lSelectedGameEntity = lSelectedObject.GetGameEntityRef();
				SCGameEntity lRearrangeGameEntity = mTilemapScene.GetSelectedGameEntity();
		
				if( null != lSelectedGameEntity && null != lRearrangeGameEntity )
				{
					SCGameEntityTypes 		 lSelectedEntityType	 = lSelectedGameEntity.GetEntityType();
					// Subtypes are cast to SCDecorativeSubTypes before the type check, which is
					// harmless because only decorative pairs are compared below.
					SCDecorativeSubTypes 	 lSelectedEntitySubType	 = (SCDecorativeSubTypes)(int)lSelectedGameEntity.GetEntitySubType();
					
					SCGameEntityTypes 		 lRearrangeEntityType	 = lRearrangeGameEntity.GetEntityType();
					SCDecorativeSubTypes 	 lRearrangeEntitySubType = (SCDecorativeSubTypes)(int)lRearrangeGameEntity.GetEntitySubType();
					
					if( lRearrangeEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && lSelectedEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative )
					{
						// For example, with the scene selecting a kitchen special wall, a kitchen
						// wall object is valid; with the scene selecting a kitchen wall, a kitchen
						// special wall object is not.
						if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeWall && lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeWall )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall 
							&& lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenWall
							&& lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenWall )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeFloor && lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeFloor )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor 
							&& lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor
							&& lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall 
							&& (lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeWall || 
								lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall ) )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall 
							&& (lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall
							|| lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall ) )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall 
							&& (lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenWall
							|| lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall ) )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor 
							&& (lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeFloor || 
								lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor ) )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor 
							&& (lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor
							|| lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor ) )
						{
							lObjectValid = true;
						}
						else if( lRearrangeEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor 
							&& (lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor
							|| lSelectedEntitySubType == SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor ) )
						{
							lObjectValid = true;
						}
					}
				}
			}
			
			return lObjectValid;
		}

		/// <summary>
		/// Handles a tap on a wall or floor while rearranging. When the matching area has no
		/// rearrange selection, tapping its special variant selects it; otherwise the tapped object
		/// is passed to the manager's set call.
		/// </summary>
		public bool HandleTouchEndToRearrangeReplaceableObject( CPoint inTouchPoint )
		{
			bool lObjectFound = false;
			
			if( null != mCurrentObject)
			{
				SCGameEntity lGameEntity = mCurrentObject.GetGameEntityRef();
				SCGameEntityTypes lGameEntityType = lGameEntity.GetEntityType();
				uint lGameEntitySubType = lGameEntity.GetEntitySubType();
	
				if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
					&& (lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeWall
					|| lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall ) )
				{
					// 0 means no plain wall is selected for rearranging yet.
					uint lObjectID = SCWallManager.Instance.GetSelectedObjectIDToRearrange();
				
					if( lObjectID == 0 )
					{
						// Tapping a base wall with nothing selected does nothing; only a special
						// wall starts a rearrange selection.
						if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialWall )
						{
							SCWallManager.Instance.SelectSpecialWallToRearrange( mCurrentObject.GetObjectID () );
						}
					}
					else 
					{				
						// Wall branches pass the tapped id even when it is the wall already
						// selected.
						SCWallManager.Instance.RearrangeModeSetSpecialWall( mCurrentObject.GetObjectID () );
					}
				}
				else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
					&& (lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenWall 
					|| lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall ) )
				{
					// Kitchen walls read the kitchen selection but call the same SCWallManager
					// select and set methods as plain walls.
					uint lObjectID = SCWallManager.Instance.GetSelectedKitchenObjectIDToRearrange();
				
					if( lObjectID == 0 )
					{
						if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialWall )
						{
							SCWallManager.Instance.SelectSpecialWallToRearrange( mCurrentObject.GetObjectID () );
						}	
					}
					else 
					{				
						SCWallManager.Instance.RearrangeModeSetSpecialWall( mCurrentObject.GetObjectID () );
					}
				}
				else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
					&& (lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenWall 
					|| lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall ) )
				{
					// Garden walls read the garden selection and use the same shared wall calls.
					uint lObjectID = SCWallManager.Instance.GetSelectedGardenObjectIDToRearrange();
				
					if( lObjectID == 0 )
					{
						if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialWall )
						{
							SCWallManager.Instance.SelectSpecialWallToRearrange( mCurrentObject.GetObjectID () );
						}
					}
					else 
					{				
						SCWallManager.Instance.RearrangeModeSetSpecialWall( mCurrentObject.GetObjectID () );
					}
				}
				else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
					&& ( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeFloor 
					|| lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor ) )
				{	
					// Floor branches use SCFloorManager in the same pattern as the wall branches.
					uint lObjectID = SCFloorManager.Instance.GetSelectedObjectIDToRearrange();
				
					if( lObjectID == 0 )
					{
						if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeSpecialFloor )
						{
							SCFloorManager.Instance.SelectSpecialFloorToRearrange( mCurrentObject.GetObjectID () );
						}
					}
					else if( lObjectID != mCurrentObject.GetObjectID () )
					{				
						SCFloorManager.Instance.RearrangeModeSetSpecialFloor( mCurrentObject.GetObjectID () );
					}
				}
				else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
					&& ( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenFloor 
					|| lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor ) )
				{	
					// Kitchen floors read the kitchen selection but use the same SCFloorManager
					// select and set calls as plain floors.
					uint lObjectID = SCFloorManager.Instance.GetSelectedKitchenObjectIDToRearrange();
				
					if( lObjectID == 0 )
					{
						if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeKitchenSpecialFloor )
						{
							SCFloorManager.Instance.SelectSpecialFloorToRearrange( mCurrentObject.GetObjectID () );
						}
					}
					else if( lObjectID != mCurrentObject.GetObjectID () )
					{				
						SCFloorManager.Instance.RearrangeModeSetSpecialFloor( mCurrentObject.GetObjectID () );
					}
				}
				else if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative 
					&& ( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenFloor 
					|| lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor ) )
				{	
					// Garden floors read the garden selection and use the same shared floor calls.
					uint lObjectID = SCFloorManager.Instance.GetSelectedGardenObjectIDToRearrange();
				
					if( lObjectID == 0 )
					{
						if( lGameEntitySubType == (int)SCDecorativeSubTypes.eSCDecorativeTypeGardenSpecialFloor )
						{
							SCFloorManager.Instance.SelectSpecialFloorToRearrange( mCurrentObject.GetObjectID () );
						}
					}
					else if( lObjectID != mCurrentObject.GetObjectID () )
					{				
						SCFloorManager.Instance.RearrangeModeSetSpecialFloor( mCurrentObject.GetObjectID () );
					}
				}
			}
			
			return lObjectFound;
		}
		#endregion
	};
}
