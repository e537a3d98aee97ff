/*
 * Shows and removes callout indicators on game objects, places queued objects once their terrain
 * is unlocked, settles, hides, stores or terminates objects, and picks which object a tap selects.
 * Each Add*Icon call builds its callout once, as a tagged child of the object's render element,
 * then fades it in and loads a bounce guide animation onto it. The matching Remove call finds the
 * child by the same tag, hides it and detaches it. The placement, removal and selection methods
 * share mGameObjectManagerState and the mCurrentObject, mPreviousObject, mUpgradingObject and
 * mTempReplaceableObject references, and hold or drop them with Retain and Release. Draw order
 * comes from tile coordinates, with x plus y setting depth for main objects and sub-objects alike.
 */
using UnityEngine;
using System.Collections.Generic;

using Neuron;

namespace StarChef
{
    public partial class SCGameObjectManager
    {
        /// <summary>
        /// Shows a callout over the object carrying a helper's name. The name is the shortened
        /// friend name when inHelperId matches a known friend, otherwise inRestName. An unknown
        /// object id does nothing. A callout already found under SC_HELPER_INDICATOR_TAG is reused,
        /// so the name is only set when the callout is first built.
        /// </summary>
        public void AddHelperIcon(uint inObjectId, string inHelperId, string inRestName)
        {
            SCGameObject gameObject = GetGameObjectFromId(inObjectId);

            if (gameObject != null)
            {
                // Entity type and subtype are read only to choose the callout's vertical offset
                // below.
                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                SCGameEntityTypes entityType = gameEntity.GetEntityType();
                uint entitySubType = gameEntity.GetEntitySubType();

                CRenderElement gameItemRef = gameObject.GetRenderElementRef();
                CRenderElement indicatorRef = gameItemRef.ChildWithTag(SC_HELPER_INDICATOR_TAG, false);

                if (indicatorRef == null)
                {
                    // A fresh element is cloned and filled from the helper callout schema in the
                    // tilemap's render scene. The other callouts load help_callout or
                    // delivery_callout in the same way.
                    indicatorRef = SCUnityAnimationController.Instance().GetClonedRenderElement(false);

                    SCSchemaManager.Instance.LoadSceneSchemaForElement(indicatorRef, mTilemapScene.renderScene, "main_ui/helper_detail_callout");

                    indicatorRef.SetTag(SC_HELPER_INDICATOR_TAG);
                    // Starting hidden makes the IsVisible check further down false for a new
                    // callout, so every newly built callout goes through the fade-in block.
                    indicatorRef.SetIsVisible(false);
                    indicatorRef.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    indicatorRef.ClearGraphics();

                    // The callout sits one step above the object's item element. With no such
                    // child it falls back to 100 and gets z-order 101. Example: an item element at
                    // z 15 gives the callout z 16.
                    float zorder = 100;

                    CRenderElement itemGameEleRef = gameItemRef.ChildWithTag(SC_OBJECT_ITEM_ELE_TAG);

                    if (itemGameEleRef != null)
                    {
                        zorder = itemGameEleRef.GetZorder();
                    }

                    indicatorRef.SetZOrder(zorder + 1);

                    CPoint objScale = gameItemRef.GetScaleValue();

                    CPoint indicatorScale = CGeometry.CPointMake(1, 1);

                    // Only the sign of the object's scale is copied, at unit size. An object
                    // scaled (-1.5, 2) gives the callout (-1, 1), so the callout follows the
                    // object's flip but not its size.
                    indicatorScale.x = objScale.x > 0 ? 1 : -1;
                    indicatorScale.y = objScale.y > 0 ? 1 : -1;

                    indicatorRef.m_Container.SetScaleValue(indicatorScale);

                    CRect pos = indicatorRef.GetFrame();

                    // Centers the callout horizontally on the object's frame. An object 200 wide
                    // and a callout 120 wide give x = (200 - 120) / 2 = 40. The y value is a fixed
                    // negative offset set just below.
                    pos.origin.x = (gameItemRef.GetFrame().size.width - indicatorRef.GetFrame().size.width) / 2;


                    // Farm items of subtype 5 use -30. Every other object, farm subtype 4
                    // included, uses -40.
                    if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && entitySubType == 5)
                    {
                        pos.origin.y = -30;
                    }
                    else if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && entitySubType == 4)
                    {
                        pos.origin.y = -40;
                    }
                    else
                    {
                        pos.origin.y = -40;
                    }
                    

                    indicatorRef.SetFrame(pos);

                    // The name label is found by tag 11500 below the callout and styled with the
                    // help_callout_name text config before its text is set.
                    CTextImageElement nameLabel = indicatorRef.ChildWithTag<CTextImageElement>(11500, true);

                    SCTextConfigManager.Instance().ApplyConfigToTextElement(nameLabel, "help_callout_name");

                    nameLabel.SetShouldDisplayAsTexImage(true);

                    SCFriendInfo friendInfo = SCFriendInfoManager.Instance.GetFriendInfoWithUniqueId(inHelperId);

                    if (friendInfo != null)
                    {
                        // Friend names pass through MakeFriendNameShort. inRestName is shown
                        // unchanged.
                        string friendName = SCUtilities.MakeFriendNameShort(friendInfo.mFriendName);

                        nameLabel.SetText(friendName);
                    }
                    else
                    {
                        nameLabel.SetText(inRestName);
                    }

                    gameItemRef.AddChild(indicatorRef, false);

                    // Drops this method's reference to the clone once it has been added as a
                    // child. indicatorRef is still used below while the object's element holds it.
                    indicatorRef.Release();
                }
                
                // Runs for both a new and an existing callout. A callout that is already visible
                // is left alone, so repeated calls do not restart its fade or bounce.
                if (indicatorRef != null)
                {
                    if (indicatorRef.IsVisible() == false)
                    {
                        indicatorRef.SetIsVisible(true);
                        indicatorRef.SetAlpha(0.0f);

                        // Any running animations are removed first, then the fade built from 0.3
                        // and 1.0 is added on top of the alpha of 0 set above, and the bounce
                        // guide animation is loaded.
                        CFadeAnimation fade = new CFadeAnimation().Init(0.3f, 1.0f);

                        indicatorRef.RemoveAllAnimations();

                        indicatorRef.AddAnimation(fade);

                        SCSchemaManager.Instance.LoadGuideAnimationForElement(indicatorRef, "guide/attribute_tutorial_bounce", true);
                    }
                }
            }
        }

        /// <summary>
        /// Hides and detaches the helper-name callout. An unknown object id, or an object without
        /// that callout, is a no-op. Because the child is detached, a later AddHelperIcon finds no
        /// callout and builds a new one.
        /// </summary>
        public void RemoveHelperIcon(uint inObjectId)
        {
            SCGameObject gameObject = GetGameObjectFromId(inObjectId);

            if (gameObject != null)
            {
                CRenderElement gameItemRef = gameObject.GetRenderElementRef();
                CRenderElement indicatorRef = gameItemRef.ChildWithTag(SC_HELPER_INDICATOR_TAG, false);

                if (indicatorRef != null)
                {
                    indicatorRef.SetIsVisible(false);
                    indicatorRef.RemoveFromParent();
                }
            }
        }

        /// <summary>
        /// Shows the generic help callout over the object. The SC_HELP_INDICATOR_TAG tag is shared
        /// with both catering callouts. If any of them is already attached, it is reused and only
        /// re-shown, not rebuilt from this schema.
        /// </summary>
        public void AddHelpIcon(uint inObjectId, int inType)
        {
            SCGameObject gameObject = GetGameObjectFromId(inObjectId);

            if (gameObject != null)
            {
                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                SCGameEntityTypes entityType = gameEntity.GetEntityType();
                uint entitySubType = gameEntity.GetEntitySubType();

                CRenderElement gameItemRef = gameObject.GetRenderElementRef();
                CRenderElement indicatorRef = gameItemRef.ChildWithTag(SC_HELP_INDICATOR_TAG);

                if (indicatorRef == null)
                {
                    indicatorRef = SCUnityAnimationController.Instance().GetClonedRenderElement(false);

                    SCSchemaManager.Instance.LoadSceneSchemaForElement(indicatorRef, mTilemapScene.renderScene, "main_ui/help_callout");

                    indicatorRef.SetTag(SC_HELP_INDICATOR_TAG);
                    indicatorRef.SetIsVisible(false);
                    indicatorRef.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    indicatorRef.ClearGraphics();

                    // Same z-order rule as the helper callout: one above the item element, or 101
                    // when that element is absent.
                    float zorder = 100;

                    CRenderElement itemGameEleRef = gameItemRef.ChildWithTag(SC_OBJECT_ITEM_ELE_TAG);

                    if (itemGameEleRef != null)
                    {
                        zorder = itemGameEleRef.GetZorder();
                    }

                    indicatorRef.SetZOrder(zorder + 1);

                    CRect pos = indicatorRef.GetFrame();

                    pos.origin.x = (gameItemRef.GetFrame().size.width - indicatorRef.GetFrame().size.width) / 2;

                    // Farm item subtype 5 sits at -30, all other objects at -40. Unlike the helper
                    // callout, the scale sign is not copied here.
                    if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && entitySubType == 5)
                    {
                        pos.origin.y = -30;
                    }
                    else if (entityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems && entitySubType == 4)
                    {
                        pos.origin.y = -40;
                    }
                    else
                    {
                        pos.origin.y = -40;
                    }
                    
                    
                    indicatorRef.SetFrame(pos);

                    gameItemRef.AddChild(indicatorRef, false);

                    indicatorRef.Release();
                }
                if (indicatorRef != null)
                {
                    if (indicatorRef.IsVisible() == false)
                    {
                        indicatorRef.SetIsVisible(true);
                        indicatorRef.SetAlpha(0.0f);

                        CFadeAnimation fade = new CFadeAnimation().Init(0.3f, 1.0f);

                        indicatorRef.RemoveAllAnimations();

                        indicatorRef.AddAnimation(fade);

                        SCSchemaManager.Instance.LoadGuideAnimationForElement(indicatorRef, "guide/attribute_tutorial_bounce", true);
                    }
                }
            }
        }

        /// <summary>
        /// Removes whatever child carries SC_HELP_INDICATOR_TAG. That child may have been built by
        /// AddHelpIcon or by either catering method, since all three use that tag.
        /// </summary>
        public void RemoveHelpIcon(uint inObjectId)
        {
            SCGameObject gameObject = GetGameObjectFromId(inObjectId);

            if (gameObject != null)
            {
                CRenderElement gameItemRef = gameObject.GetRenderElementRef();
                CRenderElement indicatorRef = gameItemRef.ChildWithTag(SC_HELP_INDICATOR_TAG, false);

                if (indicatorRef != null)
                {
                    indicatorRef.SetIsVisible(false);
                    indicatorRef.RemoveFromParent();
                }
            }
        }

        /// <summary>
        /// Shows the delivery callout, centered, at a fixed y of -40. It shares
        /// SC_HELP_INDICATOR_TAG with AddHelpIcon and AddCateringReadyToDeliverIcon, so an existing
        /// callout from either of them is reused unchanged.
        /// </summary>
        public void AddCateringHelpIcon(uint inObjectId, int inType)
        {
            SCGameObject gameObject = GetGameObjectFromId(inObjectId);

            if (gameObject != null)
            {
                CRenderElement gameItemRef = gameObject.GetRenderElementRef();
                CRenderElement indicatorRef = gameItemRef.ChildWithTag(SC_HELP_INDICATOR_TAG);

                if (indicatorRef == null)
                {
                    indicatorRef = SCUnityAnimationController.Instance().GetClonedRenderElement(false);

                    SCSchemaManager.Instance.LoadSceneSchemaForElement(indicatorRef, mTilemapScene.renderScene, "main_ui/delivery_callout");

                    indicatorRef.SetTag(SC_HELP_INDICATOR_TAG);
                    indicatorRef.SetIsVisible(false);
                    indicatorRef.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    indicatorRef.ClearGraphics();

                    float zorder = 100;

                    CRenderElement itemGameEleRef = gameItemRef.ChildWithTag(SC_OBJECT_ITEM_ELE_TAG);

                    if (itemGameEleRef != null)
                    {
                        zorder = itemGameEleRef.GetZorder();
                    }

                    indicatorRef.SetZOrder(zorder + 1);

                    CRect pos = indicatorRef.GetFrame();

                    pos.origin.x = (gameItemRef.GetFrame().size.width - indicatorRef.GetFrame().size.width) / 2;
                    pos.origin.y = -40;

                    indicatorRef.SetFrame(pos);

                    gameItemRef.AddChild(indicatorRef, false);

                    indicatorRef.Release();
                }
                if (indicatorRef != null)
                {
                    if (indicatorRef.IsVisible() == false)
                    {
                        indicatorRef.SetIsVisible(true);
                        indicatorRef.SetAlpha(0.0f);

                        CFadeAnimation fade = new CFadeAnimation().Init(0.3f, 1.0f);

                        indicatorRef.RemoveAllAnimations();

                        indicatorRef.AddAnimation(fade);

                        SCSchemaManager.Instance.LoadGuideAnimationForElement(indicatorRef, "guide/attribute_tutorial_bounce", true);
                    }
                }
            }
        }

        /// <summary>
        /// Has the same effect as RemoveHelpIcon and RemoveCateringReadyToDeliverIcon. Each of them
        /// hides and detaches the child tagged SC_HELP_INDICATOR_TAG.
        /// </summary>
        public void RemoveCateringHelpIcon(uint inObjectId)
        {
            SCGameObject gameObject = GetGameObjectFromId(inObjectId);

            if (gameObject != null)
            {
                CRenderElement gameItemRef = gameObject.GetRenderElementRef();
                CRenderElement indicatorRef = gameItemRef.ChildWithTag(SC_HELP_INDICATOR_TAG, false);

                if (indicatorRef != null)
                {
                    indicatorRef.SetIsVisible(false);
                    indicatorRef.RemoveFromParent();
                }
            }
        }

        /// <summary>
        /// Builds the delivery callout like AddCateringHelpIcon but swaps the icon child's image
        /// for the ready-to-deliver picture. Because of the shared tag, calling this while a help
        /// or plain delivery callout is attached only re-shows that callout without changing its
        /// image. Remove it first to get the ready image.
        /// </summary>
        public void AddCateringReadyToDeliverIcon(uint inObjectId)
        {
            SCGameObject gameObject = GetGameObjectFromId(inObjectId);

            if (gameObject != null)
            {
                CRenderElement gameItemRef = gameObject.GetRenderElementRef();
                CRenderElement indicatorRef = gameItemRef.ChildWithTag(SC_HELP_INDICATOR_TAG);

                if (indicatorRef == null)
                {
                    indicatorRef = SCUnityAnimationController.Instance().GetClonedRenderElement(false);

                    SCSchemaManager.Instance.LoadSceneSchemaForElement(indicatorRef, mTilemapScene.renderScene, "main_ui/delivery_callout");

                    indicatorRef.SetTag(SC_HELP_INDICATOR_TAG);
                    indicatorRef.SetIsVisible(false);
                    indicatorRef.SetColor(SCDefaults.SC_CLEAR_COLOR);
                    indicatorRef.ClearGraphics();

                    int zorder = 100;

                    CRenderElement itemGameEleRef = gameItemRef.ChildWithTag(SC_OBJECT_ITEM_ELE_TAG);

                    if (itemGameEleRef != null)
                    {
                        zorder = itemGameEleRef.GetZorder();
                    }

                    indicatorRef.SetZOrder(zorder + 1);

                    CRect pos = indicatorRef.GetFrame();

                    pos.origin.x = (gameItemRef.GetFrame().size.width - indicatorRef.GetFrame().size.width) / 2;
                    pos.origin.y = -40;

                    indicatorRef.SetFrame(pos);

                    // The icon child is looked up by tag 9818. If the schema has no such child,
                    // the callout keeps its schema image.
                    CRenderElement callOutIcon = indicatorRef.ChildWithTag(9818);

                    if(callOutIcon != null)
                    {
                        // The element's graphics list is cleared, refilled with the single ready
                        // image path, and passed back through SetGraphics.
                        List<string> graphics = callOutIcon.GetGraphics();
                        graphics.Clear();
                        graphics.Add("assets/images/ui_graphics/catering_scene/catering_van_done.png");

                        callOutIcon.SetGraphics(graphics);
                    }

                    gameItemRef.AddChild(indicatorRef, false);

                    indicatorRef.Release();
                }
                if (indicatorRef != null)
                {
                    if (indicatorRef.IsVisible() == false)
                    {
                        indicatorRef.SetIsVisible(true);
                        indicatorRef.SetAlpha(0.0f);

                        CFadeAnimation fade = new CFadeAnimation().Init(0.3f, 1.0f);

                        indicatorRef.RemoveAllAnimations();

                        indicatorRef.AddAnimation(fade);

                        SCSchemaManager.Instance.LoadGuideAnimationForElement(indicatorRef, "guide/attribute_tutorial_bounce", true);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same tag lookup as the other help removals, so it also clears a help or plain
        /// delivery callout.
        /// </summary>
        public void RemoveCateringReadyToDeliverIcon(uint inObjectId)
        {
            SCGameObject gameObject = GetGameObjectFromId(inObjectId);

            if (gameObject != null)
            {
                CRenderElement gameItemRef = gameObject.GetRenderElementRef();
                CRenderElement indicatorRef = gameItemRef.ChildWithTag(SC_HELP_INDICATOR_TAG, false);

                if (indicatorRef != null)
                {
                    indicatorRef.SetIsVisible(false);
                    indicatorRef.RemoveFromParent();
                }
            }
        }

        /// <summary>
        /// Returns true when an entry with this entity id is already in mLockedObjects. An id of 0
        /// always returns false. mDefaultObjects is not searched.
        /// </summary>
        public bool IsObjectAddedToDefaultList(uint inEntityId)
        {
            bool isAddedToDefaultList = false;

            if (inEntityId > 0)
            {
                for (int i = 0; i < mLockedObjects.Count; i++)
                {
                    uint objID = mLockedObjects[i].mEntityId;

                    if (objID == inEntityId)
                    {
                        isAddedToDefaultList = true;

                        break;
                    }
                }
            }

            return isAddedToDefaultList;
        }

        /// <summary>
        /// Queues an object in mLockedObjects so that UnlockObjectsFromDefaultList places it once
        /// its tile is unlocked. Id 0 is ignored. Duplicates are not checked here;
        /// IsObjectAddedToDefaultList answers whether an id is already queued.
        /// </summary>
        public void AddObjectToDefaultList(uint inEntityId, CPoint inObjectPos, bool isRotated)
        {
            if (inEntityId > 0)
            {
                SCLockedObject obj = new SCLockedObject();

                obj.mEntityId = inEntityId;
                obj.mObjectPos = inObjectPos;
                obj.mIsRotated = isRotated;

                mLockedObjects.Add(obj);
            }
        }

        /// <summary>
        /// Stores the same kind of record as AddObjectToDefaultList, but in mDefaultObjects.
        /// UnlockObjectsFromDefaultList handles that list only after terrain group 20 is unlocked,
        /// and only while the entity is neither placed on the map nor in stock.
        /// </summary>
        public void AddRejectedObjectToDefaultList(uint inEntityId, CPoint inObjectPos, bool isRotated)
        {
            if (inEntityId > 0)
            {
                SCLockedObject obj = new SCLockedObject();

                obj.mEntityId = inEntityId;
                obj.mObjectPos = inObjectPos;
                obj.mIsRotated = isRotated;

                mDefaultObjects.Add(obj);
            }
        }

        /// <summary>
        /// Places queued objects on the map. Entries are never removed from either list; placement
        /// is tracked through each entry's mIsAdded flag.
        /// </summary>
        public void UnlockObjectsFromDefaultList()
        {
            SCGameObject gameObject = null;

            for (int i = 0; i < mLockedObjects.Count; i++)
            {
                SCLockedObject obj = mLockedObjects[i];

                CPoint objPos = obj.mObjectPos;

                // A locked entry is placed once its tile coordinate is unlocked and it is not yet
                // marked added. If object creation returns null, mIsAdded stays false and the
                // entry is tried again on the next call.
                if (SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(objPos) && obj.mIsAdded == false)
                {
                    uint entityId = obj.mEntityId;

                    bool isRotated = obj.mIsRotated;

                    SCGameEntityTypes gameEntityType = SCGameEntity.GetGameEntityType(entityId);

                    // The object is created at its stored tile and flipped as recorded. It then
                    // gets its wall and floor group and pattern ids and is placed. The local
                    // reference is released after PlaceGameObject has run.
                    gameObject = GetNewTiledGameObject(obj.mObjectPos, gameEntityType, entityId, 0, SCGameObjectStates.eSCGameObjectStateZero, false);

                    if (gameObject != null)
                    {
                        gameObject.SetIsObjectFlipped(isRotated);

                        SCUserStateManager.Instance.CheckAndAddGroupIDIfWallAndFloor(gameObject);
                        SCUserStateManager.Instance.AddBasePatternIDIfWallAndFloor(gameObject);

                        Instance.PlaceGameObject(gameObject, true);

                        gameObject.Release();
                        gameObject = null;

                        obj.mIsAdded = true;
                    }
                }
            }

            // Default entries are considered only once terrain group 20 is unlocked.
            if (SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(20))
            {
                for(int i = 0; i < mDefaultObjects.Count; i++)
                {
                    SCLockedObject defObj = mDefaultObjects[i];

                    CPoint objPos = defObj.mObjectPos;

                    uint entityId = defObj.mEntityId;

                    bool isRotated = defObj.mIsRotated;

                    int placedObjCount = GetGameObjectsOfEntityId(entityId).Count;
                    int placedObjFromStoreCount = SCGameStateManager.Instance.GetCountInStock((int)entityId);

                    // mIsAdded is recomputed on every call rather than kept. An entity counts as
                    // added when at least one instance is on the map or at least one is in stock.
                    // Example: 0 placed and 0 in stock gives false, so it is placed again; 0
                    // placed and 1 in stock gives true and it is skipped.
                    defObj.mIsAdded = placedObjCount > 0 || placedObjFromStoreCount > 0;

                    if (defObj.mIsAdded == false)
                    {
                        SCGameEntityTypes gameEntityType = SCGameEntity.GetGameEntityType(entityId);

                        gameObject = GetNewTiledGameObject(defObj.mObjectPos, gameEntityType, entityId, 0, SCGameObjectStates.eSCGameObjectStateZero, false);

                        if (gameObject != null)
                        {
                            gameObject.SetIsObjectFlipped(isRotated);

                            SCUserStateManager.Instance.CheckAndAddGroupIDIfWallAndFloor(gameObject);
                            SCUserStateManager.Instance.AddBasePatternIDIfWallAndFloor(gameObject);

                            Instance.PlaceGameObject(gameObject, true);

                            gameObject.Release();
                            gameObject = null;

                            defObj.mIsAdded = true;
                        }

                        // Runs for every entry not yet added, even when creating the object
                        // failed.
                        GetTileMapScene().UpdateOrderWheelOnTerrain();
                    }
                }
            }
        }

        /// <summary>
        /// Sets an object's draw order from its tile. The tile coordinate is converted to a
        /// position and back to a tile coordinate, then z = x + y minus the smaller of the item's
        /// width and height. Example: tile (5, 7) and a 2 by 3 item give 12 - 2 = 10. The entity
        /// must be an SCUtilityItem for the cast to succeed.
        /// </summary>
        public void SetZOrderToCurrentPositionOfObject(SCGameObject inGameObject)
        {
            CTileMap tileMap = mTilemapScene.GetTileMapInfo();

            CPoint pos = tileMap.PositionForTileCoord(inGameObject.GetTilePosition());

            CPoint tilePos = tileMap.TileCoordForPosition(pos);

            CRenderElement gameItemRef = inGameObject.GetRenderElementRef();

            CSize itemDim = ((SCUtilityItem)inGameObject.GetGameEntityRef()).GetDimension();

            gameItemRef.SetZOrder((int)(tilePos.y + tilePos.x - ((itemDim.width > itemDim.height) ? itemDim.height : itemDim.width)));

            // Sub-objects get z = x + y of their own tile, without the size adjustment. For
            // decorative subtypes 1, 34 and 6, the tile is shifted by the sub-item's place offset.
            // Example: a main object at (5, 7) with an offset of (1, 0) gives 13, above the 10 of
            // a 2 by 2 main item.
            List<uint> subObjects = inGameObject.GetSubObjects();

            if (subObjects.Count > 0)
            {
                SCUtilityItem mainUtilityItem = inGameObject.GetGameEntityRef() as SCUtilityItem;

                if (mainUtilityItem != null)
                {
                    for (int i = 0; i < subObjects.Count; i++)
                    {
                        SCGameObject gameObject = GetGameObjectFromId(subObjects[i]);

                        if (gameObject != null)
                        {
                            CPoint subItemPos = tilePos;

                            if (mainUtilityItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                            {
                                if (mainUtilityItem.GetEntitySubType() == 1 || mainUtilityItem.GetEntitySubType() == 34 || mainUtilityItem.GetEntitySubType() == 6)
                                {
                                    // A sub-item index outside the sub-item list keeps the main
                                    // tile, so that sub-object gets the main object's plain x + y.
                                    if (0 <= gameObject.GetIndexOfSubItem() && gameObject.GetIndexOfSubItem() < mainUtilityItem.GetSubItems().Count)
                                    {
                                        SCSubItemInfo subItemInfo = mainUtilityItem.GetSubItems()[gameObject.GetIndexOfSubItem()];

                                        subItemPos.x += subItemInfo.mItemPlace.x;
                                        subItemPos.y += subItemInfo.mItemPlace.y;
                                    }
                                }
                            }

                            gameObject.GetRenderElementRef().SetZOrder((int)(subItemPos.y + subItemPos.x));
                        }
                    }
                }
            }

            // The layer sort runs last, after every z-order has been set.
            SortElementLayerForObject(inGameObject);
        }

        /// <summary>
        /// What this does depends on mGameObjectManagerState. In NewObject state the object is
        /// taken off the map and any mUpgradingObject is restored. In every other state the object
        /// is not removed. Instead it is settled at its current tile with frame, flip, sub-objects
        /// and z-order recomputed, and returned to idle.
        /// </summary>
        public void RemoveGameObject(SCGameObject inGameObject)
        {
            if (inGameObject != null)
            {
                SCTiledGameEntity gameEntity = (SCTiledGameEntity)inGameObject.GetGameEntityRef();

                if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject)
                {
                    // EnableIfAnyObjectsDisable runs first. The object is then detached from its
                    // layer and unregistered.
                    EnableIfAnyObjectsDisable(gameEntity);

                    SCObjectLayerManager.Instance.DetachObjectFomLayer(inGameObject.GetObjectID());

                    UnregisterGameObject(inGameObject);

                    // If the object being dropped is the current one, ResetGameState moves the
                    // manager from NewObject back to Idle.
                    if (mCurrentObject.GetObjectID() == inGameObject.GetObjectID())
                    {
                        ResetGameState();
                    }

                    // A set mUpgradingObject is unhidden and reattached. Decorative subtypes 1 and
                    // 34 also show their customers again and are registered as tables. The field
                    // is then cleared.
                    if (mUpgradingObject != null)
                    {
                        UnHideGameObject(mUpgradingObject);

                        SCGameEntity entity = mUpgradingObject.GetGameEntityRef();
                        if (entity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                        {
                            if (entity.GetEntitySubType() == 1 || entity.GetEntitySubType() == 34)
                            {
                                mUpgradingObject.ShowCustomersOnTable();
                                SCRestaurentManager.Instance.RegisterTable(mUpgradingObject.GetObjectID());
                            }
                        }

                        mUpgradingObject = null;
                    }
                }
                else
                {
                    // tilePos is the tile coordinate the tile map derives back from the object's
                    // tile position. Every frame and z-order below uses it.
                    CTileMap tileMap = mTilemapScene.GetTileMapInfo();

                    CPoint pos = tileMap.PositionForTileCoord(inGameObject.GetTilePosition());

                    CPoint tilePos = tileMap.TileCoordForPosition(pos);

                    // Wall decoratives and pillars re-evaluate their flip for this tile, passing
                    // in their current flip.
                    if (GetIsEntityIsWallDecorativeOrPillar(gameEntity) == true)
                    {
                        inGameObject.SetIsObjectFlipped(ShouldCurrentObjectBeFlipped(inGameObject, tilePos, inGameObject.GetIsObjectFlipped()));
                    }

                    inGameObject.UpdateRedesignInitialState();

                    // The cell frame comes from the tile map's Objects layer, for this tile,
                    // entity and object state.
                    CRect frame = GetCellFrame(tileMap,
                                                "Objects",
                                                (uint)tilePos.x,
                                                (uint)tilePos.y,
                                                (SCTiledGameEntity)inGameObject.GetGameEntityRef(),
                                                (int)inGameObject.GetObjectState());

                    // Updating the Frame..
                    inGameObject.GetRenderElementRef().SetFrame(frame);

                    // This x + y z-order does not last: SetZOrderToCurrentPositionOfObject further
                    // down replaces it with the size-adjusted value.
                    inGameObject.GetRenderElementRef().SetZOrder((int)(tilePos.x + tilePos.y));

                    // Sub-object frames use state 0. Decorative subtypes 1 and 34 shift the
                    // sub-object by the sub-item's place offset; subtype 6 is not shifted here,
                    // unlike in SetZOrderToCurrentPositionOfObject.
                    List<uint> subObjects = inGameObject.GetSubObjects();

                    if (subObjects.Count > 0)
                    {
                        SCUtilityItem mainUtilityItem = (SCUtilityItem)inGameObject.GetGameEntityRef();

                        for (int i = 0; i < subObjects.Count; i++)
                        {
                            SCGameObject gameObject = GetGameObjectFromId(subObjects[i]);

                            CPoint subItemPos = tilePos;

                            if (mainUtilityItem.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                            {
                                if (mainUtilityItem.GetEntitySubType() == 1 || mainUtilityItem.GetEntitySubType() == 34)
                                {
                                    SCSubItemInfo subItemInfo = mainUtilityItem.GetSubItems()[gameObject.GetIndexOfSubItem()];

                                    subItemPos.x += subItemInfo.mItemPlace.x;
                                    subItemPos.y += subItemInfo.mItemPlace.y;
                                }
                            }

                            CRect subItemFrame = GetCellFrame(tileMap,
                                                                "Objects",
                                                                (uint)subItemPos.x,
                                                                (uint)subItemPos.y,
                                                                (SCTiledGameEntity)gameObject.GetGameEntityRef(),
                                                                0);

                            gameObject.GetRenderElementRef().SetFrame(subItemFrame);

                            gameObject.GetRenderElementRef().SetZOrder((int)(subItemPos.y + subItemPos.x));
                        }
                    }

                    SortElementLayerForObject(inGameObject);

                    EnableIfAnyObjectsDisable(gameEntity);

                    // The object ends in idle design state, and the rearrange selection flag is
                    // cleared.
                    inGameObject.SetObjectDesignState(SCGameObjectDesignStates.eSCGameObjectStateIdle);

                    mIsSelectedToRearrange = false;

                    // PlaceItemAtCurrentPosition runs before the z-order is recomputed and before
                    // the object is reattached to its layer.
                    inGameObject.PlaceItemAtCurrentPosition();
                    SetZOrderToCurrentPositionOfObject(inGameObject);

                    SCObjectLayerManager.Instance.AttachObjectToLayer(inGameObject);

                    // Objects that have graphics hide their base element and drop that element's
                    // children.
                    if (inGameObject.GetRenderElementRef().GetGraphics().Count > 0)
                    {
                        CRenderElement itemElementRef = inGameObject.GetRenderElementRef().ChildWithTag(SC_OBJECT_BASE_ELE_TAG);
                        if (itemElementRef != null)
                        {
                            itemElementRef.SetIsVisible(false);
                            itemElementRef.RemoveAllChilds(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the object from its layer, then hides it and every sub-object that still
        /// resolves to a game object. Nothing is unregistered, so UnHideGameObject undoes it.
        /// </summary>
        public void HideGameObject(SCGameObject inGameObject)
        {
            if (inGameObject != null)
            {
                SCObjectLayerManager.Instance.DetachObjectFomLayer(inGameObject.GetObjectID());

                inGameObject.GetRenderElementRef().SetIsVisible(false);

                List<uint> subObjects = inGameObject.GetSubObjects();

                for (int i = 0; i < subObjects.Count; i++)
                {
                    SCGameObject subObject = GetGameObjectFromId(subObjects[i]);

                    if (subObject != null)
                    {
                        subObject.GetRenderElementRef().SetIsVisible(false);
                    }
                }
            }
        }

        public void UnHideGameObject(SCGameObject inGameObject)
        {
            if (inGameObject != null)
            {
                // Reattaches the object to its layer first, then shows it and each sub-object that
                // resolves.
                SCObjectLayerManager.Instance.AttachObjectToLayer(inGameObject);

                inGameObject.GetRenderElementRef().SetIsVisible(true);

                List<uint> subObjects = inGameObject.GetSubObjects();

                for (int i = 0; i < subObjects.Count; i++)
                {
                    SCGameObject subObject = GetGameObjectFromId(subObjects[i]);

                    if (subObject != null)
                    {
                        subObject.GetRenderElementRef().SetIsVisible(true);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the object from its layer, then frees it. An object not in mGameObjectsMap is
        /// released here. A registered object goes to UnregisterGameObject instead.
        /// </summary>
        public void TerminateGameObject(SCGameObject inGameObject)
        {
            if (inGameObject != null)
            {
                SCObjectLayerManager.Instance.DetachObjectFomLayer(inGameObject.GetObjectID());

                if (mGameObjectsMap.ContainsKey(inGameObject.GetObjectID()) == false)
                {
                    inGameObject.Release();
                }
                else
                {
                    UnregisterGameObject(inGameObject);
                }
            }
        }

        /// <summary>
        /// Moves an object into the store. It plays the add-to-store animation, adds one to the
        /// entity's stock count, and for most entities hides and detaches the object.
        /// </summary>
        private void StoreGameObject(SCGameObject inGameObject)
        {
            if (inGameObject != null)
            {
                SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

                CRenderElement gameItemRef = inGameObject.GetRenderElementRef();

                // The touch rect is converted to UI coordinates, so the animation starts where the
                // object is drawn.
                uiScene.ShowAddingToStoreAnimation(SCUserInterfaceManager.Instance().GetUIRect(gameItemRef.GetTouchRect()), inGameObject);

                // Retaining as we are using the same object for Animation..
                inGameObject.Retain();

                SCGameEntity gameEntity = inGameObject.GetGameEntityRef();

                uint entitySubType = gameEntity.GetEntitySubType();

                // Decorative subtypes 4, 5, 17, 15, 28 and 26 skip the hide, detach and
                // SetMovedToStore steps. Every other entity goes through them, decorative or not.
                // Stock still increases by one in both cases.
                if (gameEntity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeDecorative || ((entitySubType != 4)
                    && (entitySubType != 5)
                    && (entitySubType != 17)
                    && (entitySubType != 15)
                    && (entitySubType != 28)
                    && (entitySubType != 26)))
                {
                    gameItemRef.SetIsVisible(false);

                    SCObjectLayerManager.Instance.DetachObjectFomLayer(inGameObject.GetObjectID());

                    inGameObject.SetMovedToStore();
                }

                SCGameStateManager.Instance.AddToStock((int)gameEntity.GetEntityID(), 1);

                // Decorative subtype 24 also calls EnableAllObjects after being stored.
                if (gameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative && entitySubType == 24)
                {
                    EnableAllObjects();
                }
            }
        }

        /// <summary>
        /// Only plays the store animation for the given entity at inFrame. No stock count or object
        /// state changes here.
        /// </summary>
        public void StoreReplaceableGameObject(CRect inFrame, SCGameEntity inGameEntity)
        {
            SCUserInterfaceScene uiScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

            uiScene.ShowAddingToStoreAnimationForReplaceableGameObject(inFrame, inGameEntity);
        }

        /// <summary>
        /// Terminates the stored object unless it is decorative with subtype 4, 5, 17, 15, 28, 26,
        /// 2, 3, 16, 14, 27 or 25; those are left alone. The first six are the subtypes that
        /// StoreGameObject leaves visible.
        /// </summary>
        public void RemoveStoredGameObject(SCGameObject inGameObject)
        {
            if (inGameObject != null)
            {
                SCGameEntity gameEntity = inGameObject.GetGameEntityRef();

                uint entitySubType = gameEntity.GetEntitySubType();

                if (gameEntity.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeDecorative || ((entitySubType != 4)
                    && (entitySubType != 5)
                    && (entitySubType != 17)
                    && (entitySubType != 15)
                    && (entitySubType != 28)
                    && (entitySubType != 26)
                    && (entitySubType != 2)
                    && (entitySubType != 3)
                    && (entitySubType != 16)
                    && (entitySubType != 14)
                    && (entitySubType != 27)
                    && (entitySubType != 25)))
                {
                    TerminateGameObject(inGameObject);
                }
            }
        }

        /// <summary>
        /// Acts only in NewObject state. Any other state is kept as it is.
        /// </summary>
        public void ResetGameState()
        {
            if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject)
            {
                SetCurrentGameState(SCGameObjectManagerStates.Idle, SCGameObjectManagerNewObjectType.Rearrange);
            }
        }

        /// <summary>
        /// Sets both the state and the new-object type. A call that passes only a state resets the
        /// type to Rearrange.
        /// </summary>
        public void SetCurrentGameState(SCGameObjectManagerStates inGameObjectManagerState, SCGameObjectManagerNewObjectType inGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.Rearrange)
        {
            mGameObjectManagerState = inGameObjectManagerState;
            mGameObjectManagerNewObjectType = inGameObjectManagerNewObjectType;
        }

        /// <summary>
        /// Releases the manager's reference to the current object and clears the field. Does
        /// nothing when there is no current object.
        /// </summary>
        public void ResetCurrentObject()
        {
            if (mCurrentObject != null)
            {
                mCurrentObject.Release();
                mCurrentObject = null;
            }
        }

        /// <summary>
        /// Decides which object a tap on inObjectID selects, based on mGameObjectManagerState, and
        /// updates selection state along the way. Returns null when nothing should be selected,
        /// including for any state not handled below.
        /// </summary>
        public SCGameObject SelectAndGetObjectWithID(uint inObjectID)
        {
            SCGameObject retObject = null;

            // ReArrange state: tapping a different object moves the current one into
            // mPreviousObject, retained, after releasing the old previous object. The tapped
            // object is returned, with the Rearrange or Replace type chosen by whether its entity
            // can be rearranged. mCurrentObject itself is not changed here.
            if (mGameObjectManagerState == SCGameObjectManagerStates.ReArrange)
            {
                if (CanRearrangeSelectedObject(inObjectID))
                {
                    if (mCurrentObject == null || (mCurrentObject != null && mCurrentObject.GetObjectID() != inObjectID))
                    {
                        if (mCurrentObject != null)
                        {
                            if (mPreviousObject != null)
                            {
                                mPreviousObject.Release();
                                mPreviousObject = null;
                            }

                            mPreviousObject = mCurrentObject;
                            mPreviousObject.Retain();
                        }

                        mIsSelectedToRearrange = false;

                        retObject = GetGameObjectFromId(inObjectID);

                        if (retObject != null && retObject.GetGameEntityRef().GetCanRearrange() == true)
                        {
                            mGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.Rearrange;

                            mCanReplaceObject = false;
                        }
                        else if (retObject != null && retObject.GetGameEntityRef().GetCanRearrange() == false)
                        {
                            mGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.Replace;

                            mCanReplaceObject = false;
                        }
                        else
                        {
                            // An id that does not resolve to an object hides the placement control
                            // and shows the redesign scene, and null is returned.
                            SCUserInterfaceManager.Instance().HidePlacementControlAndShowRedesignScene();
                        }
                    }
                    else if (mCurrentObject.GetObjectID() == inObjectID)
                    {
                        // Tapping the current object again sets mIsTappedCurrentObject. A current
                        // object that cannot be rearranged is also handed to
                        // SelectedReplacableObject.
                        mIsTappedCurrentObject = true;
                        retObject = mCurrentObject;

                        if (retObject != null && retObject.GetGameEntityRef().GetCanRearrange() == false)
                        {
                            SelectedReplacableObject(retObject.GetObjectID());
                        }
                    }
                }
                else
                {
                    // When the tapped object cannot be rearranged, the selection stays on the
                    // current object.
                    retObject = mCurrentObject;
                }
            }
            else if (mGameObjectManagerState == SCGameObjectManagerStates.Idle)
            {
                // Idle state: a plain lookup by id, with no change to selection state.
                retObject = GetGameObjectFromId(inObjectID);
            }
            else if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Replace)
            {
                // Replace mode: mCanReplaceObject becomes true only when the tapped object is the
                // current one.
                mCanReplaceObject = false;

                if (mCurrentObject != null && mCurrentObject.GetObjectID() == inObjectID)
                {
                    retObject = mCurrentObject;

                    mCanReplaceObject = true;
                }
                else
                {
                    // For a valid replacement target, the current object is kept in
                    // mTempReplaceableObject with its own reference. The target is returned, or
                    // null if its entity can be rearranged.
                    if (IsObjectValidForReplacement(inObjectID))
                    {
                        if (mCurrentObject != null)
                        {
                            mTempReplaceableObject = mCurrentObject;
                            mTempReplaceableObject.Retain();
                        }

                        retObject = GetGameObjectFromId(inObjectID);

                        if (retObject != null)
                        {
                            if (retObject.GetGameEntityRef().GetCanRearrange() == true)
                            {
                                retObject = null;
                            }
                        }
                    }
                    else
                    {
                        retObject = GetGameObjectFromId(inObjectID);

                        if (retObject != null)
                        {
                            if (retObject.GetGameEntityRef().GetCanRearrange() == true
                               || retObject.GetGameEntityRef().GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeSpecial)
                            {
                                retObject = null;
                            }
                        }

                        // For a target that is not valid for replacement, the current object is
                        // returned.
                        retObject = mCurrentObject;
                    }
                }
            }
            else if (mGameObjectManagerState == SCGameObjectManagerStates.NewObject && mGameObjectManagerNewObjectType == SCGameObjectManagerNewObjectType.Rearrange)
            {
                // Rearranging a new object: the current object stays selected whatever is tapped,
                // and a tap on it sets mIsTappedCurrentObject.
                if (mCurrentObject != null)
                {
                    if (mCurrentObject.GetObjectID() == inObjectID)
                    {
                        mIsTappedCurrentObject = true;
                    }

                    retObject = mCurrentObject;
                }
            }
            else if (mGameObjectManagerState == SCGameObjectManagerStates.Continues)
            {
                // Continues state: returns the current object when the tap hits it, otherwise the
                // tapped object looked up by id, which is null for an unknown id.
                retObject = mCurrentObject;

                if (mCurrentObject == null || mCurrentObject.GetObjectID() != inObjectID)
                {
                    retObject = GetGameObjectFromId(inObjectID);
                }
            }

            return retObject;
        }
    }
}
