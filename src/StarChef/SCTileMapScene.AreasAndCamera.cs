/*
 * Moves the tile-map camera to scene areas, places a pending purchasable object once a move ends,
 * and clamps touch panning to a bounding rectangle. MoveToBackYardArea and the other move methods
 * hand SceneMoveDone to MoveToPoint as its callback. SceneMoveDone reads mPlacableType and
 * mPlacableTypeID, finds a tile through GetObjectPlacementLocation or one of the neighbour-probing
 * helpers, creates the object in rearrange mode, and then clears both fields. Touch input flows
 * from touchesBegan, which records the start point with the camera offset removed, into
 * SetCenterOfTheScene. That method converts touch movement into a camera delta for UpdateCamPos,
 * which moves the camera and keeps renderElement.m_Frame in step.
 */
using System;
using Neuron;
using UnityEngine;
using System.Collections.Generic;

namespace StarChef
{
	public partial class SCTileMapScene : MonoBehaviour
	{
		public void MoveToBackYardArea(bool inShouldPanToBackYardArea)
		{
			// Target tile for the move: either a computed backyard centre or the tile under the
			// middle of the screen.
			CPoint tileMapCenter;

			if(inShouldPanToBackYardArea)
			{
				tileMapCenter = GetBackyardCenterPosition ();
			}
			else
			{
				// The screen midpoint is turned into scene coordinates and then into a tile
				// coordinate, so the camera re-centres on whatever is currently in view.
				CSize screenSize = CGameManagerWrapper.GetScreenSize();
				CPoint focusPointInScene = this.renderElement.GetTransformedPoint(CGeometry.CPointMake(screenSize.width / 2, screenSize.height / 2), true);
				tileMapCenter = mTileMapInfo.TileCoordForPosition(focusPointInScene);
			}
			// SceneMoveDone runs when the move finishes, so any pending placement happens only
			// after the camera has arrived.
			MoveToPoint (tileMapCenter, new CSelectorWithParam (SceneMoveDone));
		}

		public void MoveToBackYardAreaAtPosition(CPoint inPosition)
		{
			// Same callback as MoveToBackYardArea, so a pending placeable object is dropped once
			// the camera reaches inPosition.
			MoveToPoint(inPosition, new CSelectorWithParam(SceneMoveDone));
		}

		public void MoveToAreaAtPosition(CPoint inPosition)
		{
			// No completion callback here, so a pending placeable is not handled by this move.
			MoveToPoint(CGeometry.CPointMake(inPosition.x, inPosition.y), null);
			SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(512.0f, 384.0f), SCRedesignControlPosition.eRedesignControlPositionDown);
		}

		/// <summary>
		/// Move-completion callback; inElement is not read. Nothing happens unless a placeable type
		/// was set before the move. Each branch either hands off, skips, enforces a per-subtype
		/// count limit, or creates a new tiled object in rearrange mode. The pending type and ID
		/// are cleared at the end whichever branch ran, so a second callback does not place a
		/// second object.
		/// </summary>
		public void SceneMoveDone(object inElement)
		{
			if (mPlacableType != SCGameEntityTypes.eSCGameEntityTypeNone)
			{
				// The entity is looked up from the pending type and ID; its subtype selects the
				// branch below.
				SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(mPlacableType, mPlacableTypeID);
				uint entitySubtype = gameEntity.GetEntitySubType();

				if ((mPlacableType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					&& ((entitySubtype == 2) || (entitySubtype == 3)))
				{
					// These farm-item subtypes are placed by the backyard manager, not by the
					// tile-map code below.
					SCBackYardManager.Instance.PrepareToPlaceObject(mPlacableType, (int)mPlacableTypeID);
				}
				else if (mPlacableType == SCGameEntityTypes.eSCGameEntityTypeActor)
				{
				}
				else if ((mPlacableType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
					&& ((entitySubtype == 4)
					|| (entitySubtype == 5)
					|| (entitySubtype == 15)
					|| (entitySubtype == 17)
					|| (entitySubtype == 26)
					|| (entitySubtype == 28)
					|| (entitySubtype == 2)
					|| (entitySubtype == 3)
					|| (entitySubtype == 14)
					|| (entitySubtype == 16)
					|| (entitySubtype == 25)
					|| (entitySubtype == 27)))
				{
				}
				else if ((mPlacableType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
					&& ((entitySubtype == 1) || (entitySubtype == 34))) // 1=SINK, 34=TABLE CLOTH
				{
					// Sink and table cloth are capped by a level-dependent maximum. Below the cap
					// a new object is created; at the cap, existing ones are offered for upgrade
					// instead.
					uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
					// Example: garden constructed level 6 gives 5 here, so a user at level 20 gets
					// 15 as the table cloth's effective level.
					int kitchenConstructedLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
					int adjustedCurrentLevel = (int)currentLevel;

					if (entitySubtype == 34) // adjust table cloth level requirement
					{
						adjustedCurrentLevel = adjustedCurrentLevel - kitchenConstructedLevel;
					}

					// The maximum is looked up by type, subtype and the possibly adjusted level,
					// then compared with how many objects of this subtype already exist.
					int maxObjects = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(mPlacableType, (int)entitySubtype, adjustedCurrentLevel);

					List<SCGameObject> gameObjectList = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(mPlacableType, entitySubtype);
					int currentGameObjectLength = gameObjectList.Count;

					if (currentGameObjectLength < maxObjects)
					{
						// The general placement tile is computed first and then overridden by a
						// fixed tile for low-level users.
						CPoint placementPosition = GetObjectPlacementLocation();
						uint level = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

						if (level < 5) // Use 5 when Gardern is unlocked
						{
							placementPosition = CGeometry.CPointMake (112.0f, 147.0f);
						}

						// The object is created at the chosen tile with state zero; a null result
						// means nothing is selected or shown.
						SCGameObject gameObject = SCGameObjectManager.Instance.GetNewTiledGameObject(placementPosition, 
			                                                   mPlacableType, 
			                                                   mPlacableTypeID, 0, 
			                                                   SCGameObjectStates.eSCGameObjectStateZero, 
			                                                   false);

						if (gameObject != null)
						{
							// all objects that are being placed into backyard may need to start in rearrange mode not in dropped out state
							SCGameObjectManager.Instance.SetRedesignStateForObject(gameObject);

							// Selecting the object and switching the manager to
							// NewObject/Rearrange lets the user drag it before it is committed.
							SCGameObjectManager.Instance.SetCurrentSelectedGameObject(gameObject);
							SCGameObjectManager.Instance.SetCurrentGameState(SCGameObjectManagerStates.NewObject, SCGameObjectManagerNewObjectType.Rearrange);
							CRenderElement renderElement = gameObject.GetRenderElementRef();

							// A new object may be created hidden, so it is made visible before it
							// is shown for rearranging.
							if (renderElement != null && (renderElement.IsVisible() == false))
							{
								renderElement.SetIsVisible(true);
							}

							SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(512.0f, 384.0f), SCRedesignControlPosition.eRedesignControlPositionDown);
							gameObject.UpdateToCurrentState();
							// The reference returned by GetNewTiledGameObject is released once the
							// object has been configured and registered as selected.
							gameObject.Release();
						}
					}
					else
					{
						// we've met the limit for how many we can place and objects are selected so show alert 
						// to upgrade. so select up ungradable objects and display alert
						SCUtilityItem utilityItem = (SCUtilityItem)gameEntity;

						foreach (SCGameObject gameObject in gameObjectList)
						{
							SCGameObject upgradableGameObject = gameObject;
							SCUtilityItem upgradableEntity = (SCUtilityItem)upgradableGameObject.GetGameEntityRef();

							// An existing object is marked for upgrade only if it is a different
							// entity and has no more sub-items than the new one. Example: a new
							// item with 3 sub-items selects existing ones with 0 to 3.
							if ((upgradableEntity != null)
								&& (upgradableEntity.GetEntityID() != mPlacableTypeID))
							{
								if (upgradableEntity.GetSubItems().Count <= utilityItem.GetSubItems().Count)
								{
									upgradableGameObject.SelectObjectForUpgradeWith(mPlacableTypeID);
								}
							}
						}

						// The pending placement is dropped because nothing new is created in this
						// case.
						mPlacableType = SCGameEntityTypes.eSCGameEntityTypeNone;
						mPlacableTypeID = 0;
					}
				}
				else
				{
					// Default branch: every other type and subtype is created at the general
					// placement location.
					CPoint position = GetObjectPlacementLocation();
					if (mPlacableType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && entitySubtype == 1)   // eTypeSoilPlot
					{
						uint currentLevelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
						// Below level 10 a soil plot is nudged to a nearby free tile when the
						// computed tile is blocked.
						if (currentLevelNumber < 10)
						{
							position = GetSoilPlotPlacementPosition(position);
						}
					}
					
					// Same create, select, rearrange and release sequence as the sink and table
					// cloth branch.
					SCGameObject object1 = SCGameObjectManager.Instance.GetNewTiledGameObject(position, 
					                                                      mPlacableType, 
					                                                      mPlacableTypeID, 0, 
					                                                      SCGameObjectStates.eSCGameObjectStateZero,
					                                                      false);

					if (object1 != null)
					{
						// all objects that are being placed into backyard may need to start in rearrange mode not in dropped out state
						SCGameObjectManager.Instance.SetRedesignStateForObject(object1);

						SCGameObjectManager.Instance.SetCurrentSelectedGameObject(object1);
						SCGameObjectManager.Instance.SetCurrentGameState(SCGameObjectManagerStates.NewObject, SCGameObjectManagerNewObjectType.Rearrange);
						CRenderElement renderElement = object1.GetRenderElementRef();
						if (renderElement != null && !renderElement.IsVisible())
						{
							renderElement.SetIsVisible(true);
						}
						

						SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(512.0f, 384.0f), SCRedesignControlPosition.eRedesignControlPositionDown);
						object1.UpdateToCurrentState();
						object1.Release();

						if ((mPlacableType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
							&& (entitySubtype == 24)) // 24 = Farm Floor
						{
							// After a farm floor is placed, the object manager is asked to disable
							// objects it considers unused.
							SCGameObjectManager.Instance.DisableUnusedObjects();
						}
					}
				}

				// Clearing the pending state makes later move callbacks do nothing until a new
				// placeable is set.
				mPlacableType = SCGameEntityTypes.eSCGameEntityTypeNone;
				mPlacableTypeID = 0;
			}
		}

		/// <summary>
		/// Picks the tile a new object starts on. In add-new mode for wall decoratives, kitchen
		/// wall, garden wall, door and farm floor, it asks a specialised source and falls back to a
		/// fixed tile when that source returns the zero point. In every other case it uses the tile
		/// under the screen centre.
		/// </summary>
		public CPoint GetObjectPlacementLocation()
		{
			CPoint newPlacement = CGeometry.CPointMake(0, 0);

			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(mPlacableType, mPlacableTypeID);

			if ((mTMMode == SCTileMapMode.eTMModeAddNew) && (mNewObjectType == SCTMModeAddNewType.eTMAddNewWallDecorative))
			{
				// A zero point from the manager is treated as "no position found", which is why
				// zero is checked below.
				newPlacement = SCGameObjectManager.Instance.GetWallDecorativePlacementPosition(gameEntity);

				if (CGeometry.CPointEqualToPoint(newPlacement, CGeometry.CPointZero))
				{
					newPlacement = CGeometry.CPointMake(107, 130);
				}
			}
			else if ((mTMMode == SCTileMapMode.eTMModeAddNew) && (mNewObjectType == SCTMModeAddNewType.eTMAddNewKitchenWallDecorative))
			{
				newPlacement = SCGameObjectManager.Instance.GetKitchenWallDecorativePlacementPosition(gameEntity);

				if (CGeometry.CPointEqualToPoint(newPlacement, CGeometry.CPointZero))
				{
					newPlacement = CGeometry.CPointMake(101, 102);
				}
			}
			else if ((mTMMode == SCTileMapMode.eTMModeAddNew) && (mNewObjectType == SCTMModeAddNewType.eTMAddNewGardenWallDecorative))
			{
				newPlacement = SCGameObjectManager.Instance.GetGardenWallDecorativePlacementPosition(gameEntity);

				if (CGeometry.CPointEqualToPoint(newPlacement, CGeometry.CPointZero))
				{
					newPlacement = CGeometry.CPointMake(165, 140);
				}
			}
			else if ((mTMMode == SCTileMapMode.eTMModeAddNew) && (mNewObjectType == SCTMModeAddNewType.eTMAddNewDoor))
			{
				newPlacement = CGeometry.CPointMake(99, 136);
			}
			else if ((mTMMode == SCTileMapMode.eTMModeAddNew) && (mNewObjectType == SCTMModeAddNewType.eTMAddNewFarmFloorDecorative))
			{
				// A farm floor is placed next to the previous one when possible. A zero result
				// means no free neighbour was found, so the screen-centre tile is used instead.
				newPlacement = GetFarmFloorPlacementPosition();

				if (CGeometry.CPointEqualToPoint(newPlacement, CGeometry.CPointZero))
				{
					CSize screenSize = CGameManagerWrapper.GetScreenSize();
					CPoint focusPointInScene = this.renderElement.GetTransformedPoint(CGeometry.CPointMake(screenSize.width / 2, screenSize.height / 2), true);
					newPlacement = mTileMapInfo.TileCoordForPosition(focusPointInScene);
				}
				else
				{
					// This path also moves the camera to the found tile, with no completion
					// callback, as a side effect of computing the location.
					this.MoveToPoint(newPlacement);
				}
			}
			else
			{
				// Example: with a 1024 by 768 screen, the point (512, 384) is transformed into
				// scene space and then mapped to its tile.
				CSize screenSize = CGameManagerWrapper.GetScreenSize();
				CPoint focusPointInScene = this.renderElement.GetTransformedPoint(CGeometry.CPointMake(screenSize.width / 2, screenSize.height / 2), true);
				newPlacement = mTileMapInfo.TileCoordForPosition(focusPointInScene);
			}

			return newPlacement;
		}

		/// <summary>
		/// Probes four spots two tiles away from mPlacablePrevTileCoord, in the order +x, -x, +y,
		/// -y, and returns the first one CanPlaceFarmFloor accepts. It returns the zero point when
		/// none fits or when no decorative subtype 24 entity exists. Example: a previous tile of
		/// (120, 80) tries (122, 80), (118, 80), (120, 82), then (120, 78).
		/// </summary>
		public CPoint GetFarmFloorPlacementPosition()
		{
			CPoint placementPosition = CGeometry.CPointMake(0, 0);

			CPoint initialPlaceablePosition = mPlacablePrevTileCoord;
			SCTiledGameEntity farmFloorEntity = null;
			List<SCGameEntity> farmFloorEntites = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, 24);
			if (farmFloorEntites.Count > 0)
			{
				// Only the first entity of the farm floor subtype is used to supply footprint,
				// layer and region.
				farmFloorEntity = (SCTiledGameEntity)farmFloorEntites[0];
			}
			bool canPlaceFarmFloor = false;

			if (farmFloorEntity != null)
			{
				// try east
				initialPlaceablePosition.x += 2;

				canPlaceFarmFloor = CanPlaceFarmFloor(farmFloorEntity, initialPlaceablePosition);

				if (canPlaceFarmFloor)
				{
					placementPosition = initialPlaceablePosition;
				}

				// try west
				if (!canPlaceFarmFloor)
				{
					// Each probe restarts from the stored previous tile, so the offsets do not add
					// up across directions.
					initialPlaceablePosition = mPlacablePrevTileCoord;
					initialPlaceablePosition.x -= 2;

					canPlaceFarmFloor = CanPlaceFarmFloor(farmFloorEntity, initialPlaceablePosition);

					if (canPlaceFarmFloor)
					{
						placementPosition = initialPlaceablePosition;
					}
				}

				// next try north
				if (!canPlaceFarmFloor)
				{
					initialPlaceablePosition = mPlacablePrevTileCoord;
					initialPlaceablePosition.y += 2;

					canPlaceFarmFloor = CanPlaceFarmFloor(farmFloorEntity, initialPlaceablePosition);

					if (canPlaceFarmFloor)
					{
						placementPosition = initialPlaceablePosition;
					}
				}

				// try south
				if (!canPlaceFarmFloor)
				{
					initialPlaceablePosition = mPlacablePrevTileCoord;
					initialPlaceablePosition.y -= 2;

					canPlaceFarmFloor = CanPlaceFarmFloor(farmFloorEntity, initialPlaceablePosition);

					if (canPlaceFarmFloor)
					{
						placementPosition = initialPlaceablePosition;
					}
				}
			}

			// The stored previous tile is cleared on every call, so the next farm floor will not
			// probe around this one.
			mPlacablePrevTileCoord = CGeometry.CPointZero;

			return placementPosition;
		}

		/// <summary>
		/// Returns true only if every tile in the entity's footprint is free. The footprint extends
		/// from inPosition toward lower x and y, so inPosition is the far corner. Example: a 2 by 2
		/// entity at (10, 10) checks (10, 10), (10, 9), (9, 10) and (9, 9). The scan stops at the
		/// first occupied tile, and a zero-sized footprint returns true.
		/// </summary>
		public bool CanPlaceFarmFloor(SCTiledGameEntity inGameEntity, CPoint inPosition)
		{
			bool canPlace = true;
			CSize gameEntityDimensions = inGameEntity.GetDimension();
			// The layer and region come from the entity's type and subtype and are passed to each
			// IsTileFree check.
			SCGameObjectLayer gameObjectLayerDefault = SCGameEntityManager.Instance.GetEntityLayer(inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			uint entityRegion = SCGameEntityManager.Instance.GetEntityRegion(inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());

			// These ref values are written by IsTileFree but are not read after the loop.
			SCTileRegions tileRegionType = SCTileRegions.eSCTileDefault;
			int tileIndex = -1;

			for (int i = 0; i < gameEntityDimensions.width; i++)
			{
				for (int j = 0; j < gameEntityDimensions.height; j++)
				{
					canPlace = inGameEntity.IsTileFree(CGeometry.CPointMake(inPosition.x - i, inPosition.y - j), (int)gameObjectLayerDefault, (int)entityRegion, ref tileRegionType, ref tileIndex, false);

					if (!canPlace)
					{
						break;
					}
				}

				if (!canPlace)
				{
					break;
				}
			}

			return canPlace;
		}

		/// <summary>
		/// Tries inPosition first, then spots three tiles away in +x, -x, +y and -y, and returns
		/// the first one CanPlaceSoilPlot accepts. If nothing fits, or no soil plot entity exists,
		/// inPosition is returned unchanged rather than a zero point.
		/// </summary>
		public CPoint GetSoilPlotPlacementPosition(CPoint inPosition)
		{
			CPoint placementPosition = inPosition;
			CPoint initialPlaceablePosition = inPosition;

			SCTiledGameEntity soilPlotEntity = null;
			
			// eTypeSoilPlot = 1
			List<SCGameEntity> soilPlotEntites = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeFarmItems, 1);
			
			if (soilPlotEntites.Count > 0)
			{
				soilPlotEntity = (SCTiledGameEntity) (soilPlotEntites[0]);
			}

			// try to move around to place soil plot.
			if (soilPlotEntity != null)
			{
				// first position: try how it is placed
				bool canPlaceSoilPlot = CanPlaceSoilPlot(soilPlotEntity, initialPlaceablePosition);
				
				if (canPlaceSoilPlot)
				{
					placementPosition = initialPlaceablePosition;
				}

				// second position: move to east
				if (!canPlaceSoilPlot)
				{
					// Three tiles is the offset used for every neighbour probe; each later probe
					// resets to inPosition before applying its own offset.
					initialPlaceablePosition.x += 3;

					canPlaceSoilPlot = CanPlaceSoilPlot(soilPlotEntity, initialPlaceablePosition);

					if (canPlaceSoilPlot)
					{
						placementPosition = initialPlaceablePosition;
					}
				}

				// third position: move to west
				if (!canPlaceSoilPlot)
				{
					// reset all of our testing position
					initialPlaceablePosition = inPosition;
					initialPlaceablePosition.x -= 3;
					
					canPlaceSoilPlot = CanPlaceSoilPlot(soilPlotEntity, initialPlaceablePosition);
					
					if (canPlaceSoilPlot)
					{
						placementPosition = initialPlaceablePosition;
					}
				}

				// fourth position: move to north
				if (!canPlaceSoilPlot)
				{
					// reset all of our testing position
					initialPlaceablePosition = inPosition;
					initialPlaceablePosition.y += 3;
					
					canPlaceSoilPlot = CanPlaceSoilPlot(soilPlotEntity, initialPlaceablePosition);
					
					if (canPlaceSoilPlot)
					{
						placementPosition = initialPlaceablePosition;
					}
				}

				// fifth position: move to south
				if (!canPlaceSoilPlot)
				{
					// reset all of our testing position
					initialPlaceablePosition = inPosition;
					initialPlaceablePosition.y -= 3;
					
					canPlaceSoilPlot = CanPlaceSoilPlot(soilPlotEntity, initialPlaceablePosition);
					
					if (canPlaceSoilPlot)
					{
						placementPosition = initialPlaceablePosition;
					}
				}
			}

			return placementPosition;
		}

		/// <summary>
		/// Same footprint test as CanPlaceFarmFloor: it walks width by height tiles back from
		/// inPosition and fails at the first tile IsTileFree rejects.
		/// </summary>
		public bool CanPlaceSoilPlot(SCTiledGameEntity inGameEntity, CPoint inPosition)
		{
			bool canPlace = true;
			CSize gameEntityDimensions = inGameEntity.GetDimension();
			SCGameObjectLayer gameObjectLayerDefault = SCGameEntityManager.Instance.GetEntityLayer(inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			uint entityRegion = SCGameEntityManager.Instance.GetEntityRegion(inGameEntity.GetEntityType(), (int)inGameEntity.GetEntitySubType());
			
			SCTileRegions tileRegionType = SCTileRegions.eSCTileDefault;
			int tileIndex = -1;
			
			for (int i = 0; i < gameEntityDimensions.width; i++)
			{
				for (int j = 0; j < gameEntityDimensions.height; j++)
				{
					canPlace = inGameEntity.IsTileFree(CGeometry.CPointMake(inPosition.x - i, inPosition.y - j), (int)gameObjectLayerDefault, (int)entityRegion, ref tileRegionType, ref tileIndex, false);
					
					if (!canPlace)
					{
						break;
					}
				}
				
				if (!canPlace)
				{
					break;
				}
			}
			
			return canPlace;
		}

		/// <summary>
		/// Returns a fixed tile for storage subtype 2 and the zero point for every other entity, so
		/// callers can test for zero to fall back.
		/// </summary>
		public CPoint GetStorageObjectPlacementLocation(SCGameEntity inGameEntity)
		{
			CPoint placementPosition = CGeometry.CPointZero;

			// find whether entity is empty cupboard
			// type is SCGameObjectEntityType.eSCObjectTypeStorage, subtype is eStorageEmptyCupboard
			if (inGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeStorage)
			{
				if (inGameEntity.GetEntitySubType() == 2)
				{
					placementPosition = CGeometry.CPointMake(107, 90);
				}
			}

			return placementPosition;
		}
		
		/// <summary>
		/// The pannable view is the full screen rectangle at the origin, so every pan-limit
		/// comparison below is in screen units.
		/// </summary>
		public CRect GetPanableViewRect()
		{
			CSize screenSize = CGameManagerWrapper.GetScreenSize();

			CRect panableRect = CGeometry.CRectMake(0, 0, screenSize.width, screenSize.height);

			return panableRect;
		}

		/// <summary>
		/// Passing a zero touch point means that, if a move is in progress, the delta is the stored
		/// previous touch point itself.
		/// </summary>
		public void SetCenterOfTheScene(CPoint inPoint)
		{
			CPoint delta = new CPoint(0f, 0f);
			this.SetCenterOfTheScene (inPoint, delta);
		}

		/// <summary>
		/// On the first call of a gesture (mIsTouchMoved false), this records the start state. On
		/// later calls it pans by the touch movement, zeroing the horizontal or vertical part when
		/// that move would push the view past mBoundingRect. Nothing happens when mCanPan is false.
		/// </summary>
		public void SetCenterOfTheScene(CPoint inPoint, CPoint touchPt)
		{
			//POSITIVE The amount of unused space when the tile map reaches its limits
			//NEGATIVE The amount of TileMap that we are not using when we are at the limits, but that we need to make the limits right.
			CRect panableRect = this.GetPanableViewRect();
			CRect rect;

			if(mCanPan)
			{
				// The frame origin is the current scroll offset, kept up to date by UpdateCamPos.
				rect = renderElement.GetFrame();

				//Get the scale values
				Vector3 scale = renderElement.mContainerTransform.transform.lossyScale;

				//Calculate the missing space that we are not using
				float missingX = panableRect.size.width - (panableRect.size.width * (1.0f/scale.x));
				// Example: a width of 1000 at scale 2 gives 1000 - 500 = 500, so the bound grows
				// by 500 and its origin shifts back by 250.
				float missingY = panableRect.size.height - (panableRect.size.height * (1.0f/scale.y));

				//Get the final boundings, factoring the missing values
				CRect distanceRect = default(CRect);
				// The bounding rect is moved by the current frame offset and widened by the zoom
				// slack, centred on the original bound.
				distanceRect.origin.x = rect.origin.x + mBoundingRect.origin.x - missingX * 0.5f;
				distanceRect.origin.y = rect.origin.y + mBoundingRect.origin.y - missingY * 0.5f;

				distanceRect.size.width = mBoundingRect.size.width + missingX;
				distanceRect.size.height = mBoundingRect.size.height + missingY;
		
				CPoint screenCenter = CGeometry.CPointMake(rect.origin.x + panableRect.size.width / 2, rect.origin.y + panableRect.size.height / 2);

				float offsetXFactor = 1;
				// A positive value means the target point lies before the screen centre on this
				// axis.
				float scrollAmountX = screenCenter.x - inPoint.x;
				// The horizontal component is blocked if the bound's near edge is already inside
				// the view, if its far edge has reached the view's far edge while the bound is at
				// least as wide as the view, or if the bound is narrower than the view.
				if (scrollAmountX > 0 && distanceRect.origin.x > panableRect.origin.x)
				{
					offsetXFactor = 0;
				}
				else if (scrollAmountX < 0 && distanceRect.origin.x + distanceRect.size.width <= panableRect.origin.x + panableRect.size.width && distanceRect.size.width >= panableRect.size.width)
				{
					offsetXFactor = 0;
				}
				else if (scrollAmountX < 0 && distanceRect.size.width < panableRect.size.width)
				{
					offsetXFactor = 0;
				}

				float offSetYFactor = 1;
				float scrollAmountY = screenCenter.y - inPoint.y;

				// Same three blocking rules as for x, applied to the vertical extent.
				if (scrollAmountY > 0 && distanceRect.origin.y > panableRect.origin.y)
				{
					offSetYFactor = 0;
				}
				else if (scrollAmountY < 0 && distanceRect.origin.y + distanceRect.size.height <= panableRect.origin.y + panableRect.size.height && distanceRect.size.height >= panableRect.size.height)
				{
					offSetYFactor = 0;
				}
				else if (scrollAmountY < 0 && distanceRect.size.height < panableRect.size.height)
				{
					offSetYFactor = 0;
				}

				if (mIsTouchMoved)
				{
					CPoint delta = new CPoint(0,0);
					// The delta is the change since the last touch point, scaled by 0 or 1 per
					// axis, and is applied as a raw camera offset (isDelta true).
					delta.x = (mPrevTouchPt.x - touchPt.x)*offsetXFactor;
					delta.y = (mPrevTouchPt.y - touchPt.y)*offSetYFactor;
					UpdateCamPos(delta, true);
				}
				else
				{
					// The start state is recorded with the camera offset removed, so later deltas
					// compare points in the same space as in touchesBegan.
					mPreviousTouchTime = SCGameTimeManager.Instance().GetCurrentTime();
					mPreviousPos = inPoint;
					mPrevTouchPt = inPoint;
					mPrevTouchPt.x -= mMainCamera.localPosition.x;
					mPrevTouchPt.y -= mMainCamera.localPosition.y;
					mPrevVelocity = 0.0f;
				}
			}
		}

		/// <summary>
		/// Moves the camera and then recomputes the render element's frame origin from the new
		/// camera position. When isDelta is false, the input is negated and scaled because scene
		/// coordinates run opposite to the camera. Example: delta (10, 0) at scale 2 moves the
		/// camera by (-20, 0).
		/// </summary>
		private void UpdateCamPos(CPoint delta, bool isDelta = false)
		{
			Vector3 finalPos = new Vector3(delta.x, delta.y, 0);
			Vector3 scale = renderElement.mContainerTransform.transform.lossyScale;
			if(!isDelta)
			{
				//We get Neuron inverted coordinates, so we need for positive number to move in the expected directions.
				finalPos.x = - finalPos.x * scale.x;
				finalPos.y = - finalPos.y * scale.y;
			}
			finalPos += mMainCamera.localPosition;
			SetCameraPos(finalPos);

            // The frame origin is the negated camera position measured from the anchor, divided by
            // scale, then moved back into anchor-relative units. Example: anchor (0, 0), camera at
            // (-100, 0) and scale 2 give an origin of (50, 0).
            Vector3 diffLocal = mMainCamera.localPosition*-1;
			Vector3 neuronCenter = Vector3.zero;
			neuronCenter.x = renderElement.m_AnchorPoint.x;
			neuronCenter.y = renderElement.m_AnchorPoint.y;
			diffLocal-= neuronCenter;
			diffLocal.x = diffLocal.x / scale.x;
			diffLocal.y = diffLocal.y / scale.y;

			//Very important here to take this value back to NeuronCenter units
			diffLocal += neuronCenter;

			CRect rect = renderElement.m_Frame;
			rect.origin.x = diffLocal.x;
			rect.origin.y = diffLocal.y;
			renderElement.m_Frame = rect;
		}

		/// <summary>
		/// Inverse of the frame update in UpdateCamPos: it takes the frame origin relative to the
		/// anchor, multiplies by scale, and adds the anchor back to set the container's local
		/// position.
		/// </summary>
		private void UpdateContainerPos()
		{
			Vector3 pos = new Vector3(renderElement.m_Frame.origin.x, renderElement.m_Frame.origin.y, 0);
			Vector3 neuronCenter = Vector3.zero;
			neuronCenter.x = renderElement.m_AnchorPoint.x;
			neuronCenter.y = renderElement.m_AnchorPoint.y;
			pos-= neuronCenter;

			Vector3 scale = renderElement.mContainerTransform.transform.lossyScale;

			//Get the new position
			pos.x = pos.x * scale.x;
			pos.y = pos.y * scale.y;

			//Very important here to take this value back to NeuronCenter units
			pos+= neuronCenter;
			renderElement.mContainerTransform.localPosition = pos;
		}
		
		/// <summary>
		/// Centres on the restaurant. The restaurant's far corner starts at (119, 150) and is
		/// pushed out by any unlocked terrain area whose sampled tile is a restaurant region. The
		/// result is the midpoint between that corner and (102, 131), truncated. Example: with no
		/// such areas, (119 - 102) / 2 = 8.5 becomes 8 and (150 - 131) / 2 = 9.5 becomes 9, giving
		/// (110, 140).
		/// </summary>
		public CPoint GetRestaurantCenterPosition()
		{
			// Default restaurant position
			CPoint restaurantCenterPosition = CGeometry.CPointMake(112, 147);
			CPoint gardenTileMapTopLeft = CGeometry.CPointMake(102, 131);
			CPoint restaurantTopLeft = CGeometry.CPointMake(119, 150);

			List<int> unlockedTerrainGroups = SCTerrainUnlockManager.Instance.GetUnlockedTerrainGroup();
			foreach (int terrainGroupId in unlockedTerrainGroups)
			{
				CRect terrainArea = SCTerrainPlotConfigManager.Instance().GetTerrainAreaForTerrainPlot(terrainGroupId);
				// The region is sampled three tiles in from the area's far corner. Example: origin
				// (120, 150) and size 10 by 8 give a far corner of (129, 157) and a sample tile of
				// (126, 154).
				CPoint tileForTerrainArea = CGeometry.CPointMake(terrainArea.origin.x + (terrainArea.size.width - 1) - 3, terrainArea.origin.y + (terrainArea.size.height - 1) - 3);
				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
				CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
				// The tile index on the "TileSpec" layer is read directly as a region value.
				SCTileRegions regionType = (SCTileRegions) tileMapInfo.GetTileIndexForTileCoord(tileForTerrainArea, "TileSpec");
				
				if (regionType == SCTileRegions.eSCTileRestaurant)
				{
					if ((terrainArea.origin.x + (terrainArea.size.width - 1)) > restaurantTopLeft.x)
					{
						restaurantTopLeft.x = terrainArea.origin.x + (terrainArea.size.width - 1);
					}
					if ((terrainArea.origin.y + (terrainArea.size.height - 1)) > restaurantTopLeft.y)
					{
						restaurantTopLeft.y = terrainArea.origin.y + (terrainArea.size.height - 1);
					}
				}
			}
			
			restaurantCenterPosition.x = restaurantTopLeft.x - gardenTileMapTopLeft.x;
			restaurantCenterPosition.y = restaurantTopLeft.y - gardenTileMapTopLeft.y;
			restaurantCenterPosition.x = (int)(gardenTileMapTopLeft.x + (int)(restaurantCenterPosition.x / 2));
			restaurantCenterPosition.y = (int)(gardenTileMapTopLeft.y + (int)(restaurantCenterPosition.y / 2));

			return restaurantCenterPosition;
		}
		
		/// <summary>
		/// Same corner expansion and midpoint as the restaurant centre, using default-region areas
		/// with (102, 85) as the near corner and (119, 122) as the starting far corner.
		/// </summary>
		public CPoint GetKitchenCenterPosition()
		{
			// Default kitchen position
			CPoint kitchenCenterPosition = CGeometry.CPointMake(112, 100);
			CPoint backyardTileMapTopLeft = CGeometry.CPointMake(102, 85);
			CPoint kitchenTopLeft = CGeometry.CPointMake(119, 122);
			
			List<int> unlockedTerrainGroups = SCTerrainUnlockManager.Instance.GetUnlockedTerrainGroup();
			foreach (int terrainGroupId in unlockedTerrainGroups)
			{
				CRect terrainArea = SCTerrainPlotConfigManager.Instance().GetTerrainAreaForTerrainPlot(terrainGroupId);
				CPoint tileForTerrainArea = CGeometry.CPointMake(terrainArea.origin.x + (terrainArea.size.width - 1) - 3, terrainArea.origin.y + (terrainArea.size.height - 1) - 3);
				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
				CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
				SCTileRegions regionType = (SCTileRegions) tileMapInfo.GetTileIndexForTileCoord(tileForTerrainArea, "TileSpec");
				
				if (regionType == SCTileRegions.eSCTileDefault)
				{
					if ((terrainArea.origin.x + (terrainArea.size.width - 1)) > kitchenTopLeft.x)
					{
						kitchenTopLeft.x = terrainArea.origin.x + (terrainArea.size.width - 1);
					}
					if ((terrainArea.origin.y + (terrainArea.size.height - 1)) > kitchenTopLeft.y)
					{
						kitchenTopLeft.y = terrainArea.origin.y + (terrainArea.size.height - 1);
					}
				}
			}
			
			kitchenCenterPosition.x = kitchenTopLeft.x - backyardTileMapTopLeft.x;
			kitchenCenterPosition.y = kitchenTopLeft.y - backyardTileMapTopLeft.y;
			kitchenCenterPosition.x = (int)(backyardTileMapTopLeft.x + (int)(kitchenCenterPosition.x / 2));
			kitchenCenterPosition.y = (int)(backyardTileMapTopLeft.y + (int)(kitchenCenterPosition.y / 2));
			
			return kitchenCenterPosition;
		}

		/// <summary>
		/// Same calculation again for garden-restaurant regions, between the near corner (164, 127)
		/// and a far corner that starts at (191, 168).
		/// </summary>
		public CPoint GetGardenCenterPosition()
		{
			// Set Center in GardenTileMap
			CPoint gardenCenterPosition = CGeometry.CPointMake(179, 147);
			CPoint backyardTileMapTopLeft = CGeometry.CPointMake(164, 127);
			CPoint gardenTopLeft = CGeometry.CPointMake(191, 168);
			List<int> unlockedTerrainGroups = SCTerrainUnlockManager.Instance.GetUnlockedTerrainGroup();
			foreach (int terrainGroupId in unlockedTerrainGroups)
			{
				CRect terrainArea = SCTerrainPlotConfigManager.Instance().GetTerrainAreaForTerrainPlot(terrainGroupId);
				CPoint tileForTerrainArea = CGeometry.CPointMake(terrainArea.origin.x + (terrainArea.size.width - 1) - 3, terrainArea.origin.y + (terrainArea.size.height - 1) - 3);
				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
				CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
				SCTileRegions regionType = (SCTileRegions) tileMapInfo.GetTileIndexForTileCoord(tileForTerrainArea, "TileSpec");

				if (regionType == SCTileRegions.eSCTileGardenRestaurant)
				{
					if ((terrainArea.origin.x + (terrainArea.size.width - 1)) > gardenTopLeft.x)
					{
						gardenTopLeft.x = terrainArea.origin.x + (terrainArea.size.width - 1);
					}
					if ((terrainArea.origin.y + (terrainArea.size.height - 1)) > gardenTopLeft.y)
					{
						gardenTopLeft.y = terrainArea.origin.y + (terrainArea.size.height - 1);
					}
				}
			}

			gardenCenterPosition.x = gardenTopLeft.x - backyardTileMapTopLeft.x;
			gardenCenterPosition.y = gardenTopLeft.y - backyardTileMapTopLeft.y;
			gardenCenterPosition.x = (int)(backyardTileMapTopLeft.x + (int)(gardenCenterPosition.x / 2));
			gardenCenterPosition.y = (int)(backyardTileMapTopLeft.y + (int)(gardenCenterPosition.y / 2));
			
			return gardenCenterPosition;
		}

		/// <summary>
		/// Picks one unlocked backyard-region area by a random ordinal, counted among backyard
		/// areas only. It uses that area's origin as the near corner and its far corner, if larger,
		/// then returns the truncated midpoint. If the ordinal exceeds the number of backyard
		/// areas, the defaults (97, 65) and (120, 80) are used, so repeated calls can centre on
		/// different areas.
		/// </summary>
		public CPoint GetBackyardCenterPosition()
		{
			// Default animal area position
			CPoint backyardCenterPosition = CGeometry.CPointMake(105, 73);
			CPoint backyardTileMapTopLeft = CGeometry.CPointMake(97, 65);
			CPoint fartmFloorAreaTopLeft = CGeometry.CPointMake(120, 80);
			List<int> unlockedTerrainGroups = SCTerrainUnlockManager.Instance.GetUnlockedTerrainGroup();
			// Random.value times 3, truncated, selects which matching backyard area to use.
			int stareLocationValue = (int)(UnityEngine.Random.value*3);
			int count = 0;
			
			foreach (int terrainGroupId in unlockedTerrainGroups)
			{
				CRect terrainArea = SCTerrainPlotConfigManager.Instance().GetTerrainAreaForTerrainPlot(terrainGroupId);
				CPoint tileForTerrainArea = CGeometry.CPointMake(terrainArea.origin.x + (terrainArea.size.width - 1) - 3, terrainArea.origin.y + (terrainArea.size.height - 1) - 3);
				SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
				CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
				SCTileRegions regionType = (SCTileRegions) tileMapInfo.GetTileIndexForTileCoord(tileForTerrainArea, "TileSpec");
				
				if (regionType == SCTileRegions.eSCTileBackyard)
				{
					if (stareLocationValue == count)
					{
						backyardTileMapTopLeft = CGeometry.CPointMake(terrainArea.origin.x, terrainArea.origin.y);
						if ((terrainArea.origin.x + (terrainArea.size.width - 1)) > fartmFloorAreaTopLeft.x)
						{
							fartmFloorAreaTopLeft.x = terrainArea.origin.x + (terrainArea.size.width - 1);
						}
						if ((terrainArea.origin.y + (terrainArea.size.height - 1)) > fartmFloorAreaTopLeft.y)
						{
							fartmFloorAreaTopLeft.y = terrainArea.origin.y + (terrainArea.size.height - 1);
						}
						// The loop stops at the chosen area, so later backyard areas never change
						// the corners.
						break;
					}
					count++;
				}
			}
			
			backyardCenterPosition.x = fartmFloorAreaTopLeft.x - backyardTileMapTopLeft.x;
			backyardCenterPosition.y = fartmFloorAreaTopLeft.y - backyardTileMapTopLeft.y;
			backyardCenterPosition.x = (int)(backyardTileMapTopLeft.x + (int)(backyardCenterPosition.x / 2));
			backyardCenterPosition.y = (int)(backyardTileMapTopLeft.y + (int)(backyardCenterPosition.y / 2));
			
			return backyardCenterPosition;
		}

		/// <summary>
		/// Starts a touch gesture only while mCanRender is true. It resets pan and pinch state,
		/// hides open UI panels, and gives the object manager the first chance at the touch in the
		/// user's own scene. Otherwise one touch starts a pan, and two touches without a move start
		/// a pinch by storing their distance. The render element's result is returned.
		/// </summary>
		public bool touchesBegan(List<CTouch> inTouches, CEvent inEvent)
		{
			bool result = false;

			if (mCanRender)
			{
				mTouchPoint = CGeometry.CPointMake(0.0f, 0.0f);
				mPreviousPos = CGeometry.CPointMake(0, 0);
				mPrevTouchPt = CGeometry.CPointMake(0, 0);
				mInitialTouchPt = CGeometry.CPointMake(0f, 0f);
				mIsPinchStarted = false;

				if (SCUserInterfaceManager.Instance().GetUserInterfaceScene() != null)
				{
					SCUserInterfaceManager.Instance().HideActiveDialog();
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideStoreMenuBarIfVisible();
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideChefHatsPanelIfVisible();
				}

				bool isGameObjectTouched = false;

				if (SCUserSceneManager.Instance().GetCurrentUserScene() == SCUserSceneTag.eSCUserSceneSelf)
				{
					// Only the first touch is offered to game objects; if one claims it, no pan or
					// pinch state is recorded.
					isGameObjectTouched = SCGameObjectManager.Instance.HandleGameObjectTouchBegin(inTouches[0].currentPoint);
				}

				if (!isGameObjectTouched)
				{
					if (inEvent.touchCount == 1)
					{
						this.mPreviousPos = this.mPrevTouchPt = this.mTouchPoint = inTouches[0].currentPoint;
						mPrevTouchPt.x -= mMainCamera.localPosition.x;
						mPrevTouchPt.y -= mMainCamera.localPosition.y;
						mInitialTouchPt = mPrevTouchPt;
						mPrevVelocity = 0.0f;
						mVelocity = Vector3.zero;
						mPreviousTouchTime = SCGameTimeManager.Instance().GetCurrentTime();
						// Any running camera animation is ended so the new drag starts from a
						// still camera.
						EndAnimation();
					}
					else if (inTouches.Count == 2 && !mIsTouchMoved)
					{
						CPoint p1 = inTouches[0].currentPoint;
						CPoint p2 = inTouches[1].currentPoint;

						float diffX = p1.x - p2.x;
						float diffY = p1.y - p2.y;
						// Example: touches at (0, 0) and (3, 4) store an initial distance of 5,
						// which later pinch handling can compare against.
						mInitialDistance = Mathf.Sqrt(diffX * diffX + diffY * diffY);
						mPreviousTouchTime = SCGameTimeManager.Instance().GetCurrentTime();
					}
				}
				
				// This is reset after the pinch check, so that check sees the value left by the
				// previous gesture, and the next SetCenterOfTheScene call treats the gesture as
				// newly started.
				mIsTouchMoved = false;
				result = renderElement.touchesBegan(inTouches, inEvent);
			}
			return result;
		}
	}
}
