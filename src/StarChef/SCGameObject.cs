/*
 * Ties one object on the game's tile map to two things: a game entity definition, fetched lazily
 * from SCGameEntityManager by type and id, and the CRenderElement that draws it. Placement code
 * finds the object's tile from the render frame origin plus a draw offset for the current state,
 * checks each covered tile through the entity, layer and unlock managers, and then repeats the
 * check for every sub-object listed in mSubObjects. For tables, the customer list, order, coin and
 * XP fields are filled while customers sit and are used up and reset by
 * TableTappedToCollectPoints. Most other methods look up child render elements by the tags in the
 * entity's output places or animation infos, then show or hide them, load their animations, flip
 * them, or move the redesign and upgrade controls.
 */
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef {
    /// <summary>
    /// Base class for placed objects. ReInitialize, Update, CanItemBePlacedAtCurrentPosition,
    /// SetIsObjectFlipped, EnabledObjectWithAlpha and HandleMessage are virtual, so subclasses can
    /// change them.
    /// </summary>
    public class SCGameObject : CRoot {
        /// <summary>
        /// Used by SetShowNoteIcon as the delay passed to PerformSelectorWithObjectAfterDelay
        /// before each note icon starts its guide animation.
        /// </summary>
        public const int kProductDisplayTime = 2;

        /// <summary>
        /// Ids of the customers now in this object's area. ShowCustomersOnTable and
        /// HideCustomersOnTable pair customer i with sub-object i, so the order of this list
        /// matters there.
        /// </summary>
        protected List<uint> mCustomersInArea;
        /// <summary>
        /// Ids of the objects attached to this one. AddSubObject never stores id 0, and placement
        /// checks and placement recurse into each id here.
        /// </summary>
        protected List<uint> mSubObjects;

        protected uint mObjectID;
        protected uint mEntityID;
        protected SCGameEntityTypes mEntityType;
        protected SCGameObjectStates mObjectState;
        protected CRenderElement mRenderElementRef;
        protected SCGameEntity mGameEntity;
        /// <summary>
        /// Stored as object, but TableTappedToCollectPoints and ShowFoodOnTable cast it to SCOrder,
        /// so anything put here must be an SCOrder or null.
        /// </summary>
        protected object mTableOrder;
        protected CPoint mTilePosition;

        protected double mObjectStateStartTime;

        protected int mProductCount;
        protected int mWateringCount;
        /// <summary>
        /// Besides table coins, this field also holds the collectible task written by
        /// UpdateTaskAndCollectibleValue and read by GetCollectibleTask, and mXpReceived likewise
        /// holds the collectible id. Writing one meaning overwrites the other.
        /// </summary>
        protected int mCoinsReceived;
        protected int mXpReceived;
        protected int mTerrainGroupID;
        /// <summary>
        /// 0 means nothing recorded, 1 means recorded unflipped, and 2 means recorded flipped.
        /// SetRedesignInitialState writes it and UpdateRedesignInitialState reads it back.
        /// </summary>
        protected int mRedesignInitialState;

        /// <summary>
        /// Position of this object in its parent entity's GetSubItems list. Initialize sets it to
        /// -1 before SetIndexOfSubItem assigns a real index.
        /// </summary>
        protected int mIndexOfSubItem;

        protected SCGameObjectDesignStates mObjectDesignState;

        protected uint mOutputEntityID;
        protected uint mUpgradeEntityID;

        protected int mTime;

        /// <summary>
        /// Cursor through an entity's animation sequences, used by GotoInitialState. mAnimSeqIndex
        /// picks the sequence and mAnimIndex the step inside it. Initialize does not reset either
        /// one.
        /// </summary>
        protected int mAnimSeqIndex;
        protected int mAnimIndex;

        /// <summary>
        /// Raised by UpdateToCurrentState and cleared by UpdatedToCurrentState. Callers poll it
        /// through NeedsToUpdate.
        /// </summary>
        protected bool mNeedsToUpdate;
        protected bool mIsPurchased;
        protected bool mIsReserved;

        protected bool mContainsUncleanDishes;
        protected bool mShowPoints;
        protected bool mShowNoteIcon;

        protected bool mIsObjectFlipped;
        protected bool mIsMovedToStore;
        /// <summary>
        /// Keeps ApplyAlertShakeGuideAnimation from starting a second shake before
        /// AlertShakeGuideAnimationEnded clears it.
        /// </summary>
        protected bool mIsPlayingAlertShakeGuideAnimation;

        /// <summary>
        /// Runs no Initialize, so every field, including both lists, keeps its default value (the
        /// lists stay null) until ReInitialize is called.
        /// </summary>
        protected SCGameObject() {
        }

        /// <summary>
        /// The object id starts at 0 and must be set later with SetObjectID. Initialize runs after
        /// the type, id and render element are stored, and it leaves those three untouched.
        /// </summary>
        public SCGameObject(SCGameEntityTypes inEntityType, uint inEntityID, CRenderElement inRenderPartRef) {
            mObjectID = 0;

            mEntityType = inEntityType;
            mEntityID = inEntityID;
            mRenderElementRef = inRenderPartRef;

            Initialize();
        }

        /// <summary>
        /// Resets the gameplay and display state to its start values. It builds new customer and
        /// sub-object lists, so any list obtained earlier from GetCustomersInArea or GetSubObjects
        /// stops tracking this object. It does not touch the object id, the entity type and id, the
        /// render element, the tile position or the animation sequence cursors.
        /// </summary>
        private void Initialize() {
            mObjectState = SCGameObjectStates.eSCGameObjectStateZero;
            mObjectStateStartTime = 0;

            mObjectDesignState = SCGameObjectDesignStates.eSCGameObjectStateIdle;

            mProductCount = 0;

            mIsReserved = false;
            mIsMovedToStore = false;
            mIsPurchased = false;
            mNeedsToUpdate = false;

            mCustomersInArea = new List<uint>();
            mSubObjects = new List<uint>();

            // -1 marks that no sub-item index has been assigned yet.
            mIndexOfSubItem = -1;
            // Clearing the cached entity makes the next GetGameEntityRef fetch it again from the
            // manager.
            mGameEntity = null;

            mIsObjectFlipped = false;

            mContainsUncleanDishes = false;
            mShowPoints = false;
            mShowNoteIcon = false;

            mTableOrder = null;

            mCoinsReceived = 0;
            mXpReceived = 0;

            mTerrainGroupID = 0;

            mOutputEntityID = 0;
            mUpgradeEntityID = 0;

            mTime = 0;

            mIsPlayingAlertShakeGuideAnimation = false;

            mWateringCount = 0;

            mRedesignInitialState = 0;
        }

        /// <summary>
        /// Public, overridable way to run the same reset the constructor performs.
        /// </summary>
        public virtual void ReInitialize() {
            Initialize();
        }

        /// <summary>
        /// Clears the customer list, lets go of the render element, then lets CRoot finish the
        /// disposal.
        /// </summary>
        public override void Dispose() {
            mCustomersInArea.Clear();

            if (null != mRenderElementRef) {
                // A render element that has a parent is detached with RemoveFromParent. One with
                // no parent is released directly instead, so the element gets exactly one of these
                // two calls.
                if (mRenderElementRef.GetParentElement() != null) {
                    mRenderElementRef.RemoveFromParent();
                }
                else {
                    mRenderElementRef.Release();
                }
                // Nulling the reference makes a second Dispose skip this block.
                mRenderElementRef = null;
            }
            base.Dispose();
        }

        #region Base Properties
        public void SetTilePosition(CPoint inPos) {
            mTilePosition = inPos;
        }

        public void SetIsPurchased() {
            mIsPurchased = true;
        }
        #endregion

        #region Entity Reference
        /// <summary>
        /// Fetches the entity from SCGameEntityManager on the first call and caches it. Later calls
        /// return the cached value until ResetGameEntityRef or Initialize clears it. A null result
        /// is not cached, so it is looked up again next time.
        /// </summary>
        public SCGameEntity GetGameEntityRef() {
            if (mGameEntity == null) {
                mGameEntity = SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            }
            return mGameEntity;
        }

        /// <summary>
        /// Checks whether the object fits where its render element now sits. It returns false if
        /// the entity is not tiled, if any tile it covers is locked or fails its test, or if any
        /// sub-object cannot be placed. As a side effect it may highlight a restricted floor region
        /// or play a cannot-place animation on the blocking object.
        /// </summary>
        public virtual bool CanItemBePlacedAtCurrentPosition() {
            bool isPlacable = true;
            CRenderElement renderElement = GetRenderElementRef();
            var gameEntity = (SCTiledGameEntity)GetGameEntityRef();

            if (gameEntity != null) {
                // Check all the tiles required for the item.
                CPoint drawingOffset = GetDrawingOffset((int)mObjectState);
                CPoint origin = renderElement.GetFrame().origin;

                CPoint positionToCheck = CGeometry.CPointMake(origin.x + drawingOffset.x,
                    origin.y + drawingOffset.y);

                SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                CTileMap mapInfo = tileMapScene.GetTileMapInfo();

                // Get the region and layer type for this item.
                SCGameObjectLayer layerType = SCGameEntityManager.Instance
                    .GetEntityLayer(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                uint regionType = SCGameEntityManager.Instance
                    .GetEntityRegion(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());

                // tileIndex is the anchor tile. The loops below step from it toward lower x and y.
                CPoint tileIndex = mapInfo.TileCoordForPosition(positionToCheck);

                CSize dimension = gameEntity.GetDimension();
                int cellGap = gameEntity.GetCellGap();

                // Walls would need atleast 1 unit of more height.
                int heightExtension = 0;
                // heightExtension adds two extra rows on each side of the H range. For example,
                // with height 3 and cellGap 1, rangeH grows from 4 to 6 and numH starts at -3
                // instead of -1.
                if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
                    if (gameEntity.GetEntitySubType() == 1 || gameEntity.GetEntitySubType() == 34) {
                        heightExtension = 1;
                    }
                }

                SCGameEntityTypes parentEntityType = gameEntity.GetEntityType();
                int parentEntitySubType = (int)gameEntity.GetEntitySubType();

                // Worked example: dimension 2x3 and cellGap 1 give rangeW 3 and rangeH 4. numW
                // then runs -1..2 and numH runs -1..3, checking x from tileIndex.x+1 down to
                // tileIndex.x-2.
                int rangeW = (int)(dimension.width) + cellGap;
                int rangeH = (int)(dimension.height) + cellGap + heightExtension*2;
                // When flipped, width and height swap roles. The flipped rangeH leaves out the
                // height extension, though the numH start below still includes it.
                if (GetIsObjectFlipped()) {
                    rangeW = (int)(dimension.height) + cellGap;
                    rangeH = (int)(dimension.width) + cellGap;
                }

                bool isPlacementBlocked = false;
                SCTileRegions regionMismatchId = SCTileRegions.eSCTileDefault;
                int blockedObjectId = -1;

                // Each checked tile is (tileIndex.x - numW, tileIndex.y - numH), so the cell gap
                // pads the footprint on both sides.
                for (int numW = 0 - cellGap; numW < rangeW; numW++) {
                    for (int numH = 0 - (cellGap + heightExtension * 2); numH < rangeH; numH++) {
                        // A tile that SCTerrainUnlockManager reports as locked blocks placement
                        // straight away.
                        if (SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(CGeometry.CPointMake(tileIndex.x - numW, tileIndex.y - numH))) {
                            // Check whether the tile is free or not, also change the check slightly (as this would check only for one tile.
                            if (parentEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
                                // For these decorative sub-types, a tile only needs to be in an
                                // allowed region; occupancy is not tested. The continue skips the
                                // IsTileFree checks below.
                                if (
                                    parentEntitySubType == 9 || parentEntitySubType == 12 ||
                                    parentEntitySubType == 22 || parentEntitySubType == 19 ||
                                    parentEntitySubType == 20 || parentEntitySubType == 23 ||
                                    parentEntitySubType == 30 || parentEntitySubType == 31 ||
                                    parentEntitySubType == 33 || parentEntitySubType == 10 ||
                                    parentEntitySubType == 21 || parentEntitySubType == 32
                                    ) {
                                    
                                    if (gameEntity.IsAllowedRegion(CGeometry.CPointMake(tileIndex.x - numW, tileIndex.y - numH))) {

                                    }
                                    else {
                                        // The inner break leaves only the numH loop.
                                        // isPlacementBlocked is what makes the outer loop stop
                                        // too.
                                        isPlacementBlocked = true;
                                        isPlacable = false;
                                        break;
                                    }
                                    continue;
                                }
                            }
                            if (parentEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
                                // Sub-types 7 and 35 use IsTileFree with its last argument false.
                                // All other entities fall through to the call with true.
                                if (parentEntitySubType == 7 || parentEntitySubType == 35) {
                                    // If this a wall decorative, then allow placing this, as we are checking the ground only on the required place.
                                    if (!gameEntity.IsTileFree(CGeometry.CPointMake(tileIndex.x - numW, tileIndex.y - numH),
                                        (int)layerType, (int)regionType, ref regionMismatchId, ref blockedObjectId, false)) {
                                        isPlacementBlocked = true;
                                        isPlacable = false;
                                        break;
                                    }
                                    continue;
                                }
                            }

                            // IsTileFree may also write, through its ref parameters, the region
                            // that did not match and the id of the object in the way. Both are
                            // used after the loops.
                            if (
                                !gameEntity.IsTileFree(CGeometry.CPointMake(tileIndex.x - numW, tileIndex.y - numH),
                                    (int)layerType, (int)regionType, ref regionMismatchId, ref blockedObjectId, true)) {
                                isPlacementBlocked = true;
                                isPlacable = false;
                                break;
                            }
                        }
                        else {
                            isPlacementBlocked = true;
                            isPlacable = false;
                            break;
                        }
                    }
                    
                    // Stops the numW loop once any tile has blocked placement.
                    if (isPlacementBlocked) {
                        break;
                    }
                }

                // Only the region ids accepted by ShouldShowRestrictedArea are highlighted. The
                // highlight depends only on regionMismatchId, so it can happen whether or not
                // placement was blocked.
                if (regionMismatchId != SCTileRegions.eSCTileDefault && ShouldShowRestrictedArea((int)regionMismatchId)) {
                    SCGameObjectManager.Instance.ColorFloorWithRegionId((int)regionMismatchId, true);
                }

                // -1 means nothing blocked. A blocker that is this object itself gets no
                // animation.
                if (blockedObjectId != -1 && blockedObjectId != mObjectID) {
                    SCGameObjectManager.Instance.ShowCannotPlaceAnimationOnObjectWithId((uint)blockedObjectId);
                }

                List<uint> objects = GetSubObjects();

                // The whole object counts as unplaceable if any sub-object cannot be placed. Each
                // sub-object runs the same check recursively, with its own highlight and animation
                // side effects. Ids that do not resolve to an object are skipped.
                for (int i = 0; i < objects.Count; i++) {
                    SCGameObject obj = SCGameObjectManager.Instance.GetGameObjectFromId(objects[i]);
                    if (obj != null) {
                        if (!obj.CanItemBePlacedAtCurrentPosition()) {
                            isPlacable = false;
                            break;
                        }
                    }
                }
            }
            else {
                // No entity means the object cannot be placed.
                isPlacable = false;
            }
            return isPlacable;
        }

        /// <summary>
        /// Checks the same padded footprint as the general check, but with no flip swap and no
        /// height extension, and only for the listed decorative sub-types. It asks
        /// SCObjectLayerManager.CanPlaceObjectAtLocation with false as its last argument and
        /// returns false on the first tile that fails. Any other entity type or sub-type passes
        /// every iteration and gets true.
        /// </summary>
        public bool CanPlaceWallDecorative() {
            CRenderElement renderElement = GetRenderElementRef();
            var gameEntity = (SCTiledGameEntity)GetGameEntityRef();

            if (gameEntity == null) {
                return false;
            }

            // Check all the tiles required for the item.
            CPoint drawingOffset = GetDrawingOffset((int)mObjectState);
            CPoint origin = renderElement.GetFrame().origin;

            CPoint positionToCheck = CGeometry.CPointMake(origin.x + drawingOffset.x,
                origin.y + drawingOffset.y);

            SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
            CTileMap mapInfo = tileMapScene.GetTileMapInfo();
            CPoint tileIndex = mapInfo.TileCoordForPosition(positionToCheck);
            CSize dimension = gameEntity.GetDimension();
            int cellGap = gameEntity.GetCellGap();

            for (int numW = 0 - cellGap; numW < (int)(dimension.width) + cellGap; numW++) {
                for (int numH = 0 - cellGap; numH < (int)(dimension.height) + cellGap; numH++) {
                    // For wall decoratives, we need to check for walls alone, not floor tiles, nevertheless we check for allowed regions.
                    if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
                        if (gameEntity.GetEntitySubType() == 9 || gameEntity.GetEntitySubType() == 12 ||
                            gameEntity.GetEntitySubType() == 22 || gameEntity.GetEntitySubType() == 19 ||
                            gameEntity.GetEntitySubType() == 20 || gameEntity.GetEntitySubType() == 23 ||
                            gameEntity.GetEntitySubType() == 30 || gameEntity.GetEntitySubType() == 31 ||
                            gameEntity.GetEntitySubType() == 33 || gameEntity.GetEntitySubType() == 10 ||
                            gameEntity.GetEntitySubType() == 21 || gameEntity.GetEntitySubType() == 32
                            ) {
                            // The layer and region depend only on the entity, so every tile in the
                            // loop gets the same values.
                            SCGameObjectLayer layerType = SCGameEntityManager.Instance
                                .GetEntityLayer(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                            uint regionType = SCGameEntityManager.Instance.GetEntityRegion(gameEntity.GetEntityType(),
                                (int)gameEntity.GetEntitySubType());

                            // The blocking object id this call writes is not read afterwards.
                            int blockedObjectId = -1;
                            if (!SCObjectLayerManager.Instance.CanPlaceObjectAtLocation(
                                CGeometry.CPointMake(tileIndex.x - numW, tileIndex.y - numH),
                                layerType, regionType, ref blockedObjectId, false)) {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Walks the padded footprint asking CanReplaceObjectAtLocation for each tile. canPlace
        /// starts false and becomes true only when a tile passes, so an entity outside the listed
        /// decorative sub-types ends the first column with false and the method returns false.
        /// </summary>
        public bool CanReplaceWallDecorative() {
            bool canPlace = false;

            CRenderElement renderElement = GetRenderElementRef();
            var gameEntity = (SCTiledGameEntity)GetGameEntityRef();

            if (gameEntity == null) {
                return false;
            }

            // Check all the tiles required for the item.
            CPoint drawingOffset = GetDrawingOffset((int)mObjectState);
            CPoint origin = renderElement.GetFrame().origin;

            CPoint positionToCheck = CGeometry.CPointMake(origin.x + drawingOffset.x,
                origin.y + drawingOffset.y);

            SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
            CTileMap mapInfo = tileMapScene.GetTileMapInfo();
            CPoint tileIndex = mapInfo.TileCoordForPosition(positionToCheck);
            CSize dimension = gameEntity.GetDimension();
            int cellGap = gameEntity.GetCellGap();

            for (int numW = 0 - cellGap; numW < (int)(dimension.width) + cellGap; numW++) {
                for (int numH = 0 - cellGap; numH < (int)(dimension.height) + cellGap; numH++) {
                    // For wall decoratives, we need to check for walls alone, not floor tiles, nevertheless we check for allowed regions.
                    if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative) {
                        if (gameEntity.GetEntitySubType() == 9 || gameEntity.GetEntitySubType() == 12 ||
                            gameEntity.GetEntitySubType() == 22 || gameEntity.GetEntitySubType() == 19 ||
                            gameEntity.GetEntitySubType() == 20 || gameEntity.GetEntitySubType() == 23 ||
                            gameEntity.GetEntitySubType() == 30 || gameEntity.GetEntitySubType() == 31 ||
                            gameEntity.GetEntitySubType() == 33 || gameEntity.GetEntitySubType() == 10 ||
                            gameEntity.GetEntitySubType() == 21 || gameEntity.GetEntitySubType() == 32
                            ) {
                            SCGameObjectLayer layerType = SCGameEntityManager.Instance
                                .GetEntityLayer(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                            uint regionType = SCGameEntityManager.Instance.GetEntityRegion(gameEntity.GetEntityType(),
                                (int)gameEntity.GetEntitySubType());

                            if (SCObjectLayerManager.Instance.CanReplaceObjectAtLocation(
                                CGeometry.CPointMake(tileIndex.x - numW, tileIndex.y - numH),
                                layerType, regionType)) {
                                canPlace = true;
                            }
                            else {
                                // A failing tile sets false and breaks the inner loop. The check
                                // after the inner loop then breaks the outer one.
                                canPlace = false;
                                break;
                            }
                        }
                    }
                }
                if (!canPlace) {
                    break;
                }
            }

            // True only when the listed sub-type had every tile pass and the footprint had at
            // least one tile.
            return canPlace;
        }

        /// <summary>
        /// Moves the object's z-order and tile position to match where its render element is now,
        /// then does the same for each sub-object. It runs no placement check of its own.
        /// </summary>
        public void PlaceItemAtCurrentPosition() {
            SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
            var gameEntity = (SCTiledGameEntity)GetGameEntityRef();
            CRenderElement renderElement = GetRenderElementRef();

            CPoint drawingOffset = GetDrawingOffset((int)mObjectState);
            CPoint origin = renderElement.GetFrame().origin;

            CPoint positionToCheck = CGeometry.CPointMake(origin.x + drawingOffset.x,
                origin.y + drawingOffset.y);
            CPoint tileIndex = tileMapScene.GetTileMapInfo().TileCoordForPosition(positionToCheck);
            CSize dimension = gameEntity.GetDimension();

            // If the render element has something in the placement guide zone, remove it
            CRenderElement guideZone = renderElement.ChildWithTag(11201);
            // The child with tag 11201 is emptied, cleared to SC_CLEAR_COLOR and hidden once the
            // object is placed.
            if (null != guideZone) {
                guideZone.RemoveAllChilds(false);
                guideZone.SetColor(SCDefaults.SC_CLEAR_COLOR);
                guideZone.SetIsVisible(false);
            }

            // Z-order is tile x plus tile y minus the smaller footprint side. For example, tile
            // (10,7) with dimension 2x3 gives 10+7-2 = 15.
            renderElement.SetZOrder((int)(tileIndex.x + tileIndex.y - (dimension.width > dimension.height ? dimension.height : dimension.width)));
            // The position stored here is the one later read by GetTilePosition, for example by
            // ShowCustomersOnTable and SetIsObjectFlipped.
            SetTilePosition(tileIndex);

            List<uint> objects = GetSubObjects();

            // Sub-objects recompute their tiles from their own render frames. Ids that do not
            // resolve are skipped.
            for (int i = 0; i < objects.Count; i++) {
                SCGameObject obj = SCGameObjectManager.Instance.GetGameObjectFromId(objects[i]);
                if (obj != null) {
                    obj.PlaceItemAtCurrentPosition();
                }
            }
        }
        #endregion

        /// <summary>
        /// Idle objects do nothing here. While redesigning or selected for upgrade, each call moves
        /// the matching control to the object's current screen position. The inVal argument is not
        /// used.
        /// </summary>
        public virtual void Update(float inVal) {
            if (mObjectDesignState == SCGameObjectDesignStates.eSCGameObjectStateIdle) {
                return;
            }

            if (mObjectDesignState == SCGameObjectDesignStates.eSCGameObjectStateRedesigning) {
                // Update control button, place it on the object.
                CRect renderFrame = GetRenderElementRef().GetFrame();
                // The anchor is the top-center of the frame in map coordinates. For example,
                // origin (100,50) with width 80 gives (140,50), which is then converted to screen
                // coordinates.
                CPoint renderOrigin = renderFrame.origin;
                renderOrigin.x += renderFrame.size.width / 2.0f;

                SCTileMapScene mapScene = SCUserInterfaceManager.Instance().GetGameScene();
                CPoint screenOrigin = mapScene.GetScreenPoint(renderOrigin);
                
                SCUserInterfaceManager.Instance().SetRedesignControlPosition(screenOrigin, SCRedesignControlPosition.eRedesignControlPositionUp);
            }
            else if (mObjectDesignState == SCGameObjectDesignStates.eSCGameObjectStateSelectedForPlacement) {
            }
            else if (mObjectDesignState == SCGameObjectDesignStates.eSCGameObjectStateSelectedForUpgrade) {
                // Update control button, place it on the object.
                CRect renderFrame = GetRenderElementRef().GetFrame();
                // Same anchor as the redesign case. The upgrade control is also keyed by this
                // object's id.
                CPoint renderOrigin = renderFrame.origin;
                renderOrigin.x += renderFrame.size.width/2.0f;

                SCTileMapScene mapScene = SCUserInterfaceManager.Instance().GetGameScene();
                CPoint screenOrigin = mapScene.GetScreenPoint(renderOrigin);

                SCUserInterfaceManager.Instance().SetUpgradeControlUIPosition(GetObjectID(), screenOrigin, SCRedesignControlPosition.eRedesignControlPositionUp);
            }
        }

        #region Table Helpers
        /// <summary>
        /// Adds without checking for duplicates and does not change the reservation flag.
        /// </summary>
        public void AddCustomerToArea(uint inCustomerTag) {
            mCustomersInArea.Add(inCustomerTag);
        }

        public List<uint> GetCustomersInArea() {
            return mCustomersInArea;
        }

        /// <summary>
        /// Empties the area and drops the reservation at once.
        /// </summary>
        public void RemoveCustomers() {
            mCustomersInArea.Clear();
            mIsReserved = false;
        }

        /// <summary>
        /// List.Remove takes out only the first matching id. The reservation is dropped only when
        /// the area becomes empty.
        /// </summary>
        public void RemoveCustomer(uint inCustomerID) {
            mCustomersInArea.Remove(inCustomerID);
            if (mCustomersInArea.Count == 0) {
                mIsReserved = false;
            }
        }

        /// <summary>
        /// Runs only when more than one customer is in the area, and only if every one of them
        /// currently shows "sitting". Then each customer waiting for food queues listening or chat,
        /// an optional shared laugh, and a return to sitting. The message sent at the end routes
        /// back here through HandleMessage, so it repeats while more than one customer remains.
        /// </summary>
        public void UpdateCustomersExpressionOnTable() {
            if (mCustomersInArea.Count > 1) {
                // Choose random customer index
                int randomCustomerIndex = Random.Range(0, mCustomersInArea.Count);
                // Random.Range(0, 2) on ints returns 0 or 1, which becomes false or true. The same
                // choice applies to every customer at the table.
                bool shouldLaugh = System.Convert.ToBoolean(Random.Range(0, 2));

                // If the particular customers state is waiting for customer, update the expression
                // and run the other customers expressions.
                bool shouldUpdateExpression = true;

                // Each id is cast straight to SCCharacterObject. A single customer that is not
                // "sitting" cancels the update for the whole table.
                for (int i = 0; i < mCustomersInArea.Count; i++) {
                    SCCharacterObject customer = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomersInArea[i]);
                    if (customer.GetCurrentExpression() != "sitting") {
                        shouldUpdateExpression = false;
                    }
                }

                if (shouldUpdateExpression) {
                    for (int i = 0; i < mCustomersInArea.Count; i++) {

                        SCCharacterObject customer = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomersInArea[i]);
                        // Example with three customers, randomCustomerIndex 1 and shouldLaugh
                        // true: customer 1 queues chat, laugh, sitting, and the others queue
                        // listening, laugh, sitting, provided each is in eSCWaitingForFood.
                        if (((SCCustomerState)customer.GetStateMachine().GetCurrentState()).GetCustomerPresentState() == SCCustomerStateTypes.eSCWaitingForFood) {
                            customer.SetCurrentExpression("listening");
                            if (i == randomCustomerIndex) {
                                customer.PlayNextExpression("chat", false);
                            }
                            else {
                                customer.PlayNextExpression("listening", false);
                            }
                            if (shouldLaugh) {
                                customer.PlayNextExpression("laugh", false);
                            }
                            customer.PlayNextExpression("sitting", false);
                        }
                    }
                }

                // Sent from this object to itself, with 30 as the dispatcher's numeric argument.
                // The send happens even when the expression update was skipped.
                SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageUpdateCustomersEcpressions, GetObjectID(), GetObjectID(), 30, null, false);
            }
        }

        /// <summary>
        /// For each customer, hides the animation tags on the paired seat's 11202 child, hides the
        /// customer and pauses its current state. Customer i is paired with sub-object i, so the
        /// table needs at least as many sub-objects as customers.
        /// </summary>
        public void HideCustomersOnTable() {
            if (mCustomersInArea.Count != 0) {
                for (int i = 0; i < mCustomersInArea.Count; i++) {
                    SCCharacterObject customer = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(mCustomersInArea[i]);
                    SCGameObject seat = SCGameObjectManager.Instance.GetGameObjectFromId(GetSubObjects()[i]);
                    SCUtilityItem seatEntity = (SCUtilityItem)seat.GetGameEntityRef();
                    CRenderElement seatRenderPart = seat.GetRenderElementRef();
                    CRenderElement seatOutputRenderPart = seatRenderPart.ChildWithTag(11202);
                    List<SCAnimationPlaceInfo> animationInfos = seatEntity.GetAnimationPlaceInfos();

                    // Get all NPCs (all animation ids) placed on a particular seat
                    foreach (SCAnimationPlaceInfo info in animationInfos) {
                        // The seat's animation place infos list which child tags to hide under the
                        // seat's output element.
                        List<int> animationIds = info.mTags;
                        for (int j = 0; j < animationIds.Count; j++) {
                            CRenderElement outputRenderPart = seatOutputRenderPart.ChildWithTag((uint)animationIds[j]);
                            if (null != outputRenderPart) {
                                outputRenderPart.SetIsVisible(false);
                            }
                        }
                    }
                    // Hide Customer
                    customer.GetRenderElementRef().SetIsVisible(false);
                    // Pause State
                    customer.GetStateMachine().PauseCurrentState();
                }
            }
        }

        /// <summary>
        /// Reverses HideCustomersOnTable. Each customer is placed on its paired seat, its z-order
        /// is set from the tile, the seat's empty animation children are shown again, and the
        /// paused state is restored. The "Objects" layer is sorted once at the end, after every
        /// z-order has been set.
        /// </summary>
        public void ShowCustomersOnTable() {
            if (mCustomersInArea.Count != 0) {
                SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
                CTileMap mapInfo = tileMapScene.GetTileMapInfo();
                CRenderElement layerRE = mapInfo.GetTileMapLayerRenderElement("Objects");

                // The loop walks a snapshot of the ids, so changes made to mCustomersInArea while
                // it runs are not seen.
                List<uint> listOfCustomerIDs = new List<uint>();

                for (int i = 0; i < mCustomersInArea.Count; i++) {
                    listOfCustomerIDs.Add(mCustomersInArea[i]);
                }

                for (int i = 0; i < listOfCustomerIDs.Count; i++) {
                    SCCharacterObject customer = (SCCharacterObject)SCGameObjectManager.Instance.GetGameObjectFromId(listOfCustomerIDs[i]);
                    CRenderElement customerRenderPart = customer.GetRenderElementRef();

                    // Set Position based on table
                    SCGameObject seat = SCGameObjectManager.Instance.GetGameObjectFromId(GetSubObjects()[i]);
                    // The seat's placement info comes from this table's own entity, indexed by the
                    // seat's sub-item index, so that index must be valid for the table's
                    // GetSubItems.
                    SCUtilityItem seatEntity = (SCUtilityItem)GetGameEntityRef();
                    SCSubItemInfo seatInfo = seatEntity.GetSubItems()[seat.GetIndexOfSubItem()];

                    CPoint offset = new CPoint(0, 0);
                    // A rotated seat puts the customer one tile lower in y. For example, seat tile
                    // (5,8) gives customer tile (5,7).
                    if (seatInfo.mIsRotated) {
                        offset.y = -1;
                    }
                    CPoint tilePosition = SCUtilities.AddCPoints(seat.GetTilePosition(), offset);
                    customer.SetTilePosition(tilePosition);

                    // The map position for the tile minus the customer entity's draw offset for
                    // state 0 becomes the new frame origin. Width and height are kept.
                    CPoint position = mapInfo.PositionForTileCoord(tilePosition);

                    CPoint drawOffset = ((SCTiledGameEntity)customer.GetGameEntityRef()).GetDrawOffset(0);
                    position.x -= drawOffset.x;
                    position.y -= drawOffset.y;

                    CRect frame = customerRenderPart.GetFrame();
                    customerRenderPart.SetFrame(CGeometry.CRectMake(position.x, position.y, frame.size.width, frame.size.height), false);
                    // Z-order is tile x plus tile y, with no footprint term, unlike
                    // PlaceItemAtCurrentPosition.
                    customerRenderPart.SetZOrder((int)(tilePosition.x + tilePosition.y));


                    SCUtilityItem seatItem = (SCUtilityItem)seat.GetGameEntityRef();
                    CRenderElement seatRenderPart = seat.GetRenderElementRef();
                    CRenderElement seatOutputRenderPart = seatRenderPart.ChildWithTag(11202);
                    List<SCAnimationPlaceInfo> animationInfos = seatItem.GetAnimationPlaceInfos();
                    // Get all NPCs (all animation ids) placed on a particular seat
                    foreach (SCAnimationPlaceInfo info in animationInfos) {
                        List<int> animationIds = info.mTags;
                        for (int j = 0; j < animationIds.Count; j++) {
                            CRenderElement outputRenderPart = seatOutputRenderPart.ChildWithTag((uint)animationIds[j]);
                            // Only children with no graphics are made visible again. Children that
                            // already have graphics keep their current visibility.
                            if (null != outputRenderPart && outputRenderPart.Graphics.Count == 0) {
                                outputRenderPart.SetIsVisible(true);
                            }
                        }
                    }

                    // Run State Again
                    customer.GetStateMachine().RestorePreviousState();
                }

                // Sorting
                layerRE.Sort();
            }
        }

        /// <summary>
        /// Sets coins and XP outright rather than adding to them. Values above int.MaxValue wrap
        /// when cast to int.
        /// </summary>
        public void UpdateCoinsAndXpValueForTable(uint inCoins, uint inXp) {
            // This function is used to override the value.
            mCoinsReceived = (int)inCoins;
            mXpReceived = (int)inXp;
        }

        /// <summary>
        /// The branches have no effect, so the order is always replaced. Passing null clears it,
        /// which TableTappedToCollectPoints does at its end.
        /// </summary>
        public void UpdateTableOrder(object inOrder) {
            if (mTableOrder != null) {
                // If already there is a order on the table, then need not update, as the player left the table.
            }

            mTableOrder = inOrder;

            if (mTableOrder != null) {
                // If an order is found on the table, then add bonus points, else it should be blended with coin count.
            }
        }

        /// <summary>
        /// Pays out the table's coins and XP, and may grant a collectible or a recipe note. It
        /// hides the point and note markers, plays the UI feedback, then resets the points, note,
        /// coin and XP fields and clears the order. The entity is cast to SCUtilityItem, and its
        /// output places decide which child elements take part.
        /// </summary>
        public void TableTappedToCollectPoints() {
            // The tutorial handler is notified before anything is paid out.
            SCTutorialManager.Instance().GetTutorialHandler().TableTappedToCollectPointsCallback(mObjectID);

            var gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();

            // Reset Points
            SCAudioManager.SC_PLAY_SFX("sfx_coins_gain");
            CRect pointRect = new CRect();
            CRect pointRectContent = new CRect();
            CRect noteRect = new CRect();
            CRect noteRectContent = new CRect();

            // Under point_position, the first entry's screen rect feeds pointRect, where the XP
            // animation starts. Every later entry overwrites noteRect, where the coin animation
            // starts. Rect values are taken only from children that exist.
            foreach (var outPair in gameOut) {
                if (outPair.Key.Equals("point_position")) {
                    var outObjs = outPair.Value;
                    for (int outIndex = 0; outIndex < outObjs.Count; outIndex++) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[outIndex]);
                        if (outRE != null) {
                            outRE.SetIsVisible(false);

                            outRE.RemoveAllAnimations();

                            if (outIndex == 0) {
                                pointRect = SCUserInterfaceManager.Instance().GetUIRect(outRE.GetTouchRect());
                                pointRectContent = outRE.GetFrame();
                            }
                            else {
                                noteRect = SCUserInterfaceManager.Instance().GetUIRect(outRE.GetTouchRect());
                                noteRectContent = outRE.GetFrame();
                            }
                        }
                    }
                }
                else if (outPair.Key == "note_position") {
                    var outObjs = outPair.Value;
                    for (int outIndex = 0; outIndex < outObjs.Count; outIndex++) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[outIndex]);
                        if (outRE != null) {
                            outRE.SetIsVisible(false);
                        }
                    }
                }
            }

            // The UI rect from the touch rect keeps its origin but takes the render frame's size,
            // so the half-height shifts below use the drawn size.
            pointRect.size = pointRectContent.size;
            noteRect.size = noteRectContent.size;

            // Show Animation
            SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

            SCOrder order = null;
            List<SCDeliverableItem> orders = null;
            uint recipeId = 0;

            // With an order that has items, one recipe is picked at random. Otherwise recipeId
            // stays 0 and no feedback UI with a recipe is shown.
            if (mTableOrder != null) {
                order = (SCOrder)mTableOrder;
                orders = order.GetOrderDetails();
                if (orders.Count > 0) {
                    int randVal = Random.Range(0, orders.Count);
                    recipeId = orders[randVal].mRecipeID;
                }
            }

            // Check cashing
            uint collectibleId = SCCollectiblesConfigManager.Instance().CanShowCollectible(SCCollectibleTasks.eSCCollectibleServing);
            // isFullCollectible is only read, in the coin branch below.
            bool isFullCollectible = false;
            bool isFullOrder = false;

            // A note icon together with an available serving collectible pays that collectible.
            // With a recipe, the feedback UI is shown and the order's XP animation is skipped.
            // Without one, the plain collectible dialog is shown. The serving collectible count
            // goes up by one either way.
            if (mShowNoteIcon && collectibleId > 0) {
                if (recipeId > 0) {
                    int rewardValue = 1;
                    var entity = SCGameEntityManager.Instance.GetGameEntity(collectibleId);
                    // Collectible sub-types 7, 8 and 9 take their reward amount from the config
                    // manager; any other sub-type keeps rewardValue 1. Sub-type 7 also records the
                    // current game time.
                    switch (entity.GetEntitySubType()) {
                        case 7:
                            rewardValue = (int)SCCollectiblesConfigManager.Instance().GetCashToCredit();
                            SCUserDetailsManager.Instance.SetCashCreditAsGiftTime(SCGameTimeManager.Instance().GetCurrentTime());
                            break;
                        case 8:
                            rewardValue = SCCollectiblesConfigManager.Instance().GetCoinsToCredit();
                            break;
                        case 9:
                            rewardValue = (int)SCCollectiblesConfigManager.Instance().GetGoodiesToCredit();
                            break;
                    }
                    UIScene.ShowFeedbackUI(recipeId, collectibleId, rewardValue, mXpReceived, false);
                    SCUserDetailsManager.Instance.ResetOrderServedForNote();
                    isFullOrder = true;
                }
                else {
                    UIScene.ShowCollectibleCollectedDialog(collectibleId, 0, false, false, (int)SCCollectibleWindowType.eCollectibleFromAction);
                }
                SCCollectiblesConfigManager.Instance().UpdateCollectibleCount(SCCollectibleTasks.eSCCollectibleServing, 1);
            }
            else {
                // If there is no regular collectible, we have to start showing Recipe Notes...
                var collectibles = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeCollectible, 8);
                // With no serving collectible, a note icon plus a recipe plus at least one
                // collectible of sub-type 8 shows a recipe-note feedback using the first entity
                // found.
                if (mShowNoteIcon && recipeId > 0 && collectibles.Count > 0) {
                    int randNoteCoinCredit = SCGameVariablesConfigManager.Instance().GetRecipeNoteCoinCreditMaxCount();
                    int mainCoinCredit = 1;
                    if (randNoteCoinCredit > 0) {
                        // Worked example with a max of 10: Random.Range(0,10) gives 0..9, plus one
                        // gives 1..10, halved and truncated gives 0..5. mainCoinCredit is then 5
                        // plus that, so 5..10. A max of 0 or less leaves the credit at 1.
                        int randomMainCoinCredit = (int)((Random.Range(0, randNoteCoinCredit) + 1) * 0.5f);
                        mainCoinCredit = (int)(randNoteCoinCredit * 0.5f + randomMainCoinCredit);
                    }

                    // Collect values and send for showing.
                    List<SCGameEntity> gameEntities = new List<SCGameEntity>();
                    foreach (var collectible in collectibles.Values) {
                        gameEntities.Add(collectible);
                    }
                    UIScene.ShowFeedbackUI(recipeId, gameEntities[0].GetEntityID(), mainCoinCredit, mXpReceived, false);
                    SCUserDetailsManager.Instance.ResetOrderServedForNote();
                    isFullOrder = true;
                }
            }

            // Animate Points / Skip and just show in inventory for full cash, full order
            if (UIScene != null) {
                // Coins and XP are credited only when the UI scene exists. Without it, nothing is
                // paid, yet the fields below are still reset.
                if (!isFullCollectible) {
                    SCUserDetailsManager.Instance.AddToCoinsCount(mCoinsReceived, false);

                    // The animation starts half the element's height above the marker. For
                    // example, a height of 40 moves the origin up by 20.
                    noteRect.origin.y -= noteRect.size.height * 0.5f;
                    UIScene.ShowCoinsCollectingAnimation(noteRect, mCoinsReceived);
                    SCEventManager.Instance.SendCoinSourcesByLevelEvent((int)SCEventCoinSourcesByLevel.eSCEventCoinSourcesByLevelAttributeSourceDishesServed, mCoinsReceived);
                }

                // A full order shows its XP inside the feedback UI, so the separate XP credit and
                // animation run only when that did not happen.
                if (!isFullOrder) {
                    SCUserDetailsManager.Instance.AddXP(mXpReceived);

                    pointRect.origin.y -= pointRect.size.height * 0.5f;
                    UIScene.ShowXpCollectingAnimation(pointRect, mXpReceived, false);
                }
            }

            mShowPoints = false;
            mShowNoteIcon = false;

            mCoinsReceived = 0;
            mXpReceived = 0;

            // Clears the order so that a later ShowFoodOnTable(true) finds no order.
            UpdateTableOrder(null);
        }
        #endregion

        public void SetContainsUncleanDishes(bool inVal) {
            mContainsUncleanDishes = inVal;
        }

        #region Output
        /// <summary>
        /// Callback target for PerformSelectorWithObjectAfterDelay. The argument must be a
        /// CRenderElement. The element's frame is reset to its original frame, the bounce guide is
        /// loaded, and each segmented animation's frame rate is scaled at random so that several
        /// markers do not pulse in step.
        /// </summary>
        protected void ApplyGuideAnimation(object inObject) {
            CRenderElement renderElement = (CRenderElement)inObject;
            if (null != renderElement) {
                renderElement.RemoveAllAnimations();
                renderElement.SetFrame(renderElement.GetOriginalFrame(), false);

                SCSchemaManager.Instance.LoadGuideAnimationForElement(renderElement, "guide/attribute_tutorial_bounce", true, null);

                List<CAnimation> anims = renderElement.Animations();
                for (int i = 0; i < anims.Count; i++) {
                    if (anims[i] is CSegmentedAnimation) {
                        CSegmentedAnimation pulseAnimation = (CSegmentedAnimation)anims[i];
                        uint frameRate = pulseAnimation.GetFrameRate();
                        int valueGet = UnityEngine.Random.Range(0, 100);
                        // The scale factor is 0.5 + r/100 with r in 0..99, so between 0.5 and
                        // 1.49. For example, a rate of 30 with r = 40 becomes 27.
                        uint updatedRate = (uint)(frameRate * (0.5f + (valueGet / 100.0f)));
                        pulseAnimation.SetFrameRate(updatedRate);
                    }
                }
            }
        }

        public void ApplyAlertShakeGuideAnimation() {
            CRenderElement renderElement = GetRenderElementRef();
            // A shake that is still playing blocks a new one. The end callback clears the flag.
            if (null != renderElement && !mIsPlayingAlertShakeGuideAnimation) {
                mIsPlayingAlertShakeGuideAnimation = true;

                SCSchemaManager.Instance.LoadGuideAnimationForElement(renderElement, "guide/alert_shake_anim", false, AlertShakeGuideAnimationEnded);
            }
        }

        public void AlertShakeGuideAnimationEnded(CAnimation animation) {
            mIsPlayingAlertShakeGuideAnimation = false;
        }

        /// <summary>
        /// Shows or hides every point_position child. When showing, it schedules the bounce on each
        /// child, staggered by 0.5 per child found.
        /// </summary>
        public void SetShowPointsToBeCollected(bool inShowPoints) {
            mShowPoints = inShowPoints;

            SCUtilityItem gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();
            // indexCount spans all point_position children and counts only those that exist, so
            // the delays run 0, 0.5, 1.0 and so on.
            uint indexCount = 0;

            foreach (var outPair in gameOut) {
                if (outPair.Key == "point_position") {
                    var outObjs = outPair.Value;
                    for (int outIndex = 0; outIndex < outObjs.Count; outIndex++) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[outIndex]);
                        if (null != outRE) {
                            outRE.SetIsVisible(inShowPoints);

                            if (inShowPoints) {
                                mRenderElementRef.PerformSelectorWithObjectAfterDelay(new CSelectorWithParam(ApplyGuideAnimation), outRE, indexCount * 0.5f);
                            }
                            indexCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides every note_position child. When showing, each bounce is scheduled with
        /// the same kProductDisplayTime delay, so they all start together. mShowNoteIcon is what
        /// TableTappedToCollectPoints later checks.
        /// </summary>
        public void SetShowNoteIcon(bool inShowNoteIcon) {
            mShowNoteIcon = inShowNoteIcon;

            SCUtilityItem gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();

            foreach (var outPair in gameOut) {
                if (outPair.Key == "note_position") {
                    var outObjs = outPair.Value;
                    uint indexCount = 0;
                    for (int outIndex = 0; outIndex < outObjs.Count; outIndex++) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[outIndex]);
                        if (null != outRE) {
                            outRE.SetIsVisible(inShowNoteIcon);

                            if (inShowNoteIcon) {
                                mRenderElementRef.PerformSelectorWithObjectAfterDelay(new CSelectorWithParam(ApplyGuideAnimation), outRE, ((float)SCGameObject.kProductDisplayTime));
                            }
                            indexCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the visibility of every menu_position child. The child is used without a null
        /// check, so every tag must resolve.
        /// </summary>
        public void ShowMenusOnTable(bool inState) {
            SCUtilityItem gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();

            foreach (var outPair in gameOut) {
                if (outPair.Key == "menu_position") {
                    var outObjs = outPair.Value;
                    for (int outIndex = 0; outIndex < outObjs.Count; outIndex++) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[outIndex]);
                        outRE.SetIsVisible(inState);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the visibility of only the menu at position inIndex in the menu_position list.
        /// Indexes past the end are ignored.
        /// </summary>
        public void ShowMenuAtIndex(uint inIndex, bool inState) {
            SCUtilityItem gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();

            foreach (var outPair in gameOut) {
                if (outPair.Key == "menu_position") {
                    var outObjs = outPair.Value;
                    if (inIndex < outObjs.Count) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[(int)inIndex]);
                        outRE.SetIsVisible(inState);
                    }
                }
            }
        }

        /// <summary>
        /// Like ShowMenusOnTable for plate_position, except that missing children are skipped.
        /// </summary>
        public void ShowPlatesOnTable(bool inState) {
            SCUtilityItem gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();

            foreach (var outPair in gameOut) {
                if (outPair.Key == "plate_position") {
                    var outObjs = outPair.Value;
                    for (int outIndex = 0; outIndex < outObjs.Count; outIndex++) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[outIndex]);
                        if (null != outRE) {
                            outRE.SetIsVisible(inState);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plates come in pairs, so index n uses entries 2n and 2n+1. For example, inIndex 1
        /// touches entries 2 and 3 and needs at least four entries.
        /// </summary>
        public void ShowPlateAtIndex(uint inIndex, bool inState) {
            SCUtilityItem gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();

            foreach (var outPair in gameOut) {
                if (outPair.Key == "plate_position") {
                    var outObjs = outPair.Value;
                    // The long cast keeps 2 * inIndex + 1 from overflowing for large uint values
                    // before the comparison.
                    if (2 * (long)inIndex + 1 < outObjs.Count) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[2 * (int)inIndex]);
                        if (null != outRE) {
                            outRE.SetIsVisible(inState);
                            // Also make the next element visible.
                            outRE = mRenderElementRef.ChildWithTag(outObjs[2 * (int)inIndex + 1]);
                            outRE.SetIsVisible(inState);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the order's recipes on each seated customer's plate and snack elements, or removes
        /// them when inState is false or the order is empty. Recipes with entity sub-type 4 count
        /// as snacks and all others as buffet dishes. Only as many customers as there are plate
        /// pairs get food.
        /// </summary>
        public void ShowFoodOnTable(bool inState) {
            SCUtilityItem gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();

            SCOrder order = null;
            List<SCDeliverableItem> orders = new List<SCDeliverableItem>();

            List<int> plateTags = new List<int>();
            // plateTags stays empty when there is no plate_position entry, and then no customer is
            // served below.
            foreach (var outPair in gameOut) {
                if (outPair.Key == "plate_position") {
                    plateTags = outPair.Value;
                }
            }

            // Send Order when table is filled
            if (inState) {
                // Only the showing path reads the order. With no order, both recipe lists stay
                // empty and every plate is cleared.
                order = (SCOrder)mTableOrder;
                if (order != null) {
                    orders = order.GetOrderDetails();
                }
            }
            else {
                // Food was cleared from the table, it would be taken care in meal prep state.
            }

            List<uint> customers = GetCustomersInArea();
            // The customer count is reported on every call, whether food is being shown or
            // cleared.
            SCEventManager.Instance.SendFunNuggetsEvent((int)Neuron.CAnalyticsAttributes.FunNuggetsAttribute.ATTRIB_CUSTOMERS_SERVED, 0, customers.Count);

            List<uint> snackOrders = new List<uint>();
            List<uint> buffetOrders = new List<uint>();

            // Recipe ids with no matching entity are dropped.
            for (int orderIndex = 0; orderIndex < orders.Count; orderIndex++) {
                SCGameEntity gameOrder = SCGameEntityManager.Instance.GetGameEntity(orders[orderIndex].mRecipeID);
                if (gameOrder != null) {
                    if (gameOrder.GetEntitySubType() == 4) {
                        snackOrders.Add(orders[orderIndex].mRecipeID);
                    }
                    else {
                        buffetOrders.Add(orders[orderIndex].mRecipeID);
                    }
                }
            }

            // Add snack optionally for buffet orders if not available
            if (buffetOrders.Count == 0) {
                // With no buffet dishes, the snacks fill the plate slot as well. For example, an
                // order of two snacks puts the same two recipes on both plate and snack.
                buffetOrders.InsertRange(0, snackOrders);
            }

            // Starting logic to show the above orders and snack recipes on the table.
            for (int customerIndex = 0; customerIndex < customers.Count; customerIndex++) {
                // Each customer needs a pair of plate tags. For example, six tags serve at most
                // three customers.
                if (customerIndex < (plateTags.Count/2)) {
                    // Updated to show two recipes for be a buffet order. If snack is not present, it contains two buffet recipes.
                    CRenderElement plateElement = mRenderElementRef.ChildWithTag(plateTags[2 * customerIndex]);
                    // Tag 11 marks the recipe child created under a plate or snack element.
                    CRenderElement recipeElement = plateElement.ChildWithTag(11);

                    if (inState && buffetOrders.Count > 0) {
                        // If recipe element is not found, create it
                        if (recipeElement == null) {
                            CSize size = plateElement.GetFrame().size;
                            recipeElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                            // The recipe child is 35x28, centered horizontally and aligned to the
                            // top edge within the parent. For example, a parent 60 wide gives x =
                            // 12.5 - 30 = -17.5.
                            recipeElement.SetFrame(CGeometry.CRectMake((size.width - 35)/2 - size.width * 0.5f,
                                -size.height * 0.5f,
                                35, 28), false);
                            recipeElement.SetTag(11);
                            recipeElement.ClearGraphics();
                            recipeElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                            plateElement.AddChild(recipeElement, false);
                            recipeElement.Release();
                        }

                        recipeElement.SetIsVisible(true);

                        // Customers beyond the number of dishes repeat the first dish. For
                        // example, one buffet dish and two customers means both plates show it.
                        if (customerIndex < buffetOrders.Count) {
                            SCGameObjectManager.Instance.FillRecipeForElement(recipeElement, (int)buffetOrders[customerIndex], SCCookStates.eSCCookStateComplete, true);
                        }
                        else {
                            SCGameObjectManager.Instance.FillRecipeForElement(recipeElement, (int)buffetOrders[0], SCCookStates.eSCCookStateComplete, true);
                        }
                    }
                    else if (recipeElement != null) {
                        recipeElement.RemoveFromParent();
                    }

                    // The snack element is found by the plate's tag value plus one, not by the
                    // next entry in plateTags.
                    CRenderElement snackElement = mRenderElementRef.ChildWithTag(plateTags[2 * customerIndex] + 1);
                    recipeElement = snackElement.ChildWithTag(11);

                    if (inState && snackOrders.Count > 0) {
                        // If recipe element is not found, create it
                        if (recipeElement == null) {
                            CSize size = snackElement.GetFrame().size;
                            recipeElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                            recipeElement.SetFrame(CGeometry.CRectMake((size.width - 35) / 2 - size.width * 0.5f,
                                -size.height * 0.5f,
                                35, 28), false);
                            recipeElement.SetTag(11);
                            recipeElement.ClearGraphics();
                            recipeElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                            snackElement.AddChild(recipeElement, false);
                            recipeElement.Release();
                        }

                        recipeElement.SetIsVisible(true);

                        if (customerIndex < snackOrders.Count) {
                            SCGameObjectManager.Instance.FillRecipeForElement(recipeElement, (int)snackOrders[customerIndex], SCCookStates.eSCCookStateComplete, true);
                        }
                        else {
                            SCGameObjectManager.Instance.FillRecipeForElement(recipeElement, (int)snackOrders[0], SCCookStates.eSCCookStateComplete, true);
                        }

                        // A snack slot with food gets the clear color, and an empty one gets
                        // white.
                        snackElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    }
                    else{
                        if (recipeElement != null) {
                            recipeElement.RemoveFromParent();
                        }

                        snackElement.SetColor(SCDefaults.SC_WHITE_COLOR);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the visibility of every tray_position child, again without a null check.
        /// </summary>
        public void ShowTrayOnTable(bool inState) {
            SCUtilityItem gameEntity = (SCUtilityItem)SCGameEntityManager.Instance.GetGameEntity(mEntityType, mEntityID);
            var gameOut = gameEntity.GetOutputPlaces();

            foreach (var outPair in gameOut) {
                if (outPair.Key == "tray_position") {
                    var outObjs = outPair.Value;
                    for (int outIndex = 0; outIndex < outObjs.Count; outIndex++) {
                        CRenderElement outRE = mRenderElementRef.ChildWithTag(outObjs[outIndex]);
                        outRE.SetIsVisible(inState);
                    }
                }
            }
        }
        #endregion

        #region Sub objects
        /// <summary>
        /// Id 0 is ignored. Repeated ids are stored again, which means placement then checks that
        /// sub-object twice.
        /// </summary>
        public void AddSubObject(uint inObjectID) {
            if (inObjectID > 0) {
                mSubObjects.Add(inObjectID);
            }
        }

        /// <summary>
        /// Removes only the first occurrence of the id.
        /// </summary>
        public void RemoveSubObject(uint inObjectID) {
            if (inObjectID > 0) {
                mSubObjects.Remove(inObjectID);
            }
        }
        #endregion

        /// <summary>
        /// Does nothing when the flag already matches. Otherwise it stores the new flag and redraws
        /// according to the entity type and sub-type: by swapping the texture, by re-placing the
        /// object in the terrain, by mirroring the x scale around a pivot, or by reloading
        /// animations with the flipped suffix.
        /// </summary>
        public virtual void SetIsObjectFlipped(bool inIsFlipped) {
            if (mIsObjectFlipped != inIsFlipped) {
                mIsObjectFlipped = inIsFlipped;
                CRenderElement renderElement = GetRenderElementRef();
                SCGameEntity gameEntity = GetGameEntityRef();
                SCGameEntityTypes entityType = gameEntity.GetEntityType();
                int entitySubType = (int)gameEntity.GetEntitySubType();

                if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                    (entitySubType == 2 || entitySubType == 16 || entitySubType == 27 || entitySubType == 4 || entitySubType == 17 || entitySubType == 28 || entitySubType == 13)) {

                    // A sub-type 13 entity with exactly one image is flipped by texture index: 1
                    // when flipped, 0 when not.
                    if (entitySubType == 13 && gameEntity.GetImageInfos().Count == 1) {
                        SCGameObjectManager.Instance.SetTextureForElement(renderElement, gameEntity, false, mIsObjectFlipped ? 1 : 0);
                    }
                    else { 
                        // These sub-types are placed again in the "Objects" layer at the stored
                        // tile with the new flip, re-textured, tinted white, and then mirrored by
                        // scale.
                        SCTileMapScene mapScene = SCGameObjectManager.Instance.GetTileMapScene();
                        CTileMap tileMap = mapScene.GetTileMapInfo();
                        CPoint tilePos = GetTilePosition();

                        SCGameObjectManager.Instance.PlaceRenderElementInTerrain(renderElement, tileMap, "Objects",
                            (uint)tilePos.x, (uint)tilePos.y, gameEntity, 0, mIsObjectFlipped);
                        SCGameObjectManager.Instance.SetTextureForElement(renderElement, gameEntity, mIsObjectFlipped);
                        renderElement.SetColor(SCDefaults.SC_WHITE_COLOR);
                        renderElement.mParGONeeded = true;
                        renderElement.SetupPivotObject();

                        // Mirroring uses absolute values, so repeated calls stay stable. For
                        // example, a scale of (0.8, 0.8) becomes (-0.8, 0.8) when flipped and goes
                        // back to (0.8, 0.8) when unflipped.
                        CPoint scale = renderElement.GetScaleValue();
                        if (mIsObjectFlipped) {
                            renderElement.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                        }
                        else {
                            renderElement.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                        }
                    }
                    
                }
                else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                     (entitySubType == 3 || entitySubType == 14 || entitySubType == 25 || entitySubType == 5 || entitySubType == 15 || entitySubType == 26)) {
                    // These decorative sub-types only swap to the texture for the flipped or
                    // unflipped state.
                    SCGameObjectManager.Instance.SetTextureForElement(renderElement, gameEntity, mIsObjectFlipped);
                }
                else if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
                    entitySubType == 13) {
                    SCUtilityItem utilityItem = gameEntity as SCUtilityItem;
                    if (utilityItem != null && utilityItem.UsesDetailSchema()) {
                        CPoint scale = renderElement.GetScaleValue();
                        renderElement.mParGONeeded = true;
                        renderElement.SetupPivotObject();
                        if (mIsObjectFlipped) {
                            renderElement.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                        }
                        else {
                            renderElement.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                        }
                    }
                    else {
                        SCGameObjectManager.Instance.SetTextureForElement(renderElement, gameEntity, false, mIsObjectFlipped ? 1 : 0);
                    }
                }
                else if (entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain ||
                         entityType == SCGameEntityTypes.eSCGameEntityTypeStore ||
                         entityType == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart) {
                    // Terrain, store and parking lot parts that use the detail schema are
                    // mirrored, except for the listed entity ids, which reload their animations so
                    // that the "_r" names are picked up. Other entities of these types swap
                    // texture.
                    SCUtilityItem utilityItem = (SCUtilityItem)gameEntity;
                    if (utilityItem != null && utilityItem.UsesDetailSchema()) {
                        if (gameEntity.GetEntityID() == 10087 ||
                            gameEntity.GetEntityID() == 10088 ||
                            gameEntity.GetEntityID() == 10107 ||
                            gameEntity.GetEntityID() == 10113 ||
                            gameEntity.GetEntityID() == 10114 ||
                            gameEntity.GetEntityID() == 10180) {
                            SetAndLoadAnimations();
                        }
                        else {
                            CPoint scale = renderElement.GetScaleValue();
                            renderElement.mParGONeeded = true;
                            renderElement.SetupPivotObject();
                            if (mIsObjectFlipped) {
                                renderElement.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                            }
                            else {
                                renderElement.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                            }
                        }
                    }
                    else {
                        SCGameObjectManager.Instance.SetTextureForElement(renderElement, gameEntity, mIsObjectFlipped);
                    }
                }
                else if ((entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (entitySubType == 8 || entitySubType == 18 || entitySubType == 29 ||
                                                                                          entitySubType == 11 || entitySubType == 24 || entitySubType == 10)) 
                    ||
                        (entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance ||
                         entityType == SCGameEntityTypes.eSCGameEntityTypeStorage || 
                         (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems &&
                                    (entitySubType == 4 || entitySubType == 5)))) {
                    // Listed decorative sub-types, appliances, storage and farm items of sub-type
                    // 4 or 5 are mirrored if they use the detail schema, and re-textured if not.
                    SCUtilityItem utilityItem = (SCUtilityItem)gameEntity;
                    if (utilityItem != null && utilityItem.UsesDetailSchema()) {
                        CPoint scale = renderElement.GetScaleValue();
                        renderElement.mParGONeeded = true;
                        renderElement.SetupPivotObject();
                        if (mIsObjectFlipped) {
                            renderElement.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                        }
                        else {
                            renderElement.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                        }
                    }
                    else {
                        SCGameObjectManager.Instance.SetTextureForElement(renderElement, gameEntity, mIsObjectFlipped);
                    }
                }
                else if (entityType == SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic) {
                    // Only outside traffic of sub-type 2 or 3 reacts, by reloading its animations.
                    if (entitySubType == 2 || entitySubType == 3) {
                        SetAndLoadAnimations();
                    }
                }
                else {
                    // Every other entity is mirrored if it uses the detail schema. Otherwise only
                    // its 11202 child is re-textured, if that child exists.
                    SCUtilityItem utilityItem = (SCUtilityItem)gameEntity;
                    if (utilityItem != null && utilityItem.UsesDetailSchema()) {
                        CPoint scale = renderElement.GetScaleValue();
                        renderElement.mParGONeeded = true;
                        renderElement.SetupPivotObject();
                        if (mIsObjectFlipped) {
                            renderElement.SetScaleValue(CGeometry.CPointMake(-Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                        }
                        else {
                            renderElement.SetScaleValue(CGeometry.CPointMake(Mathf.Abs(scale.x), Mathf.Abs(scale.y)));
                        }
                    }
                    else {
                        CRenderElement imageToShowRE = renderElement.ChildWithTag(11202);
                        if (null != imageToShowRE) {
                            SCGameObjectManager.Instance.SetTextureForElement(imageToShowRE, gameEntity, mIsObjectFlipped);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reloads each preloaded animation on its tagged child elements, using names that match
        /// the current flip, then starts them from the "begin" label. Non-preloaded infos and
        /// entities that are not SCUtilityItem are left alone.
        /// </summary>
        public void SetAndLoadAnimations() {
            var utilityItem = GetGameEntityRef() as SCUtilityItem;

            if (utilityItem != null) {
                CRenderElement re = GetRenderElementRef();
                // Get Animations
                List<SCAnimationPlaceInfo> animationInfos = utilityItem.GetAnimationPlaceInfos();

                string imagePath = SCGameEntityManager.Instance.GetImagePath(utilityItem.GetEntityType(),
                    (int)utilityItem.GetEntitySubType());

                var tileMapScene = SCUserInterfaceManager.Instance().GetGameScene();

                for(int i = 0; i < animationInfos.Count; i++) {
                    SCAnimationPlaceInfo info = animationInfos[i];
                    if (info.mIsPreloaded) {
                        string animName = info.mAnimName;
                        // Flipped objects load the "_r" variant. For example, "idle" becomes
                        // "idle_r".
                        if (mIsObjectFlipped) {
                            animName += "_r";
                        }

                        List<int> tags = info.mTags;

                        for (int tagIndex = 0; tagIndex < tags.Count; tagIndex++) {
                            CRenderElement outputRE = re.ChildWithTag(tags[tagIndex], false);
                            if (null != outputRE) {
                                SCSchemaManager.Instance.LoadAnimationForElement(outputRE, tileMapScene.renderScene, animName, string.Empty,
                                    imagePath);

                                var subElements = outputRE.GetSubElements();
                                for (int subEleIndex = 0; subEleIndex < subElements.Count; subEleIndex++) {
                                    var subEle = subElements[subEleIndex];
                                    // Sub-elements take the entity's alpha level so that a freshly
                                    // loaded animation keeps the texture alpha setting.
                                    subEle.SetTextureAlphaLevel((TextureAlpha)utilityItem.GetAlphaLevel());
                                }

                                var anims = outputRE.Animations();
                                for (int animIndex = 0; animIndex < anims.Count; animIndex++) {
                                    // The direct cast throws for any animation that is not a
                                    // CSegmentedAnimation, so the null check only covers null
                                    // entries in the list.
                                    CSegmentedAnimation segmentedAnimation = (CSegmentedAnimation)anims[animIndex];
                                    if (null != segmentedAnimation) {
                                        // Each segmented animation is advanced one frame, set to
                                        // play from "stop" to "begin", started and unpaused.
                                        segmentedAnimation.UpdateToNextFrame();
                                        segmentedAnimation.PlayAnimation("stop", "begin", true);
                                        segmentedAnimation.StartNamedAniamtion();
                                        segmentedAnimation.SetIsPaused(false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the image rect grown by the cell gap on every side, in map units from
        /// GetRectSizeForTileSize. For example, an image of 120x80 with a buffer of 20x10 gives
        /// (-20, -10, 160, 100).
        /// </summary>
        public CRect GetObjectBaseDrawRect(bool isFlipped) {
            SCTiledGameEntity gameEntity = (SCTiledGameEntity)GetGameEntityRef();

            SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
            int cellGap = gameEntity.GetCellGap();
            CTileMap mapInfo = tileMapScene.GetTileMapInfo();
            CSize tileSize = gameEntity.GetImageSize();
            CSize tileBuffer = mapInfo.GetRectSizeForTileSize(new CSize(cellGap, cellGap));

            CRect gameElementDrawFrame = CGeometry.CRectMake(
                -(tileBuffer.width),
                -(tileBuffer.height),
                tileSize.width + tileBuffer.width * 2,
                tileSize.height + tileBuffer.height * 2
            );
            return gameElementDrawFrame;
        }
        
        /// <summary>
        /// The CControlElement is taken from the render element's GameObject and only has its
        /// active flag set. Alpha and visibility are applied to the render element itself.
        /// </summary>
        public virtual void EnabledObjectWithAlpha(bool inActiveState, bool inIsVisible = true, float inAlphaValue = 1.0f) {
            CControlElement control = GetRenderElementRef().gameObject.GetComponent<CControlElement>();
            if (null != control) {
                control.SetIsActive(inActiveState);
            }
            CRenderElement re = GetRenderElementRef();
            if (null != re) {
                re.SetAlpha(inAlphaValue);
                re.SetIsVisible(inIsVisible);
            }
        }

        /// <summary>
        /// Handles only the customer expression message and reports all other messages as
        /// unhandled, so subclasses can add their own.
        /// </summary>
        public virtual bool HandleMessage(SCMessage inMsg) {
            bool handled = false;
            if (inMsg.GetId() == SCMessagesID.eSCMessageUpdateCustomersEcpressions) {
                UpdateCustomersExpressionOnTable();

                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// inState selects the per-state offset from the entity. The flipped offset is used when
        /// the object is flipped.
        /// </summary>
        public CPoint GetDrawingOffset(int inState = 0) {
            CPoint retValue = CGeometry.CPointMake(0, 0);
            SCGameEntity gameEntity = GetGameEntityRef();
            if (GetIsObjectFlipped()) {
                retValue = gameEntity.GetFlippedDrawOffset(inState);
            }
            else {
                retValue = gameEntity.GetDrawOffset(inState);
            }
            return retValue;
        }

        /// <summary>
        /// Gives the same anchor tile that the placement checks use, computed from the current
        /// frame and state.
        /// </summary>
        public CPoint GetPresentTileCoordinate() {
            CRenderElement renderElement = GetRenderElementRef();
            CPoint drawingOffset = GetDrawingOffset((int)mObjectState);
            CPoint origin = renderElement.GetFrame().origin;

            CPoint positionToCheck = CGeometry.CPointMake(origin.x + drawingOffset.x,
                origin.y + drawingOffset.y);

            SCTileMapScene tileMapScene = SCGameObjectManager.Instance.GetTileMapScene();
            CTileMap mapInfo = tileMapScene.GetTileMapInfo();

            CPoint tileIndex = mapInfo.TileCoordForPosition(positionToCheck);

            return tileIndex;
        }

        /// <summary>
        /// Loads each preloaded animation in its starting form. For entities with an animation
        /// sequence, it plays the current step once and advances on completion. It also restarts
        /// any Animator container from "begin" and clears the night_mode children.
        /// </summary>
        public void GotoInitialState() {
            SCUtilityItem gameEntity = (SCUtilityItem)GetGameEntityRef();
            CRenderElement animationsRE = null;

            // Animations sit under the SC_OBJECT_ITEM_ELE_TAG child when there is one, and on the
            // root render element otherwise.
            if ((animationsRE = GetRenderElementRef().ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false)) == null) {
                // Animations are placed on the base render element
                animationsRE = GetRenderElementRef();
            }

            if (gameEntity != null && animationsRE != null) {
                List<SCAnimationPlaceInfo> animationInfos = gameEntity.GetAnimationPlaceInfos();

                for (int index = 0; index < animationInfos.Count; index++) {
                    if (animationInfos[index].mIsPreloaded) {
                        string animName = animationInfos[index].mAnimName;
                        List<int> ids = animationInfos[index].mTags;

                        int selectedIndex = 0;
                        bool isSequenceBased = false;
                        // Sequence handling 
                        // Currently the sequence support is added to the first tag.
                        // If an item has another tag, it cannot have this extension.
                        if (ids.Count == 1 && gameEntity.HasAnimSequence(ids[0])) {
                            // Items needs to be animated in sequence
                            int seqCount = gameEntity.GetAnimSequenceCount(ids[0]);
                            // A negative sequence index is replaced by a random sequence.
                            if (mAnimSeqIndex < 0) {
                                mAnimSeqIndex = Random.Range(0, seqCount);
                            }

                            List<int> sequence = gameEntity.GetAnimSequence(ids[0], mAnimSeqIndex);
                            // When the step index passes the end of the sequence, the next
                            // sequence is chosen with wrap-around. For example, with 3 sequences,
                            // at sequence 2 and step 2 of a 2-step sequence, it moves to sequence
                            // 0, step 0.
                            if (mAnimIndex >= sequence.Count) {
                                mAnimSeqIndex++;
                                // WrapAround Index
                                mAnimSeqIndex = mAnimSeqIndex % seqCount;
                                mAnimIndex = 0;
                                sequence = gameEntity.GetAnimSequence(ids[0], mAnimSeqIndex);
                            }

                            // selectedIndex names which animation info's mIndex plays now. Without
                            // a sequence it stays 0, so only infos with mIndex 0 are loaded.
                            if (sequence.Count > 0) {
                                selectedIndex = sequence[mAnimIndex];
                            }
                            
                            isSequenceBased = true;
                        }

                        for (int i = 0; i < ids.Count; i++) {
                            CRenderElement outputRE = animationsRE.ChildWithTag(ids[i], false);
                            string imagePath = SCGameEntityManager.Instance.GetImagePath(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                            string extendedImagePath = gameEntity.GetExtendedImagePath(ids[i]);
                            // A non-empty extended path for the tag is appended as a subfolder of
                            // the entity's image path.
                            if (extendedImagePath.Length > 0) {
                                imagePath += "/" + extendedImagePath;
                            }

                            if (null != outputRE && selectedIndex == animationInfos[index].mIndex) {
                                outputRE.RemoveAllAnimations();
                                // Animations from a sequence are loaded non-looping and call
                                // SequenceAnimationEnded when done. Without a sequence they loop.
                                SCSchemaManager.Instance.LoadAnimationForElement(outputRE, SCGameObjectManager.Instance.GetTileMapScene().renderScene, animName,
                                    string.Empty, imagePath, !isSequenceBased, 1, SequenceAnimationEnded);

                                var subElements = outputRE.GetSubElements();
                                for (int subEleIndex = 0; subEleIndex < subElements.Count; subEleIndex++) {
                                    var subEle = subElements[subEleIndex];
                                    subEle.SetTextureAlphaLevel((TextureAlpha)gameEntity.GetAlphaLevel());
                                }

                                if (outputRE.gameObject.transform.childCount > 0 &&
                                    outputRE.m_Container != null) {
                                    GameObject containerObject = outputRE.m_Container.gameObject;
                                    Animator animator = containerObject.GetComponent<Animator>();
                                    if (animator != null) {
                                        CRenderElement containerRE = containerObject.GetComponent<CRenderElement>();
                                        animator.runtimeAnimatorController = containerRE.BaseController;
                                        animator.enabled = true;
                                        // The Animator state is looked up by hash from
                                        // "<controller name>_begin" and played from the start of
                                        // layer 0.
                                        int stateNameHash = Animator.StringToHash(containerRE.BaseController.name + "_" + "begin");
                                        animator.Play(stateNameHash, 0, 0.0f);
                                    }
                                }

                                // Run an animation in container based on the container animator and controller, Get the container and the animator to show animation here...
                            }
                        }
                    }
                }

                // Elements listed under night_mode are hidden and stripped of animations and
                // children.
                var gameOut = gameEntity.GetOutputPlaces();
               
                foreach (var outPair in gameOut) {
                    if (outPair.Key == "night_mode") {
                        var outObjs = outPair.Value;
                        for (int outIndex = 0; outIndex < outObjs.Count; outIndex++) {
                            CRenderElement outRE = animationsRE.ChildWithTag(outObjs[outIndex]);
                            if (null != outRE) {
                                outRE.SetIsVisible(false);
                                outRE.RemoveAllAnimations();
                                outRE.RemoveAllChilds(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves to the next step and reloads, which keeps a sequence running one animation after
        /// another.
        /// </summary>
        private void SequenceAnimationEnded(object inObj) {
            mAnimIndex++;
            GotoInitialState();
        }

        /// <summary>
        /// For preloaded infos, switches each container Animator either to its override loop
        /// controller (when the start label is "loop" and an override exists) or to the base
        /// controller, played from the end label. Non-preloaded infos get their animation loaded
        /// again.
        /// </summary>
        public void GotoRunningState(string inStartLabel = "loop", string inEndLabel = "end") {
            SCUtilityItem gameEntity = (SCUtilityItem)GetGameEntityRef();
            CRenderElement animationsRE = null;

            if ((animationsRE = GetRenderElementRef().ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false)) == null) {
                // Animations are placed on the base render element.
                animationsRE = GetRenderElementRef();
            }

            if (gameEntity != null && animationsRE != null) {
                List<SCAnimationPlaceInfo> animationInfos = gameEntity.GetAnimationPlaceInfos();

                for (int index = 0; index < animationInfos.Count; index++) {
                    
                    List<int> ids = animationInfos[index].mTags;

                    if (animationInfos[index].mIsPreloaded) {
                        for (int i = 0; i < ids.Count; i++) {
                            CRenderElement outputRE = animationsRE.ChildWithTag(ids[i], false);
                            if (null != outputRE && outputRE.gameObject.transform.childCount > 0 &&
                                outputRE.m_Container != null) {
                                GameObject containerObject = outputRE.m_Container.gameObject;
                                Animator animator = containerObject.GetComponent<Animator>();
                                if (animator != null) {
                                    CRenderElement containerRE = containerObject.GetComponent<CRenderElement>();
                                    if (null != containerRE.OverrideLoopController &&
                                        inStartLabel == "loop") {
                                        animator.runtimeAnimatorController = containerRE.OverrideLoopController;
                                        animator.enabled = true;
                                        animator.speed = 1.0f;
                                        containerRE.gameObject.SetActive(true);
                                    }
                                    else {
                                        animator.runtimeAnimatorController = containerRE.BaseController;
                                        animator.enabled = true;
                                        int stateNameHash = Animator.StringToHash(containerRE.BaseController.name + "_" + inEndLabel);
                                        // The state name is "<controller name>_<inEndLabel>",
                                        // started at a normalized time of 0.3 on layer 0.
                                        animator.Play(stateNameHash, 0, 0.3f);
                                    }
                                }
                            }
                        }
                    }
                    else {
                        string animName = animationInfos[index].mAnimName;
                        for (int i = 0; i < ids.Count; i++) {
                            CRenderElement outputRE = animationsRE.ChildWithTag(ids[i], false);
                            string imagePath = SCGameEntityManager.Instance.GetImagePath(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                            if (null != outputRE) {
                                // This one animation name takes its images from a fixed UI folder
                                // instead of the entity's image path.
                                if (animName == "ui/music_note_anim") {
                                    imagePath = "assets/images/ui_graphics/collection_scene";
                                }

                                outputRE.RemoveAllAnimations();
                                CAnimatorHelper animatorHelper = SCSchemaManager.Instance.LoadAnimationForElement(outputRE, SCGameObjectManager.Instance.GetTileMapScene().renderScene, animName, string.Empty, imagePath);
                                var subElements = outputRE.GetSubElements();
                                for (int subEleIndex = 0; subEleIndex < subElements.Count; subEleIndex++) {
                                    var subEle = subElements[subEleIndex];
                                    subEle.SetTextureAlphaLevel((TextureAlpha)gameEntity.GetAlphaLevel());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts preloaded containers back on their base controller, without choosing a state.
        /// Non-preloaded animation children are stripped and hidden.
        /// </summary>
        public void GotoEndState() {
            SCUtilityItem gameEntity = (SCUtilityItem)GetGameEntityRef();

            CRenderElement animationsRE = null;

            if ((animationsRE = GetRenderElementRef().ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false)) == null) {
                // Animations are placed on the base render element
                animationsRE = GetRenderElementRef();
            }

            if (gameEntity != null) {
                List<SCAnimationPlaceInfo> animationInfos = gameEntity.GetAnimationPlaceInfos();

                for (int index = 0; index < animationInfos.Count; index++) {
                    List<int> ids = animationInfos[index].mTags;
                    if (animationInfos[index].mIsPreloaded) {
                        for (int i = 0; i < ids.Count; i++) {
                            CRenderElement outputRE = animationsRE.ChildWithTag(ids[i], false);
                            if (null != outputRE && outputRE.gameObject.transform.childCount > 0 &&
                                outputRE.m_Container != null) {
                                GameObject containerObject = outputRE.m_Container.gameObject;
                                Animator animator = containerObject.GetComponent<Animator>();
                                if (animator != null) {
                                    CRenderElement containerRE = containerObject.GetComponent<CRenderElement>();
                                    if (containerRE.BaseController != null) {
                                        animator.runtimeAnimatorController = containerRE.BaseController;
                                        animator.enabled = true;
                                    }
                                }
                            }
                        }
                    }
                    else {
                        for (int i = 0; i < ids.Count; i++) {
                            CRenderElement outputRE = animationsRE.ChildWithTag(ids[i], false);

                            if (null != outputRE) {
                                outputRE.RemoveAllAnimations();
                                outputRE.SetIsVisible(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Detail-schema entities show their locked children, hide their unlocked children and hide
        /// all animation tags. Other entities are set back to a single graphic built from the image
        /// path and the image name for the current object state.
        /// </summary>
        public void ShowLockedElement() {
            SCUtilityItem gameEntity = (SCUtilityItem)GetGameEntityRef();
            CRenderElement renderElement = GetRenderElementRef();

            if (gameEntity.UsesDetailSchema()) {
                var outputs = gameEntity.GetOutputPlaces();
                if (outputs.ContainsKey("locked")) {
                    var lockedPlaces = outputs["locked"];
                    if (lockedPlaces != null) {
                        for (int i = 0; i < lockedPlaces.Count; i++) {
                            CRenderElement re = renderElement.ChildWithTag(lockedPlaces[i]);
                            if (null != re) {
                                re.SetIsVisible(true);
                            }
                        }
                    }
                }
                if (outputs.ContainsKey("unlocked")) {
                    var unlockedPlaces = outputs["unlocked"];
                    for (int i = 0; i < unlockedPlaces.Count; i++) {
                        CRenderElement re = renderElement.ChildWithTag(unlockedPlaces[i]);
                        if (null != re) {
                            re.SetIsVisible(false);
                        }
                    }
                }

                // Hide Animation Elements
                List<SCAnimationPlaceInfo> animationInfos = gameEntity.GetAnimationPlaceInfos();

                foreach (SCAnimationPlaceInfo info in animationInfos) {
                    List<int> animationIds = info.mTags;
                    if (animationIds != null) {
                        for (int j = 0; j < animationIds.Count; j++) {
                            CRenderElement re = renderElement.ChildWithTag((uint)animationIds[j]);
                            if (null != re) {
                                re.SetIsVisible(false);
                            }
                        }
                    }
                }
            }
            else {
                if (renderElement != null) {
                    renderElement.SetColor(SCDefaults.SC_WHITE_COLOR);
                    renderElement.SetIsVisible(true);

                    string imagePath = SCGameEntityManager.Instance.GetImagePath(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                    string imageName = gameEntity.GetImageName((int)mObjectState);
                    imageName = imagePath + "/" + imageName;
                    // The graphics array holds the full image name followed by a null entry.
                    renderElement.SetGraphics(SCUtilities.GetStringArray(new string[]{imageName, null}));
                }
            }
        }

        /// <summary>
        /// The mirror of ShowLockedElement: locked children are hidden, and unlocked children and
        /// animation tags are shown. The fallback for other entities is the same single-graphic
        /// setup.
        /// </summary>
        public void ShowUnlockedElement() {
            SCUtilityItem gameEntity = (SCUtilityItem)GetGameEntityRef();
            CRenderElement renderElement = GetRenderElementRef();

            if (gameEntity.UsesDetailSchema()) {
                // Toggle Locked to unlock
                var outputs = gameEntity.GetOutputPlaces();
                if (outputs.ContainsKey("locked")) {
                    var lockedPlaces = outputs["locked"];
                    if (lockedPlaces != null) {
                        for (int i = 0; i < lockedPlaces.Count; i++) {
                            CRenderElement re = renderElement.ChildWithTag(lockedPlaces[i]);
                            if (null != re) {
                                re.SetIsVisible(false);
                            }
                        }
                    }
                }
                if (outputs.ContainsKey("unlocked")) {
                    var unlockedPlaces = outputs["unlocked"];
                    for (int i = 0; i < unlockedPlaces.Count; i++) {
                        CRenderElement re = renderElement.ChildWithTag(unlockedPlaces[i]);
                        if (null != re) {
                            re.SetIsVisible(true);
                        }
                    }
                }

                // Show Animation Elements
                List<SCAnimationPlaceInfo> animationInfos = gameEntity.GetAnimationPlaceInfos();

                foreach (SCAnimationPlaceInfo info in animationInfos) {
                    List<int> animationIds = info.mTags;
                    for (int j = 0; j < animationIds.Count; j++) {
                        CRenderElement re = renderElement.ChildWithTag((uint)animationIds[j]);
                        if (null != re) {
                            re.SetIsVisible(true);
                        }
                    }
                }
            }
            else {
                if (renderElement != null) {
                    renderElement.SetColor(SCDefaults.SC_WHITE_COLOR);
                    renderElement.SetIsVisible(true);

                    string imagePath = SCGameEntityManager.Instance.GetImagePath(gameEntity.GetEntityType(), (int)gameEntity.GetEntitySubType());
                    string imageName = gameEntity.GetImageName((int)mObjectState);
                    imageName = imagePath + "/" + imageName;
                    renderElement.SetGraphics(SCUtilities.GetStringArray(new string[]{imageName, null}));
                }
            }
        }

        /// <summary>
        /// Only detail-schema entities have night_mode children to hide.
        /// </summary>
        public void HideNightModeElement() {
            SCUtilityItem gameEntity = (SCUtilityItem)GetGameEntityRef();
            CRenderElement renderElement = GetRenderElementRef();

            if (gameEntity.UsesDetailSchema()) {
                var outputs = gameEntity.GetOutputPlaces();
                if (outputs.ContainsKey("night_mode")) {
                    var lockedPlaces = outputs["night_mode"];
                    if (lockedPlaces != null) {
                        for (int i = 0; i < lockedPlaces.Count; i++) {
                            CRenderElement re = renderElement.ChildWithTag(lockedPlaces[i]);
                            if (null != re) {
                                re.SetIsVisible(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns one entry per tag in the output place, in list order, including null for any tag
        /// with no child. If the place is missing, the list is empty.
        /// </summary>
        public List<CRenderElement> GetOutputSubElements(string inOutputPlace) {
            List<CRenderElement> subElements = new List<CRenderElement>();
            SCUtilityItem gameEntity = (SCUtilityItem)GetGameEntityRef();
            CRenderElement renderElement = GetRenderElementRef();
            var outputs = gameEntity.GetOutputPlaces();
            if (outputs != null && outputs.ContainsKey(inOutputPlace)) {
                var outputPlaces = outputs[inOutputPlace];
                for (int i = 0; i < outputPlaces.Count; i++) {
                    CRenderElement re = renderElement.ChildWithTag(outputPlaces[i]);
                    subElements.Add(re);
                }
            }

            return subElements;
        }

        /// <summary>
        /// Does nothing when the object is already selected for upgrade or the id is 0. Otherwise
        /// it stores the target, enters the upgrade state that Update then keeps positioning, and
        /// sets up the control.
        /// </summary>
        public void SelectObjectForUpgradeWith(uint inEntityId) {
            if (mObjectDesignState != SCGameObjectDesignStates.eSCGameObjectStateSelectedForUpgrade && inEntityId > 0) {
                mUpgradeEntityID = inEntityId;

                mObjectDesignState = SCGameObjectDesignStates.eSCGameObjectStateSelectedForUpgrade;

                // Set UI on the upgrade control and show it.
                SCUserInterfaceManager.Instance().SetupUpgradeControlUIForGameObjectId(GetObjectID());
            }
        }

        /// <summary>
        /// Only the upgrade state is undone, back to idle, and the stored target id is cleared.
        /// </summary>
        public void RemoveFromUpgrade() {
            if (mObjectDesignState == SCGameObjectDesignStates.eSCGameObjectStateSelectedForUpgrade) {
                mObjectDesignState = SCGameObjectDesignStates.eSCGameObjectStateIdle;
                SCUserInterfaceManager.Instance().HideUpgradeControlUIOfGameObjectId(GetObjectID());
                mUpgradeEntityID = 0;
            }
        }

        public void UpgradeObject() {
            if (mObjectDesignState == SCGameObjectDesignStates.eSCGameObjectStateSelectedForUpgrade && mUpgradeEntityID != 0) {
            }
        }

        /// <summary>
        /// Re-applies the flip recorded by SetRedesignInitialState. A value of 0 leaves the flip
        /// unchanged.
        /// </summary>
        public void UpdateRedesignInitialState() {
            if (mRedesignInitialState == 1) {
                SetIsObjectFlipped(false);
            }
            else if(mRedesignInitialState == 2) {
                SetIsObjectFlipped(true);
            }
        }

        /// <summary>
        /// Records the current flip as 2 when flipped and 1 when not, so a later
        /// UpdateRedesignInitialState can restore it.
        /// </summary>
        public void SetRedesignInitialState() {
            mRedesignInitialState = 0;
            if (mIsObjectFlipped) {
                mRedesignInitialState = 2;
            }
            else {
                mRedesignInitialState = 1;
            }
        }

        /// <summary>
        /// Only the two grill regions count as restricted, so CanItemBePlacedAtCurrentPosition
        /// highlights only those.
        /// </summary>
        public bool ShouldShowRestrictedArea(int inRegionId) {
            bool showRestrictedArea = false;
            if (inRegionId == (int)SCTileRegions.eSCTileBelGrill ||
                inRegionId == (int)SCTileRegions.eSCTileRanGrill) {
                showRestrictedArea = true;
            }
            return showRestrictedArea;
        }

        #region Object Properties
        public void SetObjectID(uint inObjectID) {
            mObjectID = inObjectID;
        }

        public uint GetObjectID() {
            return mObjectID;
        }

        /// <summary>
        /// Forces the next GetGameEntityRef to fetch the entity again.
        /// </summary>
        public void ResetGameEntityRef() {
            mGameEntity = null;
        }

        public CRenderElement GetRenderElementRef() {
            return mRenderElementRef;
        }

        public CPoint GetTilePosition() {
            return mTilePosition;
        }

        public SCGameObjectStates GetObjectState() {
            return mObjectState;
        }

        public void SetObjectState(SCGameObjectStates inState) {
            mObjectState = inState;
        }

        public double GetObjectStateStartTime() {
            return mObjectStateStartTime;
        }

        public void SetObjectStateStartTime(double inTime) {
            mObjectStateStartTime = inTime;
        }

        /// <summary>
        /// Together with UpdatedToCurrentState, this is a one-shot request flag that the polling
        /// code clears once it has handled it.
        /// </summary>
        public void UpdateToCurrentState() {
            mNeedsToUpdate = true;
        }

        public void UpdatedToCurrentState() {
            mNeedsToUpdate = false;
        }

        public bool NeedsToUpdate() {
            return mNeedsToUpdate;
        }

        public bool IsPurchased() {
            return mIsPurchased;
        }
        /// <summary>
        /// There is no setter to clear this flag; only Initialize resets it.
        /// </summary>
        public void SetMovedToStore() {
            mIsMovedToStore = true;
        }

        public bool IsMovedToStore() {
            return mIsMovedToStore;
        }

        public int GetProductCount() {
            return mProductCount;
        }

        public void SetProductCount(int inVal) {
            mProductCount = inVal;
        }

        public uint GetOutputEntityID() {
            return mOutputEntityID;
        }

        public void SetOutputEntityID(uint inEntId) {
            mOutputEntityID = inEntId;
        }

        public uint GetUpgradeEntityID() {
            return mUpgradeEntityID;
        }

        public int GetTime() {
            return mTime;
        }

        public void SetTime(int inVal) {
            mTime = inVal;
        }

        public SCGameObjectDesignStates GetObjectDesignState() {
            return mObjectDesignState;
        }

        public void SetObjectDesignState(SCGameObjectDesignStates inState) {
            mObjectDesignState = inState;
        }

        public int GetTerrainGroupID() {
            return mTerrainGroupID;
        }

        public void SetTerrainGroupID(int inGroupID) {
            mTerrainGroupID = inGroupID;
        }

        public int GetWateringCount() {
            return mWateringCount;
        }

        public void SetWateringCount(int inCount) {
            mWateringCount = inCount;
        }

        public bool GetIsObjectFlipped() {
            return mIsObjectFlipped;
        }

        public List<uint> GetSubObjects() {
            return mSubObjects;
        }

        /// <summary>
        /// RemoveCustomers, and RemoveCustomer once the area is empty, clear the reservation set
        /// here.
        /// </summary>
        public void ReserveForCustomer() {
            mIsReserved = true;
        }

        public int GetIndexOfSubItem() {
            return mIndexOfSubItem;
        }

        public bool IsReserved() {
            return mIsReserved;
        }

        public void SetCoinsValue(int inVal) {
            mCoinsReceived = inVal;
        }

        public int GetCoinsValue() {
            return mCoinsReceived;
        }

        public void SetXPValue(int inVal) {
            mXpReceived = inVal;
        }

        public int GetXPValue() {
            return mXpReceived;
        }

        public bool ContainsUncleanDishes() {
            return mContainsUncleanDishes;
        }

        public bool PointsNeedToBeCollected() {
            return mShowPoints;
        }

        public bool IsCollectibleAvailable() {
            return mShowNoteIcon;
        }

        public object GetTableOrder() {
            return mTableOrder;
        }

        /// <summary>
        /// Must be a valid index into the parent's GetSubItems before ShowCustomersOnTable uses
        /// this seat.
        /// </summary>
        public void SetIndexOfSubItem(int inIndex) {
            mIndexOfSubItem = inIndex;
        }
        #endregion

        /// <summary>
        /// Stores the task and collectible id in the coin and XP fields, replacing any table payout
        /// values held there.
        /// </summary>
        public void UpdateTaskAndCollectibleValue(int inTask, int inCollectibleId) {
            mCoinsReceived = inTask;
            mXpReceived = inCollectibleId;
        }

        public int GetCollectibleTask() {
            return mCoinsReceived;
        }

        public int GetCollectibleId() {
            return mXpReceived;
        }

        /// <summary>
        /// Multiplies the cached entity's capacity factor by the coin value, or by 1 when that
        /// value is 0 or less. For example, a factor of 3 gives 3 with coins 0 and 12 with coins 4.
        /// It reads mGameEntity directly, so GetGameEntityRef must have filled the cache first.
        /// </summary>
        public int GetYieldCount() {
            return mGameEntity.GetCapacityFactor() * (GetCoinsValue() > 0 ? GetCoinsValue() : 1);
        }
    }
}
