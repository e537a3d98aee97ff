/*
 * Handles redesign-mode editing of walls, floors and wall decoratives, and the unlocking of
 * terrain groups. While a touch moves, a selected wall, door or floor piece can be swapped for a
 * piece of the same family under the finger. Wall decoratives and pillars are snapped onto a
 * nearby wall as they are dragged and released. Default spots beside a wall are found for new
 * decoratives. Terrain unlock hooks reveal, create or activate objects by terrain group id. The
 * methods share mCurrentObject, mPreviousObject, mTempReplaceableObject and mCanReplaceObject,
 * which hold the current selection and its references, and they look objects up through
 * mGameObjectsMap and mTilemapScene.
 */
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
	public partial class SCGameObjectManager
	{
		/// <summary>
		/// Called while a touch moves during redesign. When mCanReplaceObject is set, it tries to
		/// swap the selected wall, door or floor piece for a piece of the same family under the
		/// finger. Otherwise it makes mTempReplaceableObject the selection again. Returns true when
		/// the current object belongs to one of the six handled families, even if no swap happened.
		/// Returns false when replacing is off or the object is of any other kind.
		/// </summary>
		public bool HandleTouchMovedToRearrangeReplaceableObject(Neuron.CPoint inTouchPoint)
		{
			bool retVal = false;
			if (mCanReplaceObject) {
				// Runs on every call with replacing on, before any family check. The current
				// object is put in redesign state even when the touch is still inside it.
				SetRedesignStateForObject (mCurrentObject);
				Neuron.CTileMap tileMap = mTilemapScene.GetTileMapInfo ();
				// Type and subtype are read once here, from the object selected on entry. All six
				// family blocks below test these saved values, not mCurrentObject, which may have
				// been swapped by an earlier block.
				SCGameEntity gameEntity = mCurrentObject.GetGameEntityRef ();
				SCGameEntityTypes entityType = gameEntity.GetEntityType ();
				uint entitySubType = gameEntity.GetEntitySubType ();
				// Family 1 is exterior walls and wall doors. A swap is attempted only after the
				// finger has left the current piece's touch rectangle.
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
					if (entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWall || entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeWallDoor) {
						Neuron.CRect currTouchRect = mCurrentObject.GetRenderElementRef ().GetTouchRect ();
						if (!Neuron.CGeometry.CRectContainsPoint (currTouchRect, inTouchPoint)) {
							// The touch is converted to scene space and shifted by
							// mObjectTouchPointOffset before it is mapped to a tile. Each of the
							// six blocks applies the same shift.
							Neuron.CPoint sceneTouchPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
							sceneTouchPoint.x += mObjectTouchPointOffset.x;
							sceneTouchPoint.y += mObjectTouchPointOffset.y;
							// Scans 14 tiles along the diagonal, at offsets +7 down to -6 on both
							// axes. For example, a touch on tile (20,15) probes (27,22) first and
							// (14,9) last. The loop never breaks, so each matching visible wall is
							// selected in turn, and the last match found stays selected.
							for (int i = 7; i > -7; i--) {
								Neuron.CPoint tileCoordinate = tileMap.TileCoordForPosition (sceneTouchPoint);
								tileCoordinate.x += i;
								tileCoordinate.y += i;
								// Walls and doors are looked up on the object layer. The floor
								// blocks below query the base layer instead.
								int objectId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate (tileCoordinate, SCGameObjectLayer.eGameObjectLayerObject, 3);
								SCGameObject replaceableObject = GetGameObjectFromId ((uint)objectId);
								// The 'as' cast yields null when the tile holds no object or holds
								// an object that is not a wall, and that tile is skipped.
								SCWallObject wallObject = replaceableObject as SCWallObject;
								if(wallObject != null){
									if (wallObject.GetRenderElementRef().IsVisible())
									{
										{
											uint replaceableObjectSubType = wallObject.GetGameEntityRef().GetEntitySubType();
											// Only a piece of the same family may replace the
											// current one. For example, a kitchen wall is never
											// picked while a main exterior wall is being dragged.
											if(replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWall || replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeWallDoor)
											{
												// This changes mCurrentObject, which is then read
												// again for the rearrange decision below.
												SetCurrentSelectedGameObject(wallObject);
												if(mCurrentObject != null)
												{
													SCGameEntity entity = mCurrentObject.GetGameEntityRef();
													SCGameEntityTypes entityTypeF = entity.GetEntityType();
													uint entitySubTypeF = entity.GetEntitySubType();
													
													if (entityTypeF == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
														if (entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWall ||
															entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeWallDoor ) {
															
															// A zero id from the wall manager means no rearrange
															// selection is pending. In that case only a door
															// starts a special-wall selection. A plain wall
															// leaves retVal false, so the placement control is
															// hidden and the redesign scene shown.
															uint objIdToRearrange = SCWallManager.Instance.GetSelectedObjectIDToRearrange();
															if(objIdToRearrange == 0)
															{
																if(entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeWallDoor)
																{
																	SCWallManager.Instance.SelectSpecialWallToRearrange(mCurrentObject.GetObjectID());
																	retVal = true;
																}
															}
															else{
																// When a selection is already pending, any wall or
																// door of this family is passed to the manager as
																// the new special wall.
																SCWallManager.Instance.RearrangeModeSetSpecialWall(mCurrentObject.GetObjectID());
																retVal = true;
															}
														}
													}
													
													// retVal is shared by all loop iterations and all
													// blocks. Once one tile has succeeded, later
													// iterations no longer hide the placement control.
													if (!retVal) {
														SCUserInterfaceManager.Instance().HidePlacementControlAndShowRedesignScene();
													}	
													else if (mPreviousObject != null) {
														// On success, the reference held in mPreviousObject
														// is released and the field cleared, so that
														// reference is released only once.
														mPreviousObject.Release ();
														mPreviousObject = null;
													}
												}
											}
										}
									}
								}
							}
						}
						// Set whenever the current object is in this family, whether or not the
						// touch left it or a swap took place.
						retVal = true;
					}
				}
				
				// Family 2 is kitchen exterior walls and kitchen doors. It follows the same flow
				// as family 1 but reads the kitchen pending id.
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) 
				{
					if (entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWallKitchen || entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeDoorKitchen) {
						Neuron.CRect currTouchRect = mCurrentObject.GetRenderElementRef ().GetTouchRect ();
						if (!Neuron.CGeometry.CRectContainsPoint (currTouchRect, inTouchPoint)) {
							Neuron.CPoint sceneTouchPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
							sceneTouchPoint.x += mObjectTouchPointOffset.x;
							sceneTouchPoint.y += mObjectTouchPointOffset.y;
							for (int i = 7; i > -7; i--) {
								Neuron.CPoint tileCoordinate = tileMap.TileCoordForPosition (sceneTouchPoint);
								tileCoordinate.x += i;
								tileCoordinate.y += i;
								int objectId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate (tileCoordinate, SCGameObjectLayer.eGameObjectLayerObject, 3);
								SCGameObject replaceableObject = GetGameObjectFromId ((uint)objectId);
								SCWallObject wallObject = replaceableObject as SCWallObject;
								if(wallObject != null){
									if (wallObject.GetRenderElementRef().IsVisible())
									{
										{
											uint replaceableObjectSubType = wallObject.GetGameEntityRef().GetEntitySubType();
											if(replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWallKitchen || replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeDoorKitchen)
											{
												SetCurrentSelectedGameObject(wallObject);
												if(mCurrentObject != null)
												{
													SCGameEntity entity = mCurrentObject.GetGameEntityRef();
													SCGameEntityTypes entityTypeF = entity.GetEntityType();
													uint entitySubTypeF = entity.GetEntitySubType();
													
													if (entityTypeF == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
														if (entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWallKitchen ||
															entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeDoorKitchen ) {
															
															// Kitchen pieces read their own pending id. Both
															// kitchen and main walls then go to the same
															// SelectSpecialWallToRearrange and
															// RearrangeModeSetSpecialWall calls.
															uint objIdToRearrange = SCWallManager.Instance.GetSelectedKitchenObjectIDToRearrange();
															if(objIdToRearrange == 0)
															{
																if(entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeDoorKitchen)
																{
																	SCWallManager.Instance.SelectSpecialWallToRearrange(mCurrentObject.GetObjectID());
																	retVal = true;
																}
															}
															else{
																SCWallManager.Instance.RearrangeModeSetSpecialWall(mCurrentObject.GetObjectID());
																retVal = true;
															}
														}
													}
													
													if (!retVal) {
														SCUserInterfaceManager.Instance().HidePlacementControlAndShowRedesignScene();
													}	
													else if (mPreviousObject != null) {
														mPreviousObject.Release ();
														mPreviousObject = null;
													}
												}
											}
										}
									}
								}
							}
						}
						retVal = true;
					}
				}
				
				// Family 3 is garden walls and garden doors. It follows the same flow and reads
				// the garden pending id from the wall manager.
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) 
				{
					if (entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWallGarden || entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeDoorGarden) {
						Neuron.CRect currTouchRect = mCurrentObject.GetRenderElementRef ().GetTouchRect ();
						if (!Neuron.CGeometry.CRectContainsPoint (currTouchRect, inTouchPoint)) {
							Neuron.CPoint sceneTouchPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
							sceneTouchPoint.x += mObjectTouchPointOffset.x;
							sceneTouchPoint.y += mObjectTouchPointOffset.y;
							for (int i = 7; i > -7; i--) {
								Neuron.CPoint tileCoordinate = tileMap.TileCoordForPosition (sceneTouchPoint);
								tileCoordinate.x += i;
								tileCoordinate.y += i;
								int objectId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate (tileCoordinate, SCGameObjectLayer.eGameObjectLayerObject, 3);
								SCGameObject replaceableObject = GetGameObjectFromId ((uint)objectId);
								SCWallObject wallObject = replaceableObject as SCWallObject;
								if(wallObject != null){
									if (wallObject.GetRenderElementRef().IsVisible())
									{
										{
											uint replaceableObjectSubType = wallObject.GetGameEntityRef().GetEntitySubType();
											if(replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWallGarden || replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeDoorGarden)
											{
												SetCurrentSelectedGameObject(wallObject);
												if(mCurrentObject != null)
												{
													SCGameEntity entity = mCurrentObject.GetGameEntityRef();
													SCGameEntityTypes entityTypeF = entity.GetEntityType();
													uint entitySubTypeF = entity.GetEntitySubType();
													
													if (entityTypeF == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
														if (entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWallGarden ||
															entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeDoorGarden ) {
															
															uint objIdToRearrange = SCWallManager.Instance.GetSelectedGardenObjectIDToRearrange();
															if(objIdToRearrange == 0)
															{
																if(entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeDoorGarden)
																{
																	SCWallManager.Instance.SelectSpecialWallToRearrange(mCurrentObject.GetObjectID());
																	retVal = true;
																}
															}
															else{
																SCWallManager.Instance.RearrangeModeSetSpecialWall(mCurrentObject.GetObjectID());
																retVal = true;
															}
														}
													}
													
													if (!retVal) {
														SCUserInterfaceManager.Instance().HidePlacementControlAndShowRedesignScene();
													}	
													else if (mPreviousObject != null) {
														mPreviousObject.Release ();
														mPreviousObject = null;
													}
												}
											}
										}
									}
								}
							}
						}
						retVal = true;
					}
				}
				
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) {

					// Family 4 is floors and special floors. Unlike the wall blocks, only the
					// single tile under the adjusted touch is tested, on the base layer, with no
					// diagonal scan.
					if (entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloor || entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorSpecial) {
						Neuron.CRect currTouchRect = mCurrentObject.GetRenderElementRef ().GetTouchRect ();
						if (!Neuron.CGeometry.CRectContainsPoint (currTouchRect, inTouchPoint)) {
							Neuron.CPoint sceneTouchPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
							sceneTouchPoint.x += mObjectTouchPointOffset.x;
							sceneTouchPoint.y += mObjectTouchPointOffset.y;
							Neuron.CPoint tileCoordinate = tileMap.TileCoordForPosition (sceneTouchPoint);
							int objectId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate (tileCoordinate, SCGameObjectLayer.eGameObjectLayerBase, 3);
							SCGameObject replaceableObject = GetGameObjectFromId ((uint)objectId);
							SCFloorObject floorObject = replaceableObject as SCFloorObject;
							if (floorObject != null && floorObject.GetRenderElementRef().IsVisible()) {
								{
									uint replaceableObjectSubType = floorObject.GetGameEntityRef ().GetEntitySubType ();
									if (replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloor || replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorSpecial) {

										// The floor swap handles references itself. The old
										// current object is released and the new floor retained,
										// instead of going through SetCurrentSelectedGameObject.
										if (mCurrentObject != null) {
											mCurrentObject.Release ();
											mCurrentObject = null;
										}
										mCurrentObject = floorObject;
										mCurrentObject.Retain ();


										// mCurrentObject was just assigned, so this branch runs
										// whenever the subtype check above passed.
										if (mCurrentObject != null) {
											SCGameEntity entity = mCurrentObject.GetGameEntityRef ();
											SCGameEntityTypes entityTypeF = entity.GetEntityType ();
											uint entitySubTypeF = entity.GetEntitySubType ();

											if (entityTypeF == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
												if (entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloor ||
												    entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorSpecial) {
													
													// Same rule as for walls. With no pending floor id,
													// only a special floor begins a selection. A plain
													// floor leaves retVal false, and the redesign scene
													// is shown again.
													uint objIdToRearrange = SCFloorManager.Instance.GetSelectedObjectIDToRearrange ();
													if(objIdToRearrange == 0)
													{
														if(entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorSpecial)
														{
															SCFloorManager.Instance.SelectSpecialFloorToRearrange(mCurrentObject.GetObjectID());
															retVal = true;
														}
													}
													else{
														SCFloorManager.Instance.RearrangeModeSetSpecialFloor(mCurrentObject.GetObjectID());
														retVal = true;
													}
												}
											}
											
											if (!retVal) {
												SCUserInterfaceManager.Instance().HidePlacementControlAndShowRedesignScene();
											}	
											else if (mPreviousObject != null) {
												mPreviousObject.Release ();
												mPreviousObject = null;
											}
										}
									}
								}
							}
						}
						retVal = true;
					}
				}

				if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) {

					// Family 5 is kitchen floors. It is handled like family 4 but reads the
					// kitchen pending id from the floor manager.
					if (entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorKitchen || entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorKitchenSpecial) {
						Neuron.CRect currTouchRect = mCurrentObject.GetRenderElementRef ().GetTouchRect ();
						if (!Neuron.CGeometry.CRectContainsPoint (currTouchRect, inTouchPoint)) {
							Neuron.CPoint sceneTouchPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
							sceneTouchPoint.x += mObjectTouchPointOffset.x;
							sceneTouchPoint.y += mObjectTouchPointOffset.y;
							Neuron.CPoint tileCoordinate = tileMap.TileCoordForPosition (sceneTouchPoint);
							int objectId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate (tileCoordinate, SCGameObjectLayer.eGameObjectLayerBase, 3);
							SCGameObject replaceableObject = GetGameObjectFromId ((uint)objectId);
							SCFloorObject floorObject = replaceableObject as SCFloorObject;
							if (floorObject != null && floorObject.GetRenderElementRef().IsVisible()) {
								{
									uint replaceableObjectSubType = floorObject.GetGameEntityRef ().GetEntitySubType ();
									if (replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorKitchen || replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorKitchenSpecial) {

										if (mCurrentObject != null) {
											mCurrentObject.Release ();
											mCurrentObject = null;
										}
										mCurrentObject = floorObject;
										mCurrentObject.Retain ();


										if (mCurrentObject != null) {
											SCGameEntity entity = mCurrentObject.GetGameEntityRef ();
											SCGameEntityTypes entityTypeF = entity.GetEntityType ();
											uint entitySubTypeF = entity.GetEntitySubType ();

											if (entityTypeF == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
												if (entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorKitchen ||
												    entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorKitchenSpecial) {
													
													// Kitchen floors still go to the shared
													// SelectSpecialFloorToRearrange and
													// RearrangeModeSetSpecialFloor calls; only the
													// pending-id lookup differs.
													uint objIdToRearrange = SCFloorManager.Instance.GetSelectedKitchenObjectIDToRearrange ();
													if(objIdToRearrange == 0)
													{
														if(entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorKitchenSpecial)
														{
															SCFloorManager.Instance.SelectSpecialFloorToRearrange(mCurrentObject.GetObjectID());
															retVal = true;
														}
													}
													else{
														SCFloorManager.Instance.RearrangeModeSetSpecialFloor(mCurrentObject.GetObjectID());
														retVal = true;
													}
												}
											}
											
											if (!retVal) {
												SCUserInterfaceManager.Instance().HidePlacementControlAndShowRedesignScene();
											}	
											else if (mPreviousObject != null) {
												mPreviousObject.Release ();
												mPreviousObject = null;
											}
										}
									}
								}
							}
						}
						retVal = true;
					}
				}
				
				if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) 
				{
					// Family 6 is garden floors, handled like the other floor families with the
					// garden pending id.
					if (entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorGarden || entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorGardenSpecial) {
						Neuron.CRect currTouchRect = mCurrentObject.GetRenderElementRef ().GetTouchRect ();
						if (!Neuron.CGeometry.CRectContainsPoint (currTouchRect, inTouchPoint)) {
							Neuron.CPoint sceneTouchPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
							sceneTouchPoint.x += mObjectTouchPointOffset.x;
							sceneTouchPoint.y += mObjectTouchPointOffset.y;
							Neuron.CPoint tileCoordinate = tileMap.TileCoordForPosition (sceneTouchPoint);
							int objectId = SCObjectLayerManager.Instance.GetObjectIdForCoordinate (tileCoordinate, SCGameObjectLayer.eGameObjectLayerBase, 3);
							SCGameObject replaceableObject = GetGameObjectFromId ((uint)objectId);
							SCFloorObject floorObject = replaceableObject as SCFloorObject;
							if (floorObject != null && floorObject.GetRenderElementRef().IsVisible()) {
								{
									uint replaceableObjectSubType = floorObject.GetGameEntityRef ().GetEntitySubType ();
									if (replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorGarden || replaceableObjectSubType == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorGardenSpecial) {

										if (mCurrentObject != null) {
											mCurrentObject.Release ();
											mCurrentObject = null;
										}
										mCurrentObject = floorObject;
										mCurrentObject.Retain ();


										if (mCurrentObject != null) {
											SCGameEntity entity = mCurrentObject.GetGameEntityRef ();
											SCGameEntityTypes entityTypeF = entity.GetEntityType ();
											uint entitySubTypeF = entity.GetEntitySubType ();

											if (entityTypeF == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
												if (entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorGarden ||
												    entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorGardenSpecial) {
													
													uint objIdToRearrange = SCFloorManager.Instance.GetSelectedGardenObjectIDToRearrange ();
													if(objIdToRearrange == 0)
													{
														if(entitySubTypeF == (uint)SCDecorativeTypes.eSCDecorativeTypeFloorGardenSpecial)
														{
															SCFloorManager.Instance.SelectSpecialFloorToRearrange(mCurrentObject.GetObjectID());
															retVal = true;
														}
													}
													else{
														SCFloorManager.Instance.RearrangeModeSetSpecialFloor(mCurrentObject.GetObjectID());
														retVal = true;
													}
												}
											}
											
											if (!retVal) {
												SCUserInterfaceManager.Instance().HidePlacementControlAndShowRedesignScene();
											}	
											else if (mPreviousObject != null) {
												mPreviousObject.Release ();
												mPreviousObject = null;
											}
										}
									}
								}
							}
						}
						retVal = true;
					}
				}
			}
			else
			{
				// With replacing disabled, a held temporary object becomes the selection again and
				// the reference kept for it is released. retVal stays false.
				if (mTempReplaceableObject != null) {
					SetCurrentSelectedGameObject(mTempReplaceableObject);
					mTempReplaceableObject.Release();
					mTempReplaceableObject = null;
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// One drag step for a wall decorative or pillar. The touch is mapped to a tile and snapped
		/// onto a nearby wall when one is found, and the render element is moved there. If the spot
		/// is rejected, the previous frame and z-order are put back. Returns true only when a wall
		/// was found near the finger. mCurrentObject must be set, and its entity must be an
		/// SCTiledGameEntity, or the cast throws InvalidCastException.
		/// </summary>
		public bool HandleTouchMovedForWallDecorative(Neuron.CPoint inTouchPoint)
		{
			
			bool retVal = false;
			Neuron.CTileMap tileMap = mTilemapScene.GetTileMapInfo ();
			Neuron.CPoint sceneTouchPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
			SCTiledGameEntity gameEntity = (SCTiledGameEntity) (mCurrentObject.GetGameEntityRef ());
			Neuron.CPoint tileCoordinate = tileMap.TileCoordForPosition (sceneTouchPoint);
			
			// Entities that jump a full tile snap to the coarser grid from GetBiggerTileCoordinate
			// before the wall search.
			if (SCGameEntityManager.Instance.GetCanJumpFullTile(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType())) {
				tileCoordinate = GetBiggerTileCoordinate(tileCoordinate);
			} 
			Neuron.CRenderElement renderElement = mCurrentObject.GetRenderElementRef ();
			// Frame and z-order are saved first so that a rejected position can be undone exactly.
			Neuron.CRect lastFrame = renderElement.GetFrame ();
			uint lastZOrder = (uint)renderElement.GetZorder ();
			
			bool _isWallDecOnWall = false;
			
			
			// May rewrite tileCoordinate. On true it points at the free cell beside a wall. On
			// false it is either unchanged or, when a wall was found but neither side fit, left on
			// the wall tile itself.
			_isWallDecOnWall = GetIsWallDecorativeOrPillarAllowedToPlace(ref tileCoordinate, gameEntity);
			
			// The frame is moved to the candidate cell before PlaceWallDecorativeOrPillar and
			// CanItemBePlacedAtCurrentPosition run, since neither of them takes a coordinate.
			Neuron.CRect cellFrame = GetCellFrame (tileMap, "Objects", (uint)tileCoordinate.x, (uint)tileCoordinate.y, gameEntity, (int)mCurrentObject.GetObjectState(), false);
			renderElement.SetFrame (cellFrame, false);
			
			
			if(_isWallDecOnWall)
			{
				PlaceWallDecorativeOrPillar();
			}
			
			// If the spot is rejected, the saved frame and z-order are restored, and the piece
			// stays where it last was.
			if (!mCurrentObject.CanItemBePlacedAtCurrentPosition ()) {
				renderElement.SetFrame (lastFrame, false);
				renderElement.SetZOrder ((int)lastZOrder);
			} else {
				// The flip is decided from the final tile. The frame is then recomputed from the
				// same tile and the current object state.
				if (ShouldCurrentObjectBeFlipped (mCurrentObject, tileCoordinate, mCurrentObject.GetIsObjectFlipped ())) {
					mCurrentObject.SetIsObjectFlipped (true);
				} else {
					mCurrentObject.SetIsObjectFlipped (false);	
				}
				cellFrame = GetCellFrame (tileMap, "Objects", (uint)tileCoordinate.x, (uint)tileCoordinate.y, (SCTiledGameEntity)mCurrentObject.GetGameEntityRef (), (int) (mCurrentObject.GetObjectState ()), false);
				renderElement.SetFrame (cellFrame, false);						
				// Z-order is the sum of the tile coordinates. For example, a piece at (12,10) gets
				// 22, two more than a piece at (10,10).
				renderElement.SetZOrder ((int)(tileCoordinate.y + tileCoordinate.x));				
			}
			// Layer sorting runs on every call, including after a restore.
			SortElementLayerForObject (mCurrentObject);
			
			if(_isWallDecOnWall)
			{
				retVal = true;
			}
			
			
			return retVal;
		}
		
		/// <summary>
		/// Touch-end counterpart of HandleTouchMovedForWallDecorative, with the same steps and
		/// result. For the same touch point, a release lands on the same spot that the drag step
		/// would show.
		/// </summary>
		public bool HandleTouchEndedForWallDecorative(Neuron.CPoint inTouchPoint)
		{
			
			bool retVal = false;
			Neuron.CTileMap tileMap = mTilemapScene.GetTileMapInfo ();
			Neuron.CPoint sceneTouchPoint = mTilemapScene.renderElement.GetTransformedPoint (inTouchPoint, false);
			SCTiledGameEntity gameEntity = (SCTiledGameEntity) (mCurrentObject.GetGameEntityRef ());
			Neuron.CPoint tileCoordinate = tileMap.TileCoordForPosition (sceneTouchPoint);
			
			if (SCGameEntityManager.Instance.GetCanJumpFullTile(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType())) {
				tileCoordinate = GetBiggerTileCoordinate(tileCoordinate);
			} 
			Neuron.CRenderElement renderElement = mCurrentObject.GetRenderElementRef ();
			Neuron.CRect lastFrame = renderElement.GetFrame ();
			uint lastZOrder = (uint)renderElement.GetZorder ();
			
			bool _isWallDecOnWall = false;
			
			
			// Same wall search as in the drag step. The coordinate is rewritten to the cell beside
			// the wall, or left as in the drag case when no fit is found.
			_isWallDecOnWall = GetIsWallDecorativeOrPillarAllowedToPlace(ref tileCoordinate, gameEntity);
			
			Neuron.CRect cellFrame = GetCellFrame (tileMap, "Objects", (uint)tileCoordinate.x, (uint)tileCoordinate.y, gameEntity, (int)mCurrentObject.GetObjectState(), false);
			renderElement.SetFrame (cellFrame, false);
			
			if(_isWallDecOnWall)
			{
				PlaceWallDecorativeOrPillar();
			}
			
			if (!mCurrentObject.CanItemBePlacedAtCurrentPosition ()) {
				renderElement.SetFrame (lastFrame, false);
				renderElement.SetZOrder ((int)lastZOrder);
			} else {
				if (ShouldCurrentObjectBeFlipped (mCurrentObject, tileCoordinate, mCurrentObject.GetIsObjectFlipped ())) {
					mCurrentObject.SetIsObjectFlipped (true);
				} else {
					mCurrentObject.SetIsObjectFlipped (false);	
				}
				cellFrame = GetCellFrame (tileMap, "Objects", (uint)tileCoordinate.x, (uint)tileCoordinate.y, (SCTiledGameEntity)mCurrentObject.GetGameEntityRef (), (int) (mCurrentObject.GetObjectState ()), false);
				renderElement.SetFrame (cellFrame, false);						
				// Depth follows the same x + y rule as the drag step, so the released piece keeps
				// the layering it had while dragged.
				renderElement.SetZOrder ((int)(tileCoordinate.y + tileCoordinate.x));				
			}
			SortElementLayerForObject (mCurrentObject);
			
			if(_isWallDecOnWall)
			{
				retVal = true;
			}
			
			
			return retVal;
		}
		
		/// <summary>
		/// Finds a default tile for a new wall decorative beside one of the main exterior walls or
		/// wall doors. For each wall it tries x + 2, then y + 2; a wall at (10,30) gives (12,30),
		/// then (10,32). The first cell that passes both the entity check and the layer check wins.
		/// Returns CPointZero when no wall yields a spot, including when no walls exist.
		/// </summary>
		public Neuron.CPoint GetWallDecorativePlacementPosition(SCGameEntity inGameEntity)
		{
			Neuron.CPoint tilePos = Neuron.CGeometry.CPointZero;
			// Layer and region come from the entity's type and subtype, and are reused in the
			// layer check for every wall.
			SCGameObjectLayer layer = SCGameEntityManager.Instance.GetEntityLayer(inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			uint region = SCGameEntityManager.Instance.GetEntityRegion (inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			
			List<SCGameObject> wall = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWall,false);
			List<SCGameObject> wallDoor = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeWallDoor,false);
			// Doors are appended after walls, so all walls are tried before any door.
			wall.InsertRange(wall.Count, wallDoor);
			
			for(int i = 0; i < wall.Count; i++)
			{
				Neuron.CPoint tileCoordinate = wall[i].GetTilePosition();
				tileCoordinate.x = tileCoordinate.x + 2;
				// Reset for each wall and passed by reference to the layer check.
				int heightCorrecter = -1;
				if(CanPlaceItemWithEntityAtCoordinate(inGameEntity, tileCoordinate))
				{
					// The y + 2 fallback is tried only when the entity check at x + 2 fails. If
					// the entity fits at x + 2 but the layer check fails, the loop moves on to the
					// next wall.
					if(SCObjectLayerManager.Instance.CanPlaceObjectAtLocation(tileCoordinate,layer,region,ref heightCorrecter, false))
					{
						tilePos = tileCoordinate;
						break;
					}
				}else
				{
					tileCoordinate.x = tileCoordinate.x - 2;
					tileCoordinate.y = tileCoordinate.y + 2;
					if(CanPlaceItemWithEntityAtCoordinate(inGameEntity, tileCoordinate))
					{
						if(SCObjectLayerManager.Instance.CanPlaceObjectAtLocation(tileCoordinate,layer,region,ref heightCorrecter, false))
						{
							tilePos = tileCoordinate;
							break;
						}
					}
				}
				
			}
			return tilePos;
		}
		
		/// <summary>
		/// Same search as GetWallDecorativePlacementPosition, over kitchen exterior walls, then
		/// kitchen doors.
		/// </summary>
		public Neuron.CPoint GetKitchenWallDecorativePlacementPosition(SCGameEntity inGameEntity)
		{
			Neuron.CPoint tilePos = Neuron.CGeometry.CPointZero;
			SCGameObjectLayer layer = SCGameEntityManager.Instance.GetEntityLayer(inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			uint region = SCGameEntityManager.Instance.GetEntityRegion (inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			
			List<SCGameObject> wall = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWallKitchen,false);
			List<SCGameObject> wallDoor = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeDoorKitchen,false);
			wall.InsertRange(wall.Count, wallDoor);
			
			for(int i = 0; i < wall.Count; i++)
			{
				Neuron.CPoint tileCoordinate = wall[i].GetTilePosition();
				tileCoordinate.x = tileCoordinate.x + 2;
				int heightCorrecter = -1;
				if(CanPlaceItemWithEntityAtCoordinate(inGameEntity, tileCoordinate))
				{
					if(SCObjectLayerManager.Instance.CanPlaceObjectAtLocation(tileCoordinate,layer,region,ref heightCorrecter, false))
					{
						tilePos = tileCoordinate;
						break;
					}
				}else
				{
					tileCoordinate.x = tileCoordinate.x - 2;
					tileCoordinate.y = tileCoordinate.y + 2;
					if(CanPlaceItemWithEntityAtCoordinate(inGameEntity, tileCoordinate))
					{
						if(SCObjectLayerManager.Instance.CanPlaceObjectAtLocation(tileCoordinate,layer,region,ref heightCorrecter, false))
						{
							tilePos = tileCoordinate;
							break;
						}
					}
				}
				
			}
			return tilePos;
		}
		
		
		/// <summary>
		/// Same search as GetWallDecorativePlacementPosition, over garden walls, then garden doors.
		/// </summary>
		public Neuron.CPoint GetGardenWallDecorativePlacementPosition(SCGameEntity inGameEntity)
		{
			Neuron.CPoint tilePos = Neuron.CGeometry.CPointZero;
			SCGameObjectLayer layer = SCGameEntityManager.Instance.GetEntityLayer(inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			uint region = SCGameEntityManager.Instance.GetEntityRegion (inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			
			List<SCGameObject> wall = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeExteriorWallGarden,false);
			List<SCGameObject> wallDoor = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, (uint)SCDecorativeTypes.eSCDecorativeTypeDoorGarden,false);
			wall.InsertRange(wall.Count, wallDoor);
			
			for(int i = 0; i < wall.Count; i++)
			{
				Neuron.CPoint tileCoordinate = wall[i].GetTilePosition();
				tileCoordinate.x = tileCoordinate.x + 2;
				int heightCorrecter = -1;
				if(CanPlaceItemWithEntityAtCoordinate(inGameEntity, tileCoordinate))
				{
					if(SCObjectLayerManager.Instance.CanPlaceObjectAtLocation(tileCoordinate,layer,region,ref heightCorrecter, false))
					{
						tilePos = tileCoordinate;
						break;
					}
				}else
				{
					tileCoordinate.x = tileCoordinate.x - 2;
					tileCoordinate.y = tileCoordinate.y + 2;
					if(CanPlaceItemWithEntityAtCoordinate(inGameEntity, tileCoordinate))
					{
						if(SCObjectLayerManager.Instance.CanPlaceObjectAtLocation(tileCoordinate,layer,region,ref heightCorrecter, false))
						{
							tilePos = tileCoordinate;
							break;
						}
					}
				}
				
			}
			
			return tilePos;
		}
		
		
		/// <summary>
		/// Collects the id of every object in mGameObjectsMap whose terrain group id equals the
		/// argument, in the map's enumeration order. Returns an empty list when none match.
		/// </summary>
		public List<uint> GetObjectIdListForTerrainGroupID(int inTerrainGroupID)
		{
			List<uint> objList = new List<uint>();
			foreach (KeyValuePair<uint, SCGameObject> item in mGameObjectsMap) {
				SCGameObject obj = item.Value;
				if (obj.GetTerrainGroupID() == inTerrainGroupID)
				{
					objList.Add(obj.GetObjectID());
				}
			}
			return objList;
		}
		
		/// <summary>
		/// Makes visible the cook and servor terrain plots of one group. Other objects in the group
		/// are left as they are, and nothing is hidden here.
		/// </summary>
		public void ShowTerrainPlotWithGroupID(int inGroupID)
		{
			List<SCGameObject> plot = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, (uint)SCTerrainSubTypes.eSCTerrainTypeCook,false);
			List<SCGameObject> server = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, (uint)SCTerrainSubTypes.eSCTerrainTypeServor,false);
			plot.AddRange(server);
			
			for (int i = 0; i < plot.Count; i++) {
				if (plot[i].GetTerrainGroupID() == inGroupID)
				{
					plot[i].GetRenderElementRef().SetIsVisible(true);
				}
			}
		}
		
		/// <summary>
		/// Unlike ShowTerrainPlotWithGroupID, this reveals every object in the group, whatever its
		/// type.
		/// </summary>
		public void UnLockTerrainAreaWithGroupID(int inGroupID)
		{
			foreach (KeyValuePair<uint, SCGameObject> item in mGameObjectsMap) {
				SCGameObject obj = item.Value;
				if (obj.GetTerrainGroupID() == inGroupID)
				{
					obj.GetRenderElementRef().SetIsVisible(true);
				}
			}
		}
		
		/// <summary>
		/// Unlock-start hook in which only the parking lot group acts. If no special parking lot
		/// object already carries that group id, a brick-road parking lot is created, tagged with
		/// the group, marked purchased and put at a fixed tile. Any other group id does nothing.
		/// </summary>
		public void TerrainPlotWithGroupIDUnlockDidStart(int inTerrainGroupID)
		{
			switch (inTerrainGroupID) {
			case (int)SCTerrainGroupIDs.kTerrainGroupIDParkingLot:
				List<SCGameObject> parkinglot = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)SCSpecialSubTypes.eSCSpecialTypeParkingLot, false);
				// This existence check keeps repeated start calls from creating a second parking
				// lot for the group.
				bool found = false;
				for (int count = 0; count < parkinglot.Count; count++) {
					if (parkinglot[count].GetTerrainGroupID() == inTerrainGroupID)
					{
						found = true;
						break;
					}
				}
				
				if (found == false)
				{
					// The hard cast throws InvalidCastException if GetNewGameObject returns any
					// other kind of object.
					SCParkingLotObject obj = (SCParkingLotObject)GetNewGameObject(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)EParkingLotSubTypes.kGameObjectIdParkingLot_BrickRoad, 0);
					obj.SetTerrainGroupID(inTerrainGroupID);
					obj.SetIsPurchased();
					obj.SetTilePosition(Neuron.CGeometry.CPointMake(87.0f, 158.0f));
				}
				break;
			}
		}
		
		/// <summary>
		/// Progress hook, with no effect for any group.
		/// </summary>
		public void TerrainPlotWithGroupIDUnlockProgress(int inTerrainGroupID, int inProgress)
		{
		}
		
		/// <summary>
		/// Unlock-finish hook. Groups other than the parking lot and the farm are ignored.
		/// </summary>
		public void TerrainPlotWithGroupIDUnlockDidFinish(int inTerrainGroupID)
		{
			switch (inTerrainGroupID) {
			case (int)SCTerrainGroupIDs.kTerrainGroupIDParkingLot : {
					// Parking lot: each part in the group gets its control element switched
					// active, where it has one.
					List<SCGameObject> parkingLotPart = GetGameObjectsOfEntityTypeWithTerrainGroupId(SCGameEntityTypes.eSCGameEntityTypeParkingLotPart, (uint)inTerrainGroupID);
					for (int i = 0; i < parkingLotPart.Count; i++) {
						Neuron.CControlElement parkingLotPartControl = parkingLotPart[i].GetRenderElementRef().gameObject.GetComponent<Neuron.CControlElement>();
						if (parkingLotPartControl != null) {
							parkingLotPartControl.SetIsActive (true);
						}
					}
				} break;
			case (int)SCTerrainGroupIDs.kTerrainGroupIDFarm : {
					// Farm: decorative objects in the farm group are placed and shown. Objects of
					// other types in the group are skipped.
					List<uint> ids = Instance.GetObjectIdListForTerrainGroupID((int)SCTerrainGroupIDs.kTerrainGroupIDFarm);
					foreach (uint id in ids) {
						SCGameObject gameObject = Instance.GetGameObjectFromId(id);
						SCGameEntity entity = gameObject.GetGameEntityRef();
						if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
							PlaceGameObject(gameObject, false);
							gameObject.GetRenderElementRef().SetIsVisible (true);
						}
					}
					
					// Range terrain in the group gets its control element activated, as the
					// parking lot parts do.
					List<SCGameObject> ranges = GetGameObjectsOfEntitySubTypeWithTerrainGroupId(SCGameEntityTypes.eSCGameEntityTypeTerrain, (uint)SCTerrainSubTypes.eSCTerrainTypeRange, (uint)inTerrainGroupID);
					for (int i = 0; i < ranges.Count; i++) {
						Neuron.CControlElement ele = ranges[i].GetRenderElementRef().gameObject.GetComponent<Neuron.CControlElement>();
						if (ele != null) {
							ele.SetIsActive (true);
						}
					}
					
					// The pool party is loaded only when the game scene exists and has finished
					// loading, and only while the user's party state is locked.
					if (SCUserInterfaceManager.Instance().GetGameScene() != null)
					{
						if (SCUserInterfaceManager.Instance().GetGameScene().IsGameLoadingCompleted() == true)
						{
							SCUserPoolPartyInfo _userPoolPartyInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
							if (_userPoolPartyInfo.GetState() == (int)SCPoolPartyStates.eSCPoolPartyStateLocked)
							{
								SCPoolPartyManager.Instance.LoadParty();
							}
						}
					}
				} break;
			}
		}
		
		/// <summary>
		/// Terminates every cook-plot separator whose terrain group id matches the argument. Does
		/// nothing when none match.
		/// </summary>
		public void RemoveRestaurantSeperatorForGroupID(int inPlotID)
		{
			List<SCGameObject> plots = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeTerrain, (uint)SCTerrainSubTypes.eSCTerrainTypeCookPlotSeperator, false);
			for (int i = 0; i < plots.Count; i++) {
				if (plots[i].GetTerrainGroupID() == inPlotID)
				{
					TerminateGameObject(plots[i]);
				}
			}
		}
		
		/// <summary>
		/// Returns true only for a decorative entity with one of the twelve subtypes below: window,
		/// monitor, rendering, picture frame, expo and pillar variants. Any other entity type
		/// returns false.
		/// </summary>
		public bool GetIsEntityIsWallDecorativeOrPillar(SCGameEntity inGameEntity)
		{
			bool retVal = false;
			
			
			uint entitySubType = inGameEntity.GetEntitySubType();
			
			if (inGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
			{
				if ( 
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeWindow||							// 9
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeMonitor|| 						// 12
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeRendering|| 						// 22
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypePictureFrame1|| 					// 19
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypePictureFrame2|| 					// 20
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeExpo|| 							// 23
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypePillarWhite|| 					// 30
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypePillarDark|| 						// 31
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypePillarGreenery|| 					// 33
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeMonitorKitchen|| 					// 10
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypePictureFrameKitchen|| 			// 21
				    entitySubType == (uint)SCDecorativeTypes.eSCDecorativeTypeGardenPillar) 					// 32
				    {
					retVal = true;
				}
			}
			return retVal;
		}
		
		
		/// <summary>
		/// Searches the diagonal around inOutTileCoordinate for a wall, then picks a free cell
		/// beside it. It first probes offsets +8 down to +1 on both axes, then -1 down to -5; the
		/// starting tile itself is not probed. On a hit the coordinate becomes the wall tile, then
		/// x + 2 is tried for the entity, or else y + 2. Returns true with the coordinate on that
		/// cell.
		/// </summary>
		public bool GetIsWallDecorativeOrPillarAllowedToPlace(ref Neuron.CPoint inOutTileCoordinate, SCGameEntity inGameEntity)
		{
			bool retVal = false;
			
			
			Neuron.CPoint tilePoint = inOutTileCoordinate;
			
			tilePoint.x = tilePoint.x + 8;
			tilePoint.y = tilePoint.y + 8;
			
			// Starting from (10,10), this loop probes (18,18), (17,17) and so on down to (11,11),
			// eight tiles in all.
			for (uint i = 0 ; i < 8; i ++) {
				if(GetIsWallExistAtCoordinate(tilePoint))		// x-- y--
				{
					retVal = true;
					inOutTileCoordinate = tilePoint;
					break;
				}
				
				tilePoint.x--;
				tilePoint.y--;
			}
			
			if(!retVal)
			{
				tilePoint = inOutTileCoordinate;
				// The second pass starts again from the unchanged input, because the first loop
				// writes the coordinate only on a hit. i only counts the five probes, (9,9) down
				// to (5,5) for a start of (10,10).
				for (int i = 4; i >-1 ; i--) {
					tilePoint.x--;
					tilePoint.y--;
					if(GetIsWallExistAtCoordinate(tilePoint))
					{
						retVal = true;
						inOutTileCoordinate = tilePoint;
						break;
					}
					
				}
			}
			
			
			if(retVal)
			{
				tilePoint = inOutTileCoordinate;
				tilePoint.x = tilePoint.x + 2;
				// For a wall found at (14,14), the cell (16,14) is tried first, then (14,16).
				if(CanPlaceItemWithEntityAtCoordinate(inGameEntity, tilePoint))			// x++
				{
					retVal = true;
					inOutTileCoordinate = tilePoint;
				}else
				{
					tilePoint.x -= 2;							// x--
					tilePoint.y += 2;							// y++
					if(CanPlaceItemWithEntityAtCoordinate(inGameEntity, tilePoint))
					{
						retVal = true;
						inOutTileCoordinate = tilePoint;
					}else
					{
						retVal = false;
					}
				}
			}
			
			return retVal;
		}
	}
}
