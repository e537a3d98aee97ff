/*
 * Builds and places render elements for game entities: filling a display element with an entity's
 * picture, placing tiled objects on the map, adding a delivery-box animation and showing or hiding
 * a watering icon. FillItemForElement uses one of three routes: a texture that is already loaded,
 * a texture loaded later by a coroutine, or an image path set as graphics. Redesign mode is
 * switched through mGameObjectManagerState. PrepareForUpgradeGameObject keeps the object being
 * replaced in mUpgradingObject, and PlaceGameObject later moves that object's customers, order and
 * flags to the new object before unregistering the old one. Child elements are found again by
 * integer tags, such as 95455 for the watering icon that AddWateringIcon creates and
 * RemoveWateringIcon removes.
 */
using Neuron;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace StarChef
{
    public partial class SCGameObjectManager
    {
        /// <summary>
        /// Fills inElement with the picture of the entity given by type and id. needsScale only
        /// affects the image-path route, and inShouldUseDetailedSchema is only passed on to the
        /// coroutine route. The caller must pass a type and id that resolve to an entity, because
        /// its members are used without a check.
        /// </summary>
        public void FillItemForElement(Neuron.CRenderElement inElement, SCGameEntityTypes inEntityType, int inEntityId, bool needsScale = false, bool inShouldUseDetailedSchema = true)
        {
            // The frame is read after this update, so its size is the one every layout step below
            // uses.
            Neuron.CRenderElement.UpdateElement(inElement);
            // The int id is cast to uint, so a negative id wraps to a very large value in C#'s
            // default unchecked context.
            SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityType, (uint)inEntityId);
            // This path is keyed by the entity's subtype. Farm items later replace it with the
            // ingredients path.
            string imagePath = SCGameEntityManager.Instance.GetImagePath(inEntityType, (int)gameEntity.GetEntitySubType());
            uint entitySubType = gameEntity.GetEntitySubType();
            CRect frame = inElement.GetFrame();
            CSize size = frame.size;
            // Recipes are handed to FillRecipeForElement in the complete cook state. Only the
            // texture route returns early, so after this call execution still goes on to the
            // image-path route at the end of the method.
            if (inEntityType == SCGameEntityTypes.eSCGameEntityTypeRecipe)
            {
                FillRecipeForElement(inElement, inEntityId, SCCookStates.eSCCookStateComplete, true);
            }
            else if ((inEntityType != SCGameEntityTypes.eSCGameEntityTypeDecorative && inEntityType != SCGameEntityTypes.eSCGameEntityTypeIngredients && inEntityType != SCGameEntityTypes.eSCGameEntityTypeFarmItems) || (inEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && gameEntity.UsesDetailSchema()))
            {
                if (inEntityType != SCGameEntityTypes.eSCGameEntityTypeSpecial && inEntityType != SCGameEntityTypes.eSCGameEntityTypeCollectible && inEntityType != SCGameEntityTypes.eSCGameEntityTypeCurrency)
                {
                    // The clone covers the whole frame from origin (0,0), so the texture fills the
                    // element instead of being bottom-aligned like the image-path route.
                    CRenderElement ele = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                    ele.SetFrame(CGeometry.CRectMake(0f, 0f, size.width, size.height), false);
                    // Builds "g_<type>_<id>_<image name>.texture" from the entity's type, its id
                    // and its first image name.
                    string fileName = CUtilities.CStringWithFormat("g_%d_%d_%s.texture", new object[]
                    {
                        gameEntity.GetEntityType(),
                        gameEntity.GetEntityID(),
                        gameEntity.GetImageName(0)
                    });
                    Texture2D texture2D = CTextureManager.Instance().LoadTextureWithFile(fileName, TextureAlpha.TextureAlphaHigh);
                    // A texture that is not loaded yet is fetched by a coroutine. The callback
                    // below attaches it later, so inElement may stay empty for a while.
                    if (null == texture2D)
                    {
                        if (CGameManagerWrapper.IsExtensionNameTexturesSet())
                        {
                            // Inserts "_100" before the extension, so a name "a.texture" becomes
                            // "a_100.texture". The base name and extension are otherwise kept.
                            fileName = CUtilities.StringByDeletingPathExtenstion(fileName) + "_100." + CUtilities.PathExtension(fileName);
                        }
                        // The callback runs when loading finishes. It owns ele until then and
                        // releases it at the end, so the synchronous code never releases ele on
                        // this route.
                        CCoroutineCreator.Instance().StartCoroutine(GetTextureForGameObject(delegate (Texture2D outTexObj)
                        {
                            // Clears anything ele held before the texture arrived, so only the
                            // loaded texture is shown.
                            ele.RemoveAllChilds(false);
                            ele.RemoveAllAnimations();
                            ele.UseTexture(outTexObj);
                            // CRenderElement is a Unity component, and Unity's null comparison is
                            // also true for a destroyed component, so a target element that has
                            // gone away is skipped while ele is still released.
                            if (null != inElement)
                            {
                                inElement.ClearGraphics();
                                inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                inElement.AddChild(ele, false);
                            }
                            // The scale is first set to 1.01 and then to 1, so the value changes
                            // before the element is updated and ends at 1.
                            ele.SetScaleValue(CGeometry.CPointMake(1.01f, 1.01f));
                            ele.SetScaleValue(CGeometry.CPointMake(1f, 1f));
                            CRenderElement.UpdateElement(ele);
                            ele.Release();
                        }, ele, gameEntity, fileName, true, inShouldUseDetailedSchema));
                    }
                    else
                    {
                        // Attaches the texture at once with the same steps the callback uses. The
                        // local reference is released after AddChild.
                        ele.UseTexture(texture2D);
                        inElement.ClearGraphics();
                        inElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                        ele.SetScaleValue(CGeometry.CPointMake(1f, 1f));
                        inElement.AddChild(ele, false);
                        ele.Release();
                    }
                    // The return stops the texture route from also running the image-path route
                    // below.
                    return;
                }
            }
            // Image-path route: a child sized to the entity's image is placed bottom-centred in
            // the frame. For a 100x80 frame and a 60x50 image its origin is (20, 30).
            Neuron.CRenderElement clonedRenderElement = Neuron.SCUnityAnimationController.Instance().GetClonedRenderElement(false);
            CSize cSize = gameEntity.GetImageSize(0);
            if (inEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                {
                // Farm items with a subtype other than 1 and more than one image info are sized by
                // their ingredient image instead of the first image.
                if (entitySubType != 1u && gameEntity.GetImageInfos().Count > 1)
                {
                    cSize = gameEntity.GetIngredientImageSize();
                }
            }
            clonedRenderElement.SetFrame(CGeometry.CRectMake((size.width - cSize.width) / 2f, size.height - cSize.height, cSize.width, cSize.height), false);
            string imageName;
            // Special entities with at least two images show the second one. Every other case uses
            // a single image chosen below.
            if (inEntityType == SCGameEntityTypes.eSCGameEntityTypeSpecial && gameEntity.GetImageInfos().Count > 1)
            {
                imageName = gameEntity.GetImageName(1);
            }
            else
            {
                if (inEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
                {
                    // Farm items show their ingredient image, so the folder switches to the
                    // ingredients type's path for subtype 0.
                    imageName = gameEntity.GetIngredientImageName();
                    imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeIngredients, 0);
                }
                else
                {
                    imageName = gameEntity.GetImageName(0);
                }
            }
            // Graphics are set from "<folder>/<image name>" as a string array.
            string gfxPath = imagePath + "/" + imageName;
            clonedRenderElement.SetGraphics(SCUtilities.GetStringArray(gfxPath));
            if (needsScale)
            {
                // Each axis gets the ratio of frame size to image size. Only a ratio below 1 is
                // used, applied to both axes so the aspect is kept, and the image is never
                // enlarged. A 100x80 frame with a 200x100 image gives (0.5, 0.8), which becomes
                // (0.5, 0.5); a 50x40 image gives (2, 2), which becomes (1, 1).
                CPoint cPoint = new CPoint(size.width / cSize.width, size.height / cSize.height);

                if (cPoint.x < 1f && cPoint.x <= cPoint.y)
                {
                    cPoint.y = cPoint.x;
                }
                else if (cPoint.y < 1f && cPoint.y <= cPoint.x)
                {
                    cPoint.x = cPoint.y;
                }
                else
                {
                    cPoint.x = (cPoint.y = 1f);
                }

                clonedRenderElement.SetScaleValue(cPoint);
                // The anchor sits at the image's horizontal centre and 5% of the frame height
                // below its bottom. A 60x50 image in an 80-high frame gives (30, 54).
                clonedRenderElement.SetAnchorPoint(new CPoint(cSize.width / 2f, cSize.height + size.height * 0.05f));
            }
            inElement.AddChild(clonedRenderElement, false);
            if (inEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
            {
                // Only these six decorative subtypes get an extra floor child. Other subtypes keep
                // the single image element.
                if (entitySubType == 3u || entitySubType == 14u || entitySubType == 25u || entitySubType == 5u || entitySubType == 15u || entitySubType == 26u)
                {
                    CRenderElement clonedRenderElement2 = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                    CRect frame2 = clonedRenderElement.GetFrame();
                    frame2.origin.x -= cSize.width * 0.5f;
                    frame2.origin.y -= cSize.height * 0.5f;
                    // Moves the anchor back by half the image element's own frame size, so its
                    // pivot is offset by half its width and height.
                    clonedRenderElement.SetAnchorPoint(new CPoint(cSize.width / 2f - frame2.size.width * 0.5f, cSize.height + size.height * 0.05f - frame2.size.height * 0.5f));
                    // The floor child is as wide as the image element and 48 high, starting half a
                    // width to the left. A 60-wide element gives the rect (-30, 0, 60, 48).
                    frame2 = CGeometry.CRectMake(-frame2.size.width / 2f, 0f, frame2.size.width, 48f);
                    clonedRenderElement2.SetFrame(frame2, false);
                    clonedRenderElement2.SetGraphics(SCUtilities.GetStringArray("assets/images/decorative/floor/dummy_floor.png", null));
                    clonedRenderElement.AddChild(clonedRenderElement2, false);
                    // The floor clone is released after the image element holds it as a child, as
                    // done for every clone in this method.
                    clonedRenderElement2.Release();
                }
            }
            clonedRenderElement.Release();
        }

        /// <summary>
        /// Replaces the current selection. ResetCurrentObject runs first, then the new object is
        /// retained so the manager keeps its own reference. Passing null leaves nothing selected.
        /// </summary>
        public void SetCurrentSelectedGameObject(SCGameObject inObject)
        {
            ResetCurrentObject();
            mCurrentObject = inObject;
            if (null != mCurrentObject)
            {
                mCurrentObject.Retain();
            }
        }

        public void EnterRedesignMode()
        {
            // Redesign mode can only be entered from Idle. Any other state, including ReArrange
            // itself, leaves everything unchanged.
            if (mGameObjectManagerState == SCGameObjectManagerStates.ReArrange || mGameObjectManagerState != SCGameObjectManagerStates.Idle)
            {
                return;
            }
            // The state is switched first, then the selection is cleared, and then every object
            // that cannot be rearranged is disabled.
            SetCurrentGameState(SCGameObjectManagerStates.ReArrange, SCGameObjectManagerNewObjectType.Rearrange);
            ResetCurrentObject();
            EnableAllNonRearrangableObjects(false);
        }

        public void ExitRedesignMode()
        {
            // Only ReArrange can be left this way. NewObject and every other state return without
            // change.
            if (mGameObjectManagerState != SCGameObjectManagerStates.ReArrange || mGameObjectManagerState == SCGameObjectManagerStates.NewObject)
            {
                return;
            }
            // Going back to Idle clears the selection and re-enables the objects that
            // EnterRedesignMode disabled.
            SetCurrentGameState(SCGameObjectManagerStates.Idle, SCGameObjectManagerNewObjectType.Rearrange);
            ResetCurrentObject();
            EnableAllNonRearrangableObjects(true);
        }

        public bool IsIdleState()
        {
            return mGameObjectManagerState == SCGameObjectManagerStates.Idle;
        }

        /// <summary>
        /// Works in two phases. When the object is selected for upgrade and its upgrade target is a
        /// decorative entity of subtype 1 or 34, it is swapped for a new object at the same tile.
        /// Then, for any non-null input, upgrade selection is cleared on every object sharing the
        /// input's own entity type and subtype.
        /// </summary>
        public void PrepareForUpgradeGameObject(SCGameObject inGameObject)
        {
            if (inGameObject != null && inGameObject.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateSelectedForUpgrade)
            {
                uint upgradeEntityID = inGameObject.GetUpgradeEntityID();
                SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(upgradeEntityID);
                if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && (gameEntity.GetEntitySubType() == 1u || gameEntity.GetEntitySubType() == 34u))
                {
                    // The old object is hidden, not removed. It stays in mUpgradingObject until
                    // PlaceGameObject hands its customers and order to the replacement.
                    HideGameObject(inGameObject);
                    mUpgradingObject = inGameObject;
                    inGameObject.HideCustomersOnTable();
                    // The old object is unregistered as a table here. PlaceGameObject later
                    // registers the replacement through RegisterTable.
                    SCRestaurentManager.Instance.UnregisterTable(inGameObject.GetObjectID());
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ChangeUIModeForAddNew(gameEntity.GetEntityType(), upgradeEntityID, true);
                    mTilemapScene.ChangeTMModeForAddNew(gameEntity.GetEntityType(), upgradeEntityID);
                    CPoint tilePosition = inGameObject.GetTilePosition();
                    // The replacement starts at the old object's tile, with the upgrade entity id
                    // and state zero.
                    SCGameObject newTiledGameObject = Instance.GetNewTiledGameObject(tilePosition, gameEntity.GetEntityType(), upgradeEntityID, 0u, SCGameObjectStates.eSCGameObjectStateZero, false);
                    if (newTiledGameObject != null)
                    {
                        // The new object becomes the current selection and the manager enters
                        // NewObject, so PlaceGameObject returns the manager to Idle once the
                        // object is placed.
                        Instance.SetRedesignStateForObject(newTiledGameObject);
                        Instance.SetCurrentSelectedGameObject(newTiledGameObject);
                        Instance.SetCurrentGameState(SCGameObjectManagerStates.NewObject, SCGameObjectManagerNewObjectType.Rearrange);
                        SCUserInterfaceManager.Instance().SetRedesignControlPosition(CGeometry.CPointMake(512f, 384f), SCRedesignControlPosition.eRedesignControlPositionDown);
                        newTiledGameObject.UpdateToCurrentState();
                        // The local reference is released after SetCurrentSelectedGameObject has
                        // taken its own retain.
                        newTiledGameObject.Release();
                    }
                }
            }
            if (inGameObject != null)
            {
                SCGameEntity gameEntityRef = inGameObject.GetGameEntityRef();
                // Uses the entity of the object passed in, not the upgrade target, so the siblings
                // of the old object are the ones reset.
                List<SCGameObject> gameObjectsOfEntitySubType = Instance.GetGameObjectsOfEntitySubType(gameEntityRef.GetEntityType(), gameEntityRef.GetEntitySubType(), false);
                for (int i = 0; i < gameObjectsOfEntitySubType.Count; i++)
                {
                    SCGameObject sCGameObject = gameObjectsOfEntitySubType[i];
                    SCUtilityItem sCUtilityItem = (SCUtilityItem)sCGameObject.GetGameEntityRef();
                    if (sCUtilityItem != null)
                    {
                        // Every object of that subtype has its upgrade control hidden. Only those
                        // still selected for upgrade are set back to idle.
                        SCUserInterfaceManager.Instance().HideUpgradeControlUIOfGameObjectId(sCGameObject.GetObjectID());
                        if (sCGameObject.GetObjectDesignState() == SCGameObjectDesignStates.eSCGameObjectStateSelectedForUpgrade)
                        {
                            sCGameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the object ends up placed. Only then does inIsPurchased mark it and
        /// its sub-objects as purchased. The branches are tested in order, and each branch applies
        /// its own placement checks.
        /// </summary>
        public bool PlaceGameObject(SCGameObject inGameObject, bool inIsPurchased = false)
        {
            bool result = false;
            if (inGameObject != null)
            {
                // Stays true when there is no tilemap scene. It only decides whether the tap sound
                // plays, so placements made while the game loads are silent.
                bool isLoadingComplete = true;
                if (null != mTilemapScene)
                {
                    isLoadingComplete = mTilemapScene.IsGameLoadingCompleted();
                }
                SCTiledGameEntity sCTiledGameEntity = (SCTiledGameEntity)inGameObject.GetGameEntityRef();
                SCGameEntityTypes entityType = sCTiledGameEntity.GetEntityType();
                uint entitySubType = sCTiledGameEntity.GetEntitySubType();
                // These twelve decorative subtypes are always placed. No position check runs,
                // PlaceItemAtCurrentPosition is not called and the manager state is left
                // unchanged.
                if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (entitySubType == 2u || entitySubType == 16u || entitySubType == 27u || entitySubType == 3u || entitySubType == 14u || entitySubType == 25u || entitySubType == 4u || entitySubType == 17u || entitySubType == 28u || entitySubType == 5u || entitySubType == 15u || entitySubType == 26u))
                {
                    CRenderElement renderElementRef = inGameObject.GetRenderElementRef();
                    inGameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
                    SCObjectLayerManager.Instance.AttachObjectToLayer(inGameObject);
                    // The child tagged 11201 is cleared, hidden and emptied when present. The same
                    // steps are repeated for farm items below.
                    CRenderElement cRenderElement = renderElementRef.ChildWithTag(11201);
                    if (null != cRenderElement)
                    {
                        cRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                        cRenderElement.SetIsVisible(false);
                        cRenderElement.RemoveAllChilds(false);
                    }
                    result = true;
                    if (isLoadingComplete)
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                    }
                }
                else if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && (entitySubType == 2u || entitySubType == 3u))
                {
                    CRenderElement renderElementRef2 = inGameObject.GetRenderElementRef();
                    inGameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
                    inGameObject.PlaceItemAtCurrentPosition();
                    CRenderElement cRenderElement2 = renderElementRef2.ChildWithTag(11201);
                    if (null != cRenderElement2)
                    {
                        cRenderElement2.SetColor(SCDefaults.SC_CLEAR_COLOR);
                        cRenderElement2.SetIsVisible(false);
                        cRenderElement2.RemoveAllChilds(false);
                    }
                    result = true;
                }
                else if (GetIsEntityIsWallDecorativeOrPillar(sCTiledGameEntity))
                {
                    // A wall decorative or pillar needs both the general position check and the
                    // wall check. When either check fails, the result stays false and the object
                    // stays in its design state.
                    if (inGameObject.CanItemBePlacedAtCurrentPosition() && inGameObject.CanPlaceWallDecorative())
                    {
                        mIsSelectedToRearrange = false;
                        inGameObject.PlaceItemAtCurrentPosition();
                        SCObjectLayerManager.Instance.AttachObjectToLayer(inGameObject);
                        result = true;
                        if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject)
                        {
                            SetCurrentGameState(SCGameObjectManagerStates.Idle, SCGameObjectManagerNewObjectType.Rearrange);
                        }
                        inGameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
                    }
                    // The tap sound plays whether or not the wall placement succeeded, as long as
                    // loading is complete.
                    if (isLoadingComplete)
                    {
                        SCAudioManager.SC_PLAY_SFX("tap");
                    }
                }
                else if (inGameObject.CanItemBePlacedAtCurrentPosition())
                {
                    mIsSelectedToRearrange = false;
                    inGameObject.PlaceItemAtCurrentPosition();
                    SetZOrderToCurrentPositionOfObject(inGameObject);
                    SCObjectLayerManager.Instance.AttachObjectToLayer(inGameObject);
                    EnableIfAnyObjectsDisable(sCTiledGameEntity);
                    if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject)
                    {
                        SetCurrentGameState(SCGameObjectManagerStates.Idle, SCGameObjectManagerNewObjectType.Rearrange);
                    }
                    // Subtypes 1 and 34 are the ones PrepareForUpgradeGameObject swaps. When an
                    // upgrade is pending, the new object takes over the old one's state; otherwise
                    // the object is simply registered.
                    if (entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (entitySubType == 1u || entitySubType == 34u))
                    {
                        if (mUpgradingObject != null)
                        {
                            SCGameObject sCGameObject = inGameObject;
                            // Reservation, unclean dishes, points, note icon, coin and XP values
                            // and the table order are all copied from the old object. Food is
                            // shown only when an order came across.
                            if (mUpgradingObject.IsReserved())
                            {
                                sCGameObject.ReserveForCustomer();
                            }
                            sCGameObject.SetContainsUncleanDishes(mUpgradingObject.ContainsUncleanDishes());
                            sCGameObject.SetShowPointsToBeCollected(mUpgradingObject.PointsNeedToBeCollected());
                            sCGameObject.SetShowNoteIcon(mUpgradingObject.IsCollectibleAvailable());
                            sCGameObject.UpdateCoinsAndXpValueForTable((uint)mUpgradingObject.GetCoinsValue(), (uint)mUpgradingObject.GetXPValue());
                            sCGameObject.UpdateTableOrder(mUpgradingObject.GetTableOrder());
                            if (sCGameObject.GetTableOrder() != null)
                            {
                                sCGameObject.ShowFoodOnTable(true);
                            }
                            // Each customer in the old object's area is recreated for the new
                            // object. The old character is unregistered once its replacement is
                            // set up.
                            List<uint> customersInArea = mUpgradingObject.GetCustomersInArea();
                            List<uint> subObjects = sCGameObject.GetSubObjects();
                            for (int i = 0; i < customersInArea.Count; i++)
                            {
                                uint num = customersInArea[i];
                                SCCharacterObject sCCharacterObject = (SCCharacterObject)Instance.GetGameObjectFromId(num);
                                SCCharacterEntity sCCharacterEntity = (SCCharacterEntity)sCCharacterObject.GetGameEntityRef();
                                SCGameObject sCGameObject2 = Instance.GetGameObjectFromId(sCCharacterObject.GetChairID());
                                SCGameObject sCGameObject3 = null;
                                if (sCGameObject2 != null)
                                {
                                    // Chairs are matched by sub-item index. A customer on the old
                                    // chair with index 2 is given the new object's sub-object
                                    // whose index is also 2.
                                    for (int j = 0; j < subObjects.Count; j++)
                                    {
                                        SCGameObject sCGameObject4 = Instance.GetGameObjectFromId(subObjects[j]);
                                        if (sCGameObject2.GetIndexOfSubItem() == sCGameObject4.GetIndexOfSubItem())
                                        {
                                            sCGameObject3 = sCGameObject4;
                                            break;
                                        }
                                    }
                                    SCUtilityItem sCUtilityItem = (SCUtilityItem)sCGameObject2.GetGameEntityRef();
                                    CRenderElement renderElementRef3 = sCGameObject2.GetRenderElementRef();
                                    // The child tagged 11202 of the chair holds placeholder
                                    // elements, one per tag listed in the chair's animation place
                                    // infos.
                                    CRenderElement cRenderElement3 = renderElementRef3.ChildWithTag(11202);
                                    CRenderElement renderElementRef4 = sCCharacterObject.GetRenderElementRef();
                                    List<SCAnimationPlaceInfo> animationPlaceInfos = sCUtilityItem.GetAnimationPlaceInfos();
                                    for (int k = 0; k < animationPlaceInfos.Count; k++)
                                    {
                                        List<int> mTags = animationPlaceInfos[k].mTags;
                                        for (int l = 0; l < mTags.Count; l++)
                                        {
                                            CRenderElement cRenderElement4 = cRenderElement3.ChildWithTag(mTags[l]);
                                            if (null != cRenderElement4)
                                            {
                                                // The nested child tagged 11202 is fetched before
                                                // RemoveAllChilds, so it can be moved to the
                                                // character's element after the placeholder is
                                                // emptied and hidden.
                                                CRenderElement cRenderElement5 = cRenderElement4.ChildWithTag(11202);
                                                cRenderElement4.RemoveAllChilds(false);
                                                cRenderElement4.SetIsVisible(false);
                                                cRenderElement4.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                                cRenderElement4.ClearGraphics();
                                                if (null != cRenderElement5)
                                                {
                                                    cRenderElement5.SetParentElement(renderElementRef4);
                                                }
                                            }
                                        }
                                    }
                                    // The old character's element is made visible again after
                                    // being detached from the chair placeholders.
                                    renderElementRef4.SetIsVisible(true);
                                }
                                SCCharacterEntity sCCharacterEntity2 = sCCharacterEntity;
                                // The replacement customer has the same entity, tile and outfit as
                                // the old one.
                                SCCharacterObject sCCharacterObject2 = SCCustomerManager.Instance.SpawnCustomer(sCCharacterEntity2, sCCharacterObject.GetTilePosition(), sCCharacterObject.GetOutfitSetID(), 0u);
                                // sCGameObject3 stays null when the customer has no chair or no
                                // matching sub-item exists. In that case no chair is assigned.
                                if (sCGameObject3 != null)
                                {
                                    sCCharacterObject2.SetChairID(sCGameObject3.GetObjectID());
                                }
                                sCCharacterObject2.SetTableID(sCGameObject.GetObjectID());
                                // When the new customer has a state machine, it takes the old
                                // customer's current state type and then loads its saved state.
                                if (sCCharacterObject2.GetStateMachine() != null)
                                {
                                    SCCustomerState sCCustomerState = (SCCustomerState)sCCharacterObject2.GetStateMachine().GetCurrentState();
                                    sCCustomerState.SetCustomerStateType((uint)((SCCustomerState)sCCharacterObject.GetStateMachine().GetCurrentState()).GetCustomerStateType());
                                    sCCustomerState.LoadSaveState();
                                }
                                // A customer whose present state is exiting is still spawned but
                                // is not added to the new object's area.
                                if (((SCCustomerState)sCCharacterObject.GetStateMachine().GetCurrentState()).GetCustomerPresentState() != SCCustomerStateTypes.eSCExitting)
                                {
                                    sCGameObject.AddCustomerToArea(sCCharacterObject2.GetObjectID());
                                }
                                sCCharacterObject2.Release();
                                UnregisterGameObject(sCCharacterObject);
                            }
                            // The order moves from the old id to the new id before the new object
                            // is registered and shows its customers.
                            SCOrderManager.Instance.TransferOrderOfTableToTable(mUpgradingObject.GetObjectID(), sCGameObject.GetObjectID());
                            SCRestaurentManager.Instance.RegisterTable(sCGameObject.GetObjectID());
                            sCGameObject.ShowCustomersOnTable();
                            // Records the old id against the new id, then stores the old object,
                            // removes its customers and unregisters it. Clearing the field means
                            // the next placement of this subtype registers normally.
                            mUpgradeIdList.Add(mUpgradingObject.GetObjectID(), sCGameObject.GetObjectID());
                            StoreGameObject(mUpgradingObject);
                            mUpgradingObject.RemoveCustomers();
                            UnregisterGameObject(mUpgradingObject);
                            mUpgradingObject = null;
                        }
                        else
                        {
                            SCRestaurentManager.Instance.RegisterTable(inGameObject.GetObjectID());
                        }
                        if (isLoadingComplete)
                        {
                            SCAudioManager.SC_PLAY_SFX("tap");
                        }
                    }
                    // The design state goes back to idle and the element is updated before the
                    // z-order is set again, so the order reflects the refreshed element.
                    inGameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);
                    CRenderElement.UpdateElement(inGameObject.GetRenderElementRef());
                    SetZOrderToCurrentPositionOfObject(inGameObject);
                    result = true;
                }
                // Purchase steps run only after a successful placement. The state start time is
                // the current game time.
                if (result && inIsPurchased)
                {
                    inGameObject.SetIsPurchased();
                    inGameObject.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());
                    inGameObject.UpdateToCurrentState();
                    // Farm items of subtypes 2 to 5 are also started and have their yield updated
                    // in the backyard manager.
                    if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && (entitySubType == 2u || entitySubType == 3u || entitySubType == 4u || entitySubType == 5u))
                    {
                        SCBackYardManager.Instance.StartObject(inGameObject);
                        SCBackYardManager.Instance.UpdateYield(inGameObject);
                    }
                    // Each sub-object that resolves to an object is marked purchased with the
                    // current time. Ids that resolve to nothing are skipped.
                    List<uint> subObjects2 = inGameObject.GetSubObjects();
                    for (int i = 0; i < subObjects2.Count; i++)
                    {
                        SCGameObject gameObjectFromId = Instance.GetGameObjectFromId(subObjects2[i]);
                        if (gameObjectFromId != null)
                        {
                            gameObjectFromId.SetIsPurchased();
                            gameObjectFromId.SetObjectStateStartTime(SCGameTimeManager.Instance().GetCurrentTime());
                            gameObjectFromId.UpdateToCurrentState();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the delivery-box animation once, and the child tag 11204 guards against building
        /// it again. The method returns true only when inDeliveryStatus is set, even though the box
        /// is created in either case. The object passed in must be an SCCookingStationObject,
        /// because the end callback below casts to it.
        /// </summary>
        public bool PlaceDeliveryBoxForObject(SCGameObject inGameObject, bool inDeliveryStatus)
        {
            bool result = false;
            if (inGameObject != null)
            {
                SCTiledGameEntity sCTiledGameEntity = (SCTiledGameEntity)inGameObject.GetGameEntityRef();
                CRenderElement renderElementRef = inGameObject.GetRenderElementRef();
                CRect frame = renderElementRef.GetFrame();
                CRenderElement cRenderElement = renderElementRef.ChildWithTag(11204);
                if (null == cRenderElement)
                {
                    // The child tagged 11202 is hidden while the delivery box is shown in its
                    // place.
                    renderElementRef.ChildWithTag(11202).SetIsVisible(false);
                    cRenderElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                    // The origin is zeroed so the frame is local to the object's element, and only
                    // the size is kept.
                    frame.origin = CGeometry.CPointZero;
                    cRenderElement.SetFrame(frame, false);
                    cRenderElement.SortingLayer = renderElementRef.SortingLayer;
                    cRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    string text = "appliances/delivery_2x2_anim";
                    // The animation is picked from the entity's dimension, and the 4x4 test runs
                    // last so it wins. Width 7 and height 5 give 3x3, width 9 gives 4x4, and 6x6
                    // stays 2x2.
                    if (sCTiledGameEntity.GetDimension().width > 6f || sCTiledGameEntity.GetDimension().height > 6f)
                    {
                        text = "appliances/delivery_3x3_anim";
                    }
                    if (sCTiledGameEntity.GetDimension().width > 8f || sCTiledGameEntity.GetDimension().height > 8f)
                    {
                        text = "appliances/delivery_4x4_anim";
                    }
                    string imagePath = SCGameEntityManager.Instance.GetImagePath(sCTiledGameEntity.GetEntityType(), (int)sCTiledGameEntity.GetEntitySubType());
                    GameObject animationObjectWithName = SCUnityAnimationController.Instance().GetAnimationObjectWithName(text);
                    CRenderElement component = animationObjectWithName.GetComponent<CRenderElement>();
                    component.SortingLayer = cRenderElement.SortingLayer;
                    CRect frame2 = component.GetFrame();
                    // The loaded animation becomes the container of the new element and points
                    // back to it as its parent. This link must exist before SetupPivotObject and
                    // the layer-mask update run.
                    cRenderElement.m_Container = component;
                    cRenderElement.SetIsDirty(true);
                    component.m_ParentElement = cRenderElement;
                    component.mParGONeeded = true;
                    component.SetupPivotObject();
                    component.UpdateLayerMask(component.gameObject.transform, cRenderElement.gameObject.layer);
                    CPoint cPoint = CGeometry.CPointMake(1f, 1f);
                    GameObject gameObject = cRenderElement.gameObject;
                    if (component.mParGONeeded)
                    {
                        component.mParGameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                        component.mParGameObject.transform.SetParent(gameObject.transform, false);
                        component.mParGameObject.transform.localScale = new Vector3(cPoint.x, cPoint.y, 1f);
                        // The animation object is flipped on y and set to -2 on z under the pivot
                        // object, which itself sits at the origin of the delivery element.
                        animationObjectWithName.transform.localScale = new Vector3(1f, -1f, -2f);
                    }
                    else
                    {
                        animationObjectWithName.transform.SetParent(gameObject.transform, false);
                        animationObjectWithName.transform.localScale = new Vector3(cPoint.x, -cPoint.y, -2f);
                    }
                    animationObjectWithName.transform.localPosition = new Vector3(0f, 0f, 0f);
                    int childCount = animationObjectWithName.transform.childCount;
                    // Rewrites the first graphic of each child. A path containing "_particle_",
                    // "_fly_" or "dust_" moves to the shared particles folder, and any other path
                    // moves to the entity's construction_assets folder, keeping only the file
                    // name. For example, "x/steam_particle_01.png" becomes kSCImagePath +
                    // "/particles/steam_particle_01.png".
                    for (int i = 0; i < childCount; i++)
                    {
                        GameObject gameObject2 = animationObjectWithName.transform.GetChild(i).gameObject;
                        CRenderElement component2 = gameObject2.GetComponent<CRenderElement>();
                        if (null != component2)
                        {
                            List<string> graphics = component2.Graphics;
                            if (graphics != null && graphics.Count > 0)
                            {
                                string text2 = component2.Graphics[0];
                                string fileName = CUtilities.LastPathComponent(text2);
                                int num = text2.IndexOf("_particle_");
                                if (num == -1)
                                {
                                    num = text2.IndexOf("_fly_");
                                }
                                if (num == -1)
                                {
                                    num = text2.IndexOf("dust_");
                                }
                                if (num == -1)
                                {
                                    text2 = imagePath + "/construction_assets/" + fileName;
                                }
                                else
                                {
                                    text2 = SCDefaults.kSCImagePath + "/particles/" + fileName;
                                }
                                List<string> list = new List<string>();
                                list.Add(text2);
                                // The graphics list is replaced with one entry, so any further
                                // entries the child had are dropped.
                                component2.m_Graphics = list;
                            }
                            // Every child gets the delivery element's sorting layer, even a child
                            // with no graphics.
                            component2.SortingLayer = cRenderElement.SortingLayer;
                        }
                    }
                    CRenderElement component3 = animationObjectWithName.GetComponent<CRenderElement>();
                    Animator component4 = animationObjectWithName.GetComponent<Animator>();
                    if (null != component3 && null != component4)
                    {
                        component3.BaseController = component4.runtimeAnimatorController;
                        component3.OverrideLoopController = component4.runtimeAnimatorController;
                        string animName = text + "_loop";
                        // The loop controller is looked up by the animation name plus "_loop", for
                        // example "appliances/delivery_3x3_anim_loop", and replaces the base
                        // controller set just above.
                        component3.OverrideLoopController = Neuron.SCUnityAnimationController.Instance().GetAnimationControllerWithName(animName);
                        component4.updateMode = AnimatorUpdateMode.AnimatePhysics;
                        component4.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
                        // Plays the "<base controller name>_delivered_end" state from its start.
                        // Speed 0 below then freezes it on that frame.
                        int stateNameHash = Animator.StringToHash(component3.BaseController.name + "_delivered_end");
                        component4.Play(stateNameHash, 0, 0f);
                        CAnimatorHelper cAnimatorHelper = component3.gameObject.GetComponent<CAnimatorHelper>();
                        if (null == cAnimatorHelper)
                        {
                            cAnimatorHelper = component3.gameObject.AddComponent<CAnimatorHelper>();
                        }
                    }
                    if (null != component3)
                    {
                        // When the animation ends it calls RemoveDeliveryBoxAnimation on the
                        // object. The cast throws InvalidCastException for any other object type.
                        component3.AnimationDidEndSelector = new AniamtionSelector(((SCCookingStationObject)inGameObject).RemoveDeliveryBoxAnimation);
                    }
                    component4.speed = 0f;
                    CRect frame3 = cRenderElement.m_Container.GetFrame();
                    // The box is centred horizontally over the object at y 128. A 200-wide object
                    // and a 120-wide container give x 40.
                    frame3.origin.x = (frame.size.width - frame3.size.width) / 2f;
                    frame3.origin.y = 128f;
                    cRenderElement.SetFrame(frame3, false);
                    cRenderElement.m_SegAnimPivot = CGeometry.CPointZero;
                    cRenderElement.mIsSegAnimPivotSet = true;
                    cRenderElement.ClearGraphics();
                    // The tag is set before the element is added, so later calls find this box and
                    // reuse it.
                    cRenderElement.SetTag(11204);
                    cRenderElement.SetIsVisible(true);
                    renderElementRef.AddChild(cRenderElement, false);
                    CRenderElement.UpdateElement(cRenderElement);
                    cRenderElement.BringToFront();
                    cRenderElement.Release();
                }
                // With delivery status set, the animator is enabled and held still at speed 0 on
                // the "_stop" state at normalized time 0.015625.
                if (inDeliveryStatus)
                {
                    result = true;
                    GameObject gameObject3 = cRenderElement.m_Container.gameObject;
                    Animator component5 = gameObject3.GetComponent<Animator>();
                    if (component5 != null)
                    {
                        CRenderElement component6 = gameObject3.GetComponent<CRenderElement>();

                        component5.enabled = true;
                        component5.speed = 0f;

                        int stateNameHash2 = Animator.StringToHash(component6.BaseController.name + "_stop");
                        component5.Play(stateNameHash2, 0, 0.015625f);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Moves an object to a tile. The frame is offset by the entity's first draw offset and
        /// sized to its first image.
        /// </summary>
        public void RepositionGameObject(SCGameObject inGameObject, CPoint inTilePos)
        {
            if (inGameObject != null)
            {
                SCTileMapScene tileMapScene = Instance.GetTileMapScene();
                CTileMap tileMapInfo = tileMapScene.GetTileMapInfo();
                SCGameEntity gameEntityRef = inGameObject.GetGameEntityRef();
                CRenderElement renderElementRef = inGameObject.GetRenderElementRef();
                CPoint cPoint = tileMapInfo.PositionForTileCoord(inTilePos);
                CSize size = gameEntityRef.GetImageSize(0);
                CPoint drawOffset = gameEntityRef.GetDrawOffset(0);
                renderElementRef.SetFrame(CGeometry.CRectMake(cPoint.x - drawOffset.x, cPoint.y - drawOffset.y, size.width, size.height), false);
                // The z-order is the tile sum, so tile (3,4) gets 7 and every tile on the same
                // diagonal shares an order.
                renderElementRef.SetZOrder((float)(inTilePos.x + inTilePos.y));
                inGameObject.SetTilePosition(inTilePos);
            }
        }

        /// <summary>
        /// Creates the watering icon from a schema when none of the tags 95455, 95456 or 95457
        /// exist yet, then fades it in if it is hidden. If only 95456 or 95457 exists, nothing is
        /// shown. The id must resolve to an object, because it is used without a check.
        /// </summary>
        public void AddWateringIcon(uint inObjectId)
        {
            SCGameObject gameObjectFromId = GetGameObjectFromId(inObjectId);
            SCGameEntity gameEntityRef = gameObjectFromId.GetGameEntityRef();
            SCGameEntityTypes entityType = gameEntityRef.GetEntityType();
            uint entitySubType = gameEntityRef.GetEntitySubType();
            CRenderElement renderElementRef = gameObjectFromId.GetRenderElementRef();
            CRenderElement cRenderElement = renderElementRef.ChildWithTag(95455);
            CRenderElement cRenderElement2 = renderElementRef.ChildWithTag(95456);
            CRenderElement cRenderElement3 = renderElementRef.ChildWithTag(95457);
            if (null == cRenderElement && null == cRenderElement2 && null == cRenderElement3)
            {
                cRenderElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                SCSchemaManager.Instance.LoadSceneSchemaForElement(cRenderElement, mTilemapScene.renderScene, "main_ui/water_collection");
                cRenderElement.SetTag(95455);
                cRenderElement.SetIsVisible(false);
                cRenderElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                cRenderElement.ClearGraphics();
                // The icon is drawn one step above the child tagged 11202, or at 101 when that
                // child is missing.
                float num = 100f;
                CRenderElement cRenderElement4 = renderElementRef.ChildWithTag(11202);
                if (null != cRenderElement4)
                {
                    num = cRenderElement4.GetZorder();
                }
                cRenderElement.SetZOrder(num + 1f);
                CRect cRect = cRenderElement.GetFrame();
                float width = renderElementRef.GetFrame().size.width;
                CRect frame = cRenderElement.GetFrame();
                // The icon is centred horizontally over the object. Farm items of subtype 5 sit at
                // y -30, and every other object sits at y -40.
                cRect.origin.x = (width - frame.size.width) / 2f;
                if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && entitySubType == 5u)
                {
                    cRect.origin.y = -30f;
                }
                else if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && entitySubType == 4u)
                {
                    cRect.origin.y = -40f;
                }
                else
                {
                    cRect.origin.y = -40f;
                }
                cRenderElement.SetFrame(cRect, false);
                renderElementRef.AddChild(cRenderElement, false);
                cRenderElement.Release();
            }
            // The fade and bounce start only when the icon is hidden, so repeated calls do not
            // restart them.
            if (null != cRenderElement && !cRenderElement.IsVisible())
            {
                cRenderElement.SetIsVisible(true);
                // The alpha is set to 0 before the fade animation is added, so the icon starts
                // invisible.
                cRenderElement.SetAlpha(0f);
                CFadeAnimation cFadeAnimation = new CFadeAnimation().Init(0.3f, 1f);
                cRenderElement.RemoveAllAnimations();
                cRenderElement.AddAnimation(cFadeAnimation);
                SCSchemaManager.Instance.LoadGuideAnimationForElement(cRenderElement, "guide/attribute_tutorial_bounce", true, null);
            }
        }

        /// <summary>
        /// Does nothing for an unknown id or when there is no icon. The icon is removed from its
        /// parent, so the next AddWateringIcon builds a new one.
        /// </summary>
        public void RemoveWateringIcon(uint inObjectId)
        {
            SCGameObject gameObjectFromId = GetGameObjectFromId(inObjectId);
            if (gameObjectFromId != null)
            {
                CRenderElement renderElementRef = gameObjectFromId.GetRenderElementRef();
                CRenderElement cRenderElement = renderElementRef.ChildWithTag(95455);
                if (null != cRenderElement)
                {
                    cRenderElement.SetIsVisible(false);
                    cRenderElement.RemoveFromParent();
                }
            }
        }
    }
}
