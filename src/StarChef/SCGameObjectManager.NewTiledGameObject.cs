/*
 * Builds, or reuses, the scene game object for a tiled entity at one tile coordinate and hangs its
 * render element under a named tile-map layer. The one method looks up the entity and branches on
 * the entity's own type and subtype: floor-like decorative subtypes, terrain and outside traffic,
 * store and special, parking lot parts, and everything else. Each branch either builds a fresh
 * render element or takes the element of the game object already held in the store map. It then
 * places the element, sets z-order and visibility from terrain unlock state, creates or
 * re-initialises the game object, and registers it. Last, it adds the element to the layer and
 * releases the local reference.
 */
using System.Collections.Generic;
using Neuron;
using UnityEngine;

namespace StarChef
{
       public partial class SCGameObjectManager
         {

            /// <summary>
            /// Returns null when SCGameEntityManager has no entity for the type and ID; otherwise
            /// returns the game object it created or re-initialised. inObjectID is passed to
            /// RegisterGameObject and decides whether the element is parented to a layer here. A
            /// value of 0 also triggers PrepareSubObjects in the floor and fallback branches.
            /// inObjectState reaches PlaceRenderElementInTerrain as an int. isFlipped is passed
            /// only by the store/special and fallback branches.
            /// </summary>
            public SCGameObject GetNewTiledGameObject(CPoint inTileCoord, SCGameEntityTypes inEntityType, uint inEntityID, uint inObjectID = 0, SCGameObjectStates inObjectState = SCGameObjectStates.eSCGameObjectStateZero, bool isFlipped = false)
            {
                // The tile map scene is resolved once and cached in mTilemapScene. It is found by
                // walking from the current scene to its SCMainScene component, then to the tile
                // map scene and its SCTileMapScene component. Each step dereferences the result of
                // the one before, so the current scene must already carry that chain when this is
                // first called.
                if (mTilemapScene == null)
                {
                    mTilemapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
                }

                // This one tile map supplies every layer parent element, the placement math, and
                // the tile-to-pixel size used for farm item base elements.
                CTileMap lTileMap = mTilemapScene.GetTileMapInfo();

                // Step 1: Get entity and render elements
                SCGameEntity lEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityType, inEntityID);
                // Read before the entity null check because the terrain branch compares it with 21
                // several times. It also stores it on the game object, instead of asking
                // SCTerrainUnlockManager again.
                int currentTerrainGroupId = SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord);

                // An unknown entity creates nothing, registers nothing and touches no layer;
                // callers must handle the null result.
                if (lEntity == null)
                {
                    return null;
                }

                SCGameObject lGameObject = null;
                CRenderElement lParentElement = null;

                // Decides parenting for every branch. When inObjectID is below
                // kCachedObjectIdStart, the element is added to the layer's render element and its
                // local reference released. Otherwise the element is left detached by this method.
                bool lAddAsChild = inObjectID < kCachedObjectIdStart;

                // Branching uses the type and subtype reported by the entity itself. The
                // inEntityType argument is still what is passed to the clone lookup, the creator
                // and the backup map.
                SCGameEntityTypes lEntityType = lEntity.GetEntityType();

                uint lEntitySubTypeId = lEntity.GetEntitySubType();
                // A game object already stored for this type and ID makes each branch take its
                // reuse path, as long as it still holds a render element. Without one, the fresh
                // path runs and the stored object is replaced by a newly created one.
                lGameObject = GetGameObjectStoreMap(lEntityType, inEntityID);
                // Set only when a brand-new element had to be built because no clone was
                // available. The new element is then stored in the backup map, so later calls for
                // the same type and ID can get it from GetGameObjectRenderElementClone.
                bool lBacupElementRefRequired = false;

                // Step 2: Perform alternate processing for Floor objects
                if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (lEntitySubTypeId == 2 ||
                    lEntitySubTypeId == 16 ||
                    lEntitySubTypeId == 27 ||
                    lEntitySubTypeId == 3 ||
                    lEntitySubTypeId == 14 ||
                    lEntitySubTypeId == 25 ||
                    lEntitySubTypeId == 5 ||
                    lEntitySubTypeId == 15 ||
                    lEntitySubTypeId == 26 ||
                    lEntitySubTypeId == 4 ||
                    lEntitySubTypeId == 17 ||
                    lEntitySubTypeId == 28 ||
                    lEntitySubTypeId == 13 ||
                    lEntitySubTypeId == 37))
                {
                    string lTileMapLayerNameToUse = "Objects";
                    // Within the floor set, subtypes 3, 5, 14, 15, 25 and 26 go under the
                    // "ObjectBase" layer. The other eight go under "Objects".
                    if (lEntitySubTypeId == 3 ||
                        lEntitySubTypeId == 5 ||
                        lEntitySubTypeId == 15 ||
                        lEntitySubTypeId == 26 ||
                        lEntitySubTypeId == 14 ||
                        lEntitySubTypeId == 25)
                    {
                       lTileMapLayerNameToUse = "ObjectBase";
                    }
                    else
                    {
                         lTileMapLayerNameToUse = "Objects";
                    }
                    // The parent is looked up on both the fresh and reuse paths, because both end
                    // by adding the element as a child when lAddAsChild holds.
                    lParentElement = lTileMap.GetTileMapLayerRenderElement(lTileMapLayerNameToUse);
                    // Fresh path: there is no stored object, or the stored one no longer
                    // references a render element.
                    if (lGameObject == null || (lGameObject != null && lGameObject.GetRenderElementRef() == null))
                    {
                        // A stored clone is preferred over building from the entity. Only a null
                        // result leads to the setup block below.
                        CRenderElement lStoredElement = GetGameObjectRenderElementClone(inEntityType, inEntityID);

                        if (lStoredElement == null)
                        {
                            lBacupElementRefRequired = true;
                            // The floor path asks GetElementForEntity with true as the third
                            // argument, as do the store/special and parking paths. The terrain and
                            // fallback paths pass false.
                            lStoredElement = GetElementForEntity((SCTiledGameEntity)lEntity, lTileMapLayerNameToUse, true);

                            // Reuses a control component already on the element, so a second one
                            // is not added.
                            CControlElement lPropModelControlElement = lStoredElement.gameObject.GetComponent<CControlElement>();
                            if (lPropModelControlElement == null)
                            {
                                lPropModelControlElement = lStoredElement.gameObject.AddComponent<CControlElement>();
                            }

                            // Rhombus mode is turned on for every floor subtype except the seven
                            // listed. That leaves 3, 5, 14, 15, 25, 26 and 37. For example,
                            // subtype 37 gets it and subtype 13 does not.
                            if (lEntitySubTypeId != 2 && lEntitySubTypeId != 16 && lEntitySubTypeId != 27 &&
                                lEntitySubTypeId != 4 && lEntitySubTypeId != 17 && lEntitySubTypeId != 28 &&
                                lEntitySubTypeId != 13)
                            {
                                lStoredElement.SetIsRhombus(true);
                            }

                            // The tag, alpha level and touch wiring are applied only to a newly
                            // built element. An element that came back from
                            // GetGameObjectRenderElementClone skips this block.
                            lStoredElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
                            lStoredElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));

                            // Touch begin and end on the element are routed to the tile map
                            // scene's handlers; SetIsActive(true) below enables the control.
                            lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                            lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

                            lPropModelControlElement.SetIsActive(true);
                        }

                        // Runs for both cloned and newly built elements, so entity-specific
                        // details are refreshed even when the element came from the backup map.
                        UpdateElementDetailsForEntity(lStoredElement, lEntity);

                        // Step 3: Create and place object render element

                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity, (int)inObjectState);
                        // Floor z-order is the plain sum of tile coordinates with no footprint
                        // correction. Tile (3, 4) gets z-order 7, and tile (4, 4) gets 8.
                        lStoredElement.SetZOrder((int)inTileCoord.x + (int)inTileCoord.y);
                        // A locked tile hides the element, but the game object below is still
                        // created, registered and positioned.
                        if (!SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                        {
                            lStoredElement.SetIsVisible(false);
                        }

                        // Step 4: Create and register game object

                        lGameObject = SCGameObjectCreator.CreateGameObject(inEntityType, inEntityID, lStoredElement);
                        // Registration comes before the tile position, terrain group and initial
                        // state are set on the new object.
                        RegisterGameObject(lGameObject, inObjectID);
                        lGameObject.SetTilePosition(inTileCoord);
                        lGameObject.GotoInitialState();

                        // The terrain group is asked for again here rather than taken from
                        // currentTerrainGroupId; both are read for the same tile.
                        lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));

                        // Sub-objects are prepared only when inObjectID is 0; any other ID skips
                        // them.
                        if (inObjectID == 0)
                        {
                            PrepareSubObjects(lGameObject);
                        }

                        // Only an element built in this call is stored. A clone is not stored
                        // back.
                        if (lBacupElementRefRequired)
                        {
                            StoreGameObjectElementInBackupMap(lStoredElement, inEntityType, inEntityID);
                        }

                        // Step 5: Add render element as child of appropriate parent

                        if (lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                        }
                    }
                    else
                    {
                        // Reuse path: works on the element the stored object already has. Rhombus
                        // mode is not changed here, so it keeps whatever the element carried
                        // before.
                        CRenderElement lStoredElement = lGameObject.GetRenderElementRef();
                        // Step 3: Update object render element

                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity, (int)inObjectState);
                        UpdateElementDetailsForEntity(lStoredElement, lEntity);
                        // The tag and alpha are reapplied on every reuse, even though the fresh
                        // path sets them only on newly built elements.
                        lStoredElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
                        lStoredElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));

                        // Step 4: Reinitialize game object registration in object map
                        CControlElement lControl = lStoredElement.gameObject.GetComponent<CControlElement>();

                        if (lControl == null)
                        {
                            lControl = lStoredElement.gameObject.AddComponent<CControlElement>();
                        }

                        lControl.AddTarget(mTilemapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                        lControl.AddTarget(mTilemapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

                        lControl.SetIsActive(true);

                        CPoint lTilePos = inTileCoord;
                        // Same z-order rule as the fresh floor path: x + y.
                        lStoredElement.SetZOrder((int)lTilePos.x + (int)lTilePos.y);
                        if (!SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                        {
                            lStoredElement.SetIsVisible(false);
                        }

                        // The existing object is re-initialised rather than recreated. The reuse
                        // path does not call GotoInitialState.
                        lGameObject.ReInitialize();

                        // Re-registered under the inObjectID of this call, which may differ from
                        // the ID it was registered under before.
                        RegisterGameObject(lGameObject, inObjectID);

                        lGameObject.SetTilePosition(inTileCoord);

                        lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));

                        if (inObjectID == 0)
                        {
                            PrepareSubObjects(lGameObject);
                        }

                        // Step 5: Add render element as child of appropriate parent

                        if (lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                        }
                    }
                }

                // Step 3: Perform process for Ground/Garden
                else if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeTerrain ||
                          lEntityType == SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic)
                {
                    // Layer choice for terrain: subtype 1 uses "GroundBase". Fourteen listed
                    // subtypes use "Objects", and 19, 23, 25 and 26 use "ObjectBase"; anything
                    // else uses "Ground". For example, subtype 20 maps to "Objects" and subtype 2
                    // to "Ground".
                    string lTileMapLayerNameToUse = "Ground";
                    // Copied into ParGONeeded only for newly built elements. It becomes false for
                    // elements on the "Ground" or "GroundBase" layers.
                    bool lParentGONeeded = true;
                    if (lEntitySubTypeId == 1)
                    {
                        lTileMapLayerNameToUse = "GroundBase";
                    }
                    else if (lEntitySubTypeId == 7 ||
                             lEntitySubTypeId == 6 ||
                             lEntitySubTypeId == 5 ||
                             lEntitySubTypeId == 16 ||
                             lEntitySubTypeId == 20 ||
                             lEntitySubTypeId == 8 ||
                             lEntitySubTypeId == 9 ||
                             lEntitySubTypeId == 10 ||
                             lEntitySubTypeId == 11 ||
                             lEntitySubTypeId == 12 ||
                             lEntitySubTypeId == 13 ||
                             lEntitySubTypeId == 14 ||
                             lEntitySubTypeId == 17 ||
                             lEntitySubTypeId == 21)
                    {
                        lTileMapLayerNameToUse = "Objects";
                    }
                    else if (lEntitySubTypeId == 19 ||
                             lEntitySubTypeId == 23 ||
                             lEntitySubTypeId == 25 ||
                             lEntitySubTypeId == 26)
                    {
                        lTileMapLayerNameToUse = "ObjectBase";

                    }
                    else
                    {
                        lTileMapLayerNameToUse = "Ground";
                    }

                    // Outside traffic ignores the subtype mapping above and always uses "Objects".
                    if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic)
                    {
                        lTileMapLayerNameToUse = "Objects";
                    }

                    lParentElement = lTileMap.GetTileMapLayerRenderElement(lTileMapLayerNameToUse);

                    // Same fresh-or-reuse test as the floor branch.
                    if (lGameObject == null || (lGameObject != null && lGameObject.GetRenderElementRef() == null))
                    {
                        CRenderElement lStoredElement = GetGameObjectRenderElementClone(inEntityType, inEntityID);

                        if (lStoredElement == null)
                        {
                            lBacupElementRefRequired = true;
                            // Terrain elements are built with false as the third argument, unlike
                            // the floor, store and parking paths.
                            lStoredElement = GetElementForEntity((SCTiledGameEntity)lEntity, lTileMapLayerNameToUse, false);

                            // Setup for non-traffic terrain. Subtypes 7, 8, 14 and 17 get touch
                            // handling. Other subtypes get touch handling only when the tile's
                            // group is 21, and get rhombus mode for subtypes 1 to 4.
                            if (lEntityType != SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic)
                            {
                                if (lEntitySubTypeId == 7 ||
                                    lEntitySubTypeId == 8 ||
                                    lEntitySubTypeId == 14 ||
                                    lEntitySubTypeId == 17)
                                {
                                    // A control component is added outright here, without first
                                    // checking for an existing one as the other branches do.
                                    CControlElement lPropModelControlElement = lStoredElement.gameObject.AddComponent<CControlElement>();
                                    if (lPropModelControlElement == null)
                                    {
                                        lPropModelControlElement = lStoredElement.gameObject.AddComponent<CControlElement>();
                                    }
                                    lPropModelControlElement.AddTarget(this.mTilemapScene.HandleTouchBeginEvent,
                                                                CTouchEventType.CTouchBegin);
                                    lPropModelControlElement.AddTarget(this.mTilemapScene.HandleTouchEndEvent,
                                                                CTouchEventType.CTouchEnd);
                                    lPropModelControlElement.SetIsActive(true);
                                }
                                else
                                {
                                    // Ground-layer terrain is flagged as not needing a parent game
                                    // object. Object-layer subtypes keep the default of true.
                                    if (lTileMapLayerNameToUse == "GroundBase" || lTileMapLayerNameToUse == "Ground")
                                    {
                                        lParentGONeeded = false;
                                    }

                                    // When the tile belongs to terrain group 21, even ground tiles
                                    // become touchable, with the same begin and end handlers as
                                    // other objects.
                                    if (currentTerrainGroupId == 21)
                                    {
                                        CControlElement lPropModelControlElement = lStoredElement.gameObject.AddComponent<CControlElement>();

                                        lPropModelControlElement.AddTarget(this.mTilemapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                                        lPropModelControlElement.AddTarget(this.mTilemapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

                                        lPropModelControlElement.SetIsActive(true);
                                    }

                                    // Rhombus mode for subtypes 1, 2, 3 and 4, including subtype 1
                                    // on the "GroundBase" layer.
                                    if (lEntitySubTypeId == 1 || lEntitySubTypeId == 4 ||
                                        lEntitySubTypeId == 3 || lEntitySubTypeId == 2)
                                    {
                                        lStoredElement.SetIsRhombus(true);
                                    }
                                }
                            }
                            else if (lTileMapLayerNameToUse == "GroundBase" || lTileMapLayerNameToUse == "Ground")
                            {
                                lParentGONeeded = false;
                            }

                            // Set only on an element built in this call; a cloned element keeps
                            // the flag it already had.
                            lStoredElement.ParGONeeded = lParentGONeeded;
                        }

                        // Step 4: Create and place terrain render element
                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity,(int)inObjectState);
                        UpdateElementDetailsForEntity(lStoredElement, lEntity);
                        lStoredElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));
                        // Terrain z-order subtracts the entity's footprint width from x + y, and
                        // subtype 13 adds 1 back. For tile (10, 6) and width 2, this gives 14, or
                        // 15 for subtype 13.
                        if (lEntitySubTypeId == 13)
                        {
                            lStoredElement.SetZOrder((int)(inTileCoord.x + inTileCoord.y - ((SCTiledGameEntity)lEntity).GetDimension().width + 1));
                        }
                        else
                        {
                            lStoredElement.SetZOrder((int)(inTileCoord.x + inTileCoord.y - ((SCTiledGameEntity)lEntity).GetDimension().width));
                        }

                        // Step 5: Create and register game object

                        lGameObject = SCGameObjectCreator.CreateGameObject(inEntityType, inEntityID, lStoredElement);
                        RegisterGameObject(lGameObject, inObjectID);
                        lGameObject.SetTilePosition(inTileCoord);

                        // Subtypes 9 and 10 are hidden on locked tiles and record their terrain
                        // group.
                        if (lEntitySubTypeId == 9 || lEntitySubTypeId == 10)
                        {
                            if (!SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                            {
                                lStoredElement.SetIsVisible(false);
                            }

                            lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                        }

                        // These subtypes record their terrain group. Among them, only subtype 23
                        // is hidden on a locked tile.
                        if (lEntitySubTypeId == 4 ||
                            lEntitySubTypeId == 5 ||
                            lEntitySubTypeId == 18 ||
                            lEntitySubTypeId == 20 ||
                            lEntitySubTypeId == 21 ||
                            lEntitySubTypeId == 23)
                        {
                            if (lEntitySubTypeId == 23 && !SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                            {
                                lStoredElement.SetIsVisible(false);
                            }
                            lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                        }
                        else if (lEntitySubTypeId == 15 ||
                                lEntitySubTypeId == 16)
                        {
                            lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                            if (SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                            {
                                lStoredElement.SetIsVisible(false);
                            }
                        }

                        // Terrain group 21 is handled by group unlock state rather than tile
                        // unlock state. While the group is locked, subtypes 24, 25 and 26 and four
                        // listed entity IDs are hidden. Subtype 26 is sent to its initial state
                        // whether or not the group is locked.
                        if (currentTerrainGroupId == 21)
                        {
                            lGameObject.SetTerrainGroupID(currentTerrainGroupId);
                            if (!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(currentTerrainGroupId))
                            {
                                if (lEntitySubTypeId == 25 ||
                                    lEntitySubTypeId == 24 ||
                                    lEntitySubTypeId == 26 ||
                                    inEntityID == 10155 ||
                                    inEntityID == 10156 ||
                                    inEntityID == 10174 ||
                                    inEntityID == 10162)
                                {
                                    lStoredElement.SetIsVisible(false);
                                }
                            }

                            if (lEntitySubTypeId == 26)
                            {
                                lGameObject.GotoInitialState();
                            }
                        }

                        // The newly built terrain element is stored for later clones, as in the
                        // floor branch.
                        if (lBacupElementRefRequired)
                        {
                            StoreGameObjectElementInBackupMap(lStoredElement, inEntityType, inEntityID);
                        }

                        // Step 6: Add render element as child of appropriate parent
                        if (lParentElement != null && lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                        }
                    }
                    else
                    {
                        CRenderElement lStoredElement = lGameObject.GetRenderElementRef();

                        // Scale is reset to 1×1 before placement. UpdateScale is called after the
                        // visibility checks, so any scale left from the element's earlier use is
                        // discarded first.
                        lStoredElement.SetScaleValue(CGeometry.CPointMake(1.0f, 1.0f));

                        // Reuse wires touch only if the element already has a control component.
                        // Ground tiles that never got one stay untouchable.
                        CControlElement lControl = lStoredElement.gameObject.GetComponent<CControlElement>();

                        if (lControl != null)
                        {
                            lControl.AddTarget(mTilemapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                            lControl.AddTarget(mTilemapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

                            lControl.SetIsActive(true);
                        }

                        // Step 3: Update terrain render element

                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity, (int)inObjectState);
                        UpdateElementDetailsForEntity(lStoredElement, lEntity);
                        lStoredElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));
                        if (lEntitySubTypeId == 13)
                        {
                            lStoredElement.SetZOrder((int)(inTileCoord.x + inTileCoord.y - ((SCTiledGameEntity)lEntity).GetDimension().width + 1));
                        }
                        else
                        {
                            lStoredElement.SetZOrder((int)(inTileCoord.x + inTileCoord.y - ((SCTiledGameEntity)lEntity).GetDimension().width));
                        }

                        // Step 4: Reinitialize game object registration in object map

                        lGameObject.ReInitialize();

                        RegisterGameObject(lGameObject, inObjectID);

                        lGameObject.SetTilePosition(inTileCoord);

                        if (lEntitySubTypeId == 9 || lEntitySubTypeId == 10)
                        {
                            if (!SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                            {
                                lStoredElement.SetIsVisible(false);
                            }

                            lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                        }

                        if (lEntitySubTypeId == 4 ||
                            lEntitySubTypeId == 5 ||
                            lEntitySubTypeId == 18 ||
                            lEntitySubTypeId == 20 ||
                            lEntitySubTypeId == 21 ||
                            lEntitySubTypeId == 23)
                        {
                            if (lEntitySubTypeId == 23 && !SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                            {
                                lStoredElement.SetIsVisible(false);
                            }
                            lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                        }
                        else if (lEntitySubTypeId == 15 ||
                                lEntitySubTypeId == 16)
                        {
                            lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                            if (SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                            {
                                lStoredElement.SetIsVisible(false);
                            }
                        }

                        // Called after placement and visibility so the element's scale matches its
                        // new placement.
                        lStoredElement.UpdateScale();

                        // Same group 21 rules as the fresh path, including the initial state for
                        // subtype 26.
                        if (currentTerrainGroupId == 21)
                        {
                            lGameObject.SetTerrainGroupID(currentTerrainGroupId);
                            if (!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(currentTerrainGroupId))
                            {
                                if (lEntitySubTypeId == 25 ||
                                    lEntitySubTypeId == 24 ||
                                    lEntitySubTypeId == 26 ||
                                    inEntityID == 10155 ||
                                    inEntityID == 10156 ||
                                    inEntityID == 10174 ||
                                    inEntityID == 10162)
                                {
                                    lStoredElement.SetIsVisible(false);
                                }
                            }

                            if (lEntitySubTypeId == 26)
                            {
                                lGameObject.GotoInitialState();
                            }
                        }

                        // Step 5: Add render element as child of appropriate parent

                        if (lParentElement != null && lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                        }
                    }
                }

                // Step 4: Perform process for store/special
                else if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeStore || lEntityType == SCGameEntityTypes.eSCGameEntityTypeSpecial)
                {
                    // Store and special objects always use the "Objects" layer. Their fresh path
                    // never consults the clone lookup or the backup map, so each fresh call builds
                    // a new element.
                    string lTileMapLayerNameToUse = "Objects";

                    lParentElement = lTileMap.GetTileMapLayerRenderElement(lTileMapLayerNameToUse);

                    if (lGameObject == null || (lGameObject != null && lGameObject.GetRenderElementRef() == null))
                    {
                        // Built with true as the third argument and wired for touch, with an
                        // existing control component reused if present.
                        CRenderElement lStoredElement = GetElementForEntity((SCTiledGameEntity)lEntity, lTileMapLayerNameToUse, true);

                        CControlElement lPropModelControlElement = lStoredElement.gameObject.GetComponent<CControlElement>();
                        if (lPropModelControlElement == null)
                        {
                            lPropModelControlElement = lStoredElement.gameObject.AddComponent<CControlElement>();
                        }
                        lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                        lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

                        lPropModelControlElement.SetIsActive(true);

                        // Step 3: Create and place object render element
                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity,(int)inObjectState, isFlipped);
                        UpdateElementDetailsForEntity(lStoredElement, lEntity);
                        lStoredElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
                        lStoredElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));

                        // Z-order uses the footprint-width correction from the terrain branch.
                        // Tile (8, 5) with width 3 gives 10.
                        lStoredElement.SetZOrder((int)(inTileCoord.x + inTileCoord.y - ((SCTiledGameEntity)lEntity).GetDimension().width));

                        // Step 4: Create and register game object

                        lGameObject = SCGameObjectCreator.CreateGameObject(inEntityType, inEntityID, lStoredElement);
                        RegisterGameObject(lGameObject, inObjectID);
                        lGameObject.SetTilePosition(inTileCoord);

                        // Special subtype 6 is set to SC_CLEAR_COLOR and hidden. It is still
                        // registered and still parented to the layer.
                        if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeSpecial &&
                            lEntitySubTypeId == 6)
                        {
                            if (lGameObject.GetRenderElementRef() != null)
                            {
                                lGameObject.GetRenderElementRef().SetColor(SCDefaults.SC_CLEAR_COLOR);
                                lGameObject.GetRenderElementRef().SetIsVisible(false);
                            }
                        }

                        // Step 5: Add render element as child of appropriate parent
                        if (lParentElement != null && lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                        }
                    }
                    else
                    {
                        // Reuse path for store and special: touch is rewired, and a control
                        // component is added if it is missing.
                        CRenderElement lStoredElement = lGameObject.GetRenderElementRef();

                        CControlElement lPropModelControlElement = lStoredElement.gameObject.GetComponent<CControlElement>();
                        if (lPropModelControlElement == null)
                        {
                            lPropModelControlElement = lStoredElement.gameObject.AddComponent<CControlElement>();
                        }
                        lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                        lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

                        lPropModelControlElement.SetIsActive(true);

                        // Step 3: Update object render element

                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity,(int)inObjectState, isFlipped);
                        UpdateElementDetailsForEntity(lStoredElement, lEntity);
                        lStoredElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
                        lStoredElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));

                        lStoredElement.SetZOrder((int)(inTileCoord.x + inTileCoord.y - ((SCTiledGameEntity)lEntity).GetDimension().width));

                        // Step 4: Reinitialize game object registration in object map

                        lGameObject.ReInitialize();

                        RegisterGameObject(lGameObject, inObjectID);

                        lGameObject.SetTilePosition(inTileCoord);

                        if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeSpecial &&
                            lEntitySubTypeId == 6)
                        {
                            if (lGameObject.GetRenderElementRef() != null)
                            {
                                lGameObject.GetRenderElementRef().SetColor(SCDefaults.SC_CLEAR_COLOR);
                                lGameObject.GetRenderElementRef().SetIsVisible(false);
                            }
                        }

                        // Step 5: Add render element as child of appropriate parent
                        if (lParentElement != null && lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                        }
                    }
                }
                // Step 5: Perform process for Parking Lot Parts/Special (Lamp Sockets and Parking Base)
                else if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart)
                {
                    // Parking lot subtypes 2, 3 and 4 go under "Objects"; all others, including
                    // subtype 1, go under "Ground".
                    string lTileMapLayerNameToUse = "Ground";

                    if (lEntitySubTypeId == 2 ||
                        lEntitySubTypeId == 3 ||
                        lEntitySubTypeId == 4)
                    {
                        lTileMapLayerNameToUse = "Objects";
                    }
                    else
                    {
                        lTileMapLayerNameToUse = "Ground";
                    }

                    lParentElement = lTileMap.GetTileMapLayerRenderElement(lTileMapLayerNameToUse);

                    if (lGameObject == null || (lGameObject != null && lGameObject.GetRenderElementRef() == null))
                    {
                        // Only the "Ground" case actually arises in this branch, so subtype 1 and
                        // the other ground subtypes get ParGONeeded false.
                        bool lParentGONeeded = true;
                        if (lTileMapLayerNameToUse == "GroundBase" || lTileMapLayerNameToUse == "Ground")
                        {
                            lParentGONeeded = false;
                        }

                        // Step 3: Create and place object render element

                        CRenderElement lStoredElement = GetElementForEntity((SCTiledGameEntity)lEntity, lTileMapLayerNameToUse, true);
                        // The parent flag is set before placement, and this branch sets it on
                        // every fresh element, since it never uses a clone.
                        lStoredElement.ParGONeeded = lParentGONeeded;

                        CControlElement lPropModelControlElement = lStoredElement.gameObject.GetComponent<CControlElement>();
                        if (lPropModelControlElement == null)
                        {
                            lPropModelControlElement = lStoredElement.gameObject.AddComponent<CControlElement>();
                        }
                        lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                        lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

                        lPropModelControlElement.SetIsActive(true);

                        // Subtype 1 is drawn as a rhombus on both the fresh and reuse paths.
                        if (lEntitySubTypeId == 1)
                        {
                            lStoredElement.SetIsRhombus(true);
                        }

                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity, (int)inObjectState);
                        UpdateElementDetailsForEntity(lStoredElement, lEntity);
                        lStoredElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));
                        // Same width-corrected z-order as terrain: tile (2, 9) with width 1 gives
                        // 10.
                        lStoredElement.SetZOrder((int)(inTileCoord.x + inTileCoord.y - ((SCTiledGameEntity)lEntity).GetDimension().width));

                        // Step 4: Create and register game object

                        lGameObject = SCGameObjectCreator.CreateGameObject(inEntityType, inEntityID, lStoredElement);
                        // Here the terrain group is stored before registration, unlike the other
                        // branches. The unlock test below reads the group back from the object.
                        lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                        RegisterGameObject(lGameObject, inObjectID);
                        lGameObject.SetTilePosition(inTileCoord);

                        // Subtypes 1, 2 and 4 are hidden, and their touch control is switched off,
                        // while their terrain group is locked. Subtype 3 stays visible and
                        // touchable.
                        if (lEntitySubTypeId == 2 ||
                            lEntitySubTypeId == 1 ||
                            lEntitySubTypeId == 4)
                        {
                            if (!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(lGameObject.GetTerrainGroupID()))
                            {
                                lGameObject.GetRenderElementRef().SetIsVisible(false);
                                lPropModelControlElement.SetIsActive(false);
                            }
                        }

                        // Step 5: Add render element as child of appropriate parent
                        if (lParentElement != null && lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                        }
                    }
                    else
                    {
                        // Reuse for parking lot parts mirrors the fresh path: it rewires touch,
                        // sets rhombus for subtype 1, places, sets the group before registering,
                        // and reapplies the lock rule.
                        CRenderElement lStoredElement = lGameObject.GetRenderElementRef();

                        CControlElement lPropModelControlElement = lStoredElement.gameObject.GetComponent<CControlElement>();
                        if (lPropModelControlElement == null)
                        {
                            lPropModelControlElement = lStoredElement.gameObject.AddComponent<CControlElement>();
                        }
                        lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchBeginEvent, CTouchEventType.CTouchBegin);
                        lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchEndEvent, CTouchEventType.CTouchEnd);

                        lPropModelControlElement.SetIsActive(true);

                        if (lEntitySubTypeId == 1)
                        {
                            lStoredElement.SetIsRhombus(true);
                        }

                        // Step 3: Update object render element

                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity, (int)inObjectState);
                        UpdateElementDetailsForEntity(lStoredElement, lEntity);
                        lStoredElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));
                        lStoredElement.SetZOrder((int)(inTileCoord.x + inTileCoord.y - ((SCTiledGameEntity)lEntity).GetDimension().width));

                        // Step 4: Reinitialize game object registration in object map

                        lGameObject.ReInitialize();
                        lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                        RegisterGameObject(lGameObject, inObjectID);

                        lGameObject.SetTilePosition(inTileCoord);

                        if (lEntitySubTypeId == 2 ||
                            lEntitySubTypeId == 1 ||
                            lEntitySubTypeId == 4)
                        {
                            if (!SCTerrainUnlockManager.Instance.IsTerrainGroupUnlocked(lGameObject.GetTerrainGroupID()))
                            {
                                lGameObject.GetRenderElementRef().SetIsVisible(false);
                                lPropModelControlElement.SetIsActive(false);
                            }
                        }

                        // Step 5: Add render element as child of appropriate parent
                        if (lParentElement != null && lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                        }
                    }
                }

                // Step xx: Perform subtype based processing for all remaining objects
                else
                {
                    // Fallback for every other entity type, and for decorative subtypes outside
                    // the floor set. lAddedAsChild records whether the fresh path already parented
                    // the element, so the shared block at the end does not add and release it a
                    // second time.
                    CRenderElement lStoredElement = null;
                    bool lAddedAsChild = false;
                    string lTileMapLayerNameToUse = "Objects";
                    // Decorative subtype 24 is the only fallback case placed under "ObjectBase".
                    if(lEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && lEntitySubTypeId == 24)
                    {
                        lTileMapLayerNameToUse = "ObjectBase";
                    }

                    lParentElement = lTileMap.GetTileMapLayerRenderElement(lTileMapLayerNameToUse);

                    if (lGameObject == null || (lGameObject != null && lGameObject.GetRenderElementRef() == null))
                    {
                        // A stored clone is a full container with its tagged children already
                        // attached, so the whole build block below is skipped for it.
                        lStoredElement = GetGameObjectRenderElementClone(inEntityType, inEntityID);
                        if (lStoredElement == null)
                        {
                            lBacupElementRefRequired = true;

                            // Two-level build. tElement is the element drawn for the entity.
                            // lStoredElement is an empty container cloned from
                            // SCUnityAnimationController, and tElement becomes its child tagged
                            // SC_OBJECT_ITEM_ELE_TAG. Later steps find it again with ChildWithTag.
                            CRenderElement tElement = GetElementForEntity((SCTiledGameEntity)lEntity, lTileMapLayerNameToUse, false);

                            // Decorative subtypes 6, 7 and 35 get a plain render-element
                            // container, with no touch wiring.
                            if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                                (lEntitySubTypeId == 7 ||
                                 lEntitySubTypeId == 35 ||
                                 lEntitySubTypeId == 6))
                            {
                                lStoredElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                            }
                            else if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems &&
                                (lEntitySubTypeId == 2 ||
                                 lEntitySubTypeId == 3))
                            {
                                // Farm item subtypes 2 and 3 also get a plain container, and their
                                // inner entity element starts hidden.
                                lStoredElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);

                                tElement.SetIsVisible(false);
                            }
                            else
                            {
                                // All other fallback objects get a container taken from a cloned
                                // control element, so they respond to touch through the tile map
                                // scene handlers.
                                lStoredElement = SCUnityAnimationController.Instance().GetClonedControlElement(false).renderElement;

                                if (lStoredElement != null)
                                {

                                    CControlElement lPropModelControlElement = lStoredElement.gameObject.GetComponent<CControlElement>();

                                    if (lPropModelControlElement == null)
                                    {
                                        lStoredElement.gameObject.AddComponent<CControlElement>();
                                    }


                                    lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchBeginEvent,
                                            CTouchEventType.CTouchBegin);
                                    lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchEndEvent,
                                            CTouchEventType.CTouchEnd);

                                    lPropModelControlElement.SetIsActive(true);
                                }
                            }

                            SCTiledGameEntity lCurrentTiledGameEntity = (SCTiledGameEntity)lEntity;
                            // Step 3: Create and place object render element
                            PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity,(int)inObjectState, isFlipped);
                            // The container's sorting layer follows the chosen tile-map layer
                            // name.
                            lStoredElement.SortingLayer = lTileMapLayerNameToUse;

                            // The container itself is set to SC_CLEAR_COLOR; the entity is drawn
                            // by its children.
                            lStoredElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                            UpdateElementDetailsForEntity(tElement, lEntity);
                            tElement.SetTag(SC_OBJECT_ITEM_ELE_TAG);
                            tElement.SetTextureAlphaLevel((TextureAlpha)(lEntity.GetAlphaLevel()));

                            // The inner element takes the container's size at a zero origin. A
                            // container frame of (120, 40, 64, 96) gives the child a frame of (0,
                            // 0, 64, 96).
                            CRect lFrame = lStoredElement.GetFrame();
                            lFrame.origin = CGeometry.CPointZero;
                            tElement.SetFrame(lFrame, false);
                            tElement.UpdateSortingLayer(lTileMapLayerNameToUse, true);
                            lStoredElement.AddChild(tElement);

                            // Farm items 1, 4 and 5 get an extra base child sized to the entity's
                            // footprint in pixels. With a draw offset of (10, 50), a tile size of
                            // 128×64 and a base height of 8, the frame becomes (-54, -22, 128,
                            // 64). It starts hidden and is tagged SC_OBJECT_ITEM_SUB_TAG so the
                            // reuse path can find it.
                            if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems &&
                                (lEntitySubTypeId == 1 || lEntitySubTypeId == 4 || lEntitySubTypeId == 5))
                            {
                                CRenderElement lBaseElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                                CSize tileSize = lTileMap.GetSizeForTileSize(lCurrentTiledGameEntity.GetDimension());

                                CPoint lDrawOffset = lCurrentTiledGameEntity.GetDrawOffset(3);


                                lDrawOffset.x -= tileSize.width / 2;
                                lDrawOffset.y -= tileSize.height;
                                lDrawOffset.y -= lCurrentTiledGameEntity.GetBaseHeight(0);

                                lBaseElement.SetFrame(CGeometry.CRectMake(lDrawOffset.x, lDrawOffset.y, tileSize.width, tileSize.height), false);

                                lBaseElement.SetTag(SC_OBJECT_ITEM_SUB_TAG);
                                lBaseElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                lBaseElement.SetIsVisible(false);
                                lStoredElement.AddChild(lBaseElement);
                                // Released after being added, so the container keeps the only
                                // reference.
                                lBaseElement.Release();
                            }

                            // tElement was added to the container above, so the local reference is
                            // released. The container is then stored in the backup map.
                            tElement.Release();
                            StoreGameObjectElementInBackupMap(lStoredElement, inEntityType, inEntityID);
                        }

                        // Step 4: Place render element
                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity, (int)inObjectState, isFlipped);

                        // Looks up the inner entity element by tag and refreshes its entity
                        // details. This works the same whether the container was cloned or just
                        // built.
                        CRenderElement lUILayerElement = lStoredElement.ChildWithTag(SC_OBJECT_ITEM_ELE_TAG);
                        UpdateElementDetailsForEntity(lUILayerElement, lEntity);

                        if (!SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                        {
                            lStoredElement.SetIsVisible(false);
                        }

                        // Step 5: Create and register game object
                        lGameObject = SCGameObjectCreator.CreateGameObject(inEntityType, inEntityID, lStoredElement);
                        RegisterGameObject(lGameObject, inObjectID);
                        lGameObject.SetTilePosition(inTileCoord);
                        // Unlike the terrain branch, the fallback sends every newly created object
                        // to its initial state, then records its terrain group.
                        lGameObject.GotoInitialState();
                        lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                        if (inObjectID == 0)
                        {
                            PrepareSubObjects(lGameObject);
                        }

                        // Brought to the front after registration and positioning, before flip and
                        // frame adjustments.
                        lGameObject.GetRenderElementRef().BringToFront();

                        // The entity is read back from the game object, and its type and subtype
                        // drive the flip, z-order, redesign and placement-colour steps.
                        SCGameEntity lEntityy = lGameObject.GetGameEntityRef();

                        int lSubtype = (int)lEntityy.GetEntitySubType();

                        if (lEntityy != null)
                        {
                            // For twelve decorative subtypes, the flip state is recomputed with
                            // ShouldCurrentObjectBeFlipped from the current flag. The frame is
                            // then rebuilt from the "Objects" layer cell for the object's state
                            // and flip, and z-order is reset to x + y without the footprint
                            // correction.
                            if (lEntityy.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                                (lSubtype == 9 ||
                                lSubtype == 12 ||
                                lSubtype == 22 ||
                                lSubtype == 10 ||
                                lSubtype == 19 ||
                                lSubtype == 20 ||
                                lSubtype == 23 ||
                                lSubtype == 21 ||
                                lSubtype == 30 ||
                                lSubtype == 31 ||
                                lSubtype == 33 ||
                                lSubtype == 32))
                            {
                                if (ShouldCurrentObjectBeFlipped(lGameObject, inTileCoord, lGameObject.GetIsObjectFlipped()))
                                {
                                    lGameObject.SetIsObjectFlipped(true);
                                }
                                else
                                {
                                    lGameObject.SetIsObjectFlipped(false);
                                }
                                CRenderElement lTempElement = lGameObject.GetRenderElementRef();

                                CRect lFrame = SCGameObjectManager.Instance.GetCellFrame(lTileMap, "Objects", ((uint)inTileCoord.x), ((uint)inTileCoord.y), (SCTiledGameEntity)lEntityy, (int)lGameObject.GetObjectState(), lGameObject.GetIsObjectFlipped());
                                lTempElement.SetFrame(lFrame, false);
                                lTempElement.SetZOrder((int)(inTileCoord.y + inTileCoord.x));
                            }
                            else if (lEntityy.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                            {
                                // Decorative subtypes 6, 7 and 35 keep their frame but get z-order
                                // x + y; tile (5, 2) gives 7.
                                if (lSubtype == 6 ||
                                    lSubtype == 7 ||
                                    lSubtype == 35)
                                {
                                    CRenderElement lTempElement = lGameObject.GetRenderElementRef();
                                    lTempElement.SetZOrder((int)(inTileCoord.y + inTileCoord.x));
                                }
                            }
                        }

                        // The redesign control is shown for everything except farm items 2 and 3.
                        // The same exclusion applies to the placement colouring below.
                        if (lEntityy.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeFarmItems || (lSubtype != 2 && lSubtype != 3))
                        {
                            ShowRedesignControlForObject(lGameObject);
                        }

                        // A flat base element is added behind the container's other children and
                        // marked as the object base. It is added before PrepareBaseRectElement
                        // runs, and its sub-elements are coloured afterwards.
                        CRenderElement flatElement = SCUnityAnimationController.Instance().GetClonedRenderElement(false);
                        flatElement.SetTag(SC_OBJECT_BASE_ELE_TAG);
                        lStoredElement.AddChild(flatElement);
                        flatElement.SendToBack();
                        flatElement.SetIsObjectBaseElement(true);

                        PrepareBaseRectElement(lGameObject);

                        if (lEntityy.GetEntityType() != SCGameEntityTypes.eSCGameEntityTypeFarmItems || (lSubtype != 2 && lSubtype != 3))
                        {
                            // Each base sub-element is tinted SC_GREEN_LT_COLOR when the item can
                            // be placed at its tile, and SC_RED_LT_COLOR otherwise. A red result
                            // while mIsLoadingDataFromProfile is set also flags a placement defect
                            // on the user interface scene.
                            if (lGameObject.CanItemBePlacedAtCurrentPosition())
                            {
                                List<CRenderElement> lSubElements = flatElement.GetSubElements();
                                for (int i = 0; i < lSubElements.Count; i++)
                                {
                                    if (lSubElements[i] != null)
                                    {
                                        lSubElements[i].SetColor(SCDefaults.SC_GREEN_LT_COLOR);
                                    }
                                }
                            }
                            else
                            {
                                List<CRenderElement> lSubElements = flatElement.GetSubElements();
                                for (int i = 0; i < lSubElements.Count; i++)
                                {
                                    if (lSubElements[i] != null)
                                    {
                                        lSubElements[i].SetColor(SCDefaults.SC_RED_LT_COLOR);
                                    }
                                }

                                if (mIsLoadingDataFromProfile)
                                {
                                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().SetHasObjectPlacementDefect(true);
                                }
                            }
                        }

                        // The container now owns the base element, so the local reference is
                        // released.
                        flatElement.Release();

                        // Step 6: Add render element as child of appropriate parent
                        if (lParentElement != null && lAddAsChild)
                        {
                            lParentElement.AddChild(lStoredElement);
                            lStoredElement.Release();
                            lAddedAsChild = true;
                        }
                    }
                    else
                    {
                        // Reuse path for the fallback: the existing container and its tagged inner
                        // element are taken from the stored game object.
                        lStoredElement = lGameObject.GetRenderElementRef();
                        CRenderElement lUILayerElement = lStoredElement.ChildWithTag(SC_OBJECT_ITEM_ELE_TAG);

                        CControlElement lPropModelControlElement = lStoredElement.gameObject.GetComponent<CControlElement>();

                        // Touch is rewired only if the container already has a control component.
                        // Plain containers for decorative subtypes 6, 7 and 35 and farm items 2
                        // and 3 stay without one.
                        if (lPropModelControlElement != null)
                        {
                            lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchBeginEvent,
                                    CTouchEventType.CTouchBegin);
                            lPropModelControlElement.AddTarget(mTilemapScene.HandleTouchEndEvent,
                                    CTouchEventType.CTouchEnd);

                            lPropModelControlElement.SetIsActive(true);
                        }


                        // Removes any helper, help or watering indicator children left on the
                        // container from its earlier use. Each one is looked up with false as the
                        // second argument to ChildWithTag.
                        CRenderElement currentsay = lStoredElement.ChildWithTag(SC_HELPER_INDICATOR_TAG,false);

                        if (currentsay != null)
                        {
                           currentsay.RemoveFromParent();
                        }

                        currentsay = lStoredElement.ChildWithTag(SC_HELP_INDICATOR_TAG, false);

                        if (currentsay != null)
                        {
                            currentsay.RemoveFromParent();
                        }

                        currentsay = lStoredElement.ChildWithTag(SC_WATERING_INDICATOR_TAG, false);

                        if (currentsay != null)
                        {
                            currentsay.RemoveFromParent();
                        }

                        SCTiledGameEntity lCurrentTiledGameEntity = (SCTiledGameEntity)lEntity;
                        // Step 3: Update object render element

                        PlaceRenderElementInTerrain(lStoredElement, lTileMap, lTileMapLayerNameToUse, (uint)inTileCoord.x, (uint)inTileCoord.y, (SCTiledGameEntity)lEntity, (int)inObjectState, isFlipped);
                        lStoredElement.SortingLayer = lTileMapLayerNameToUse;

                        lStoredElement.SetColor(SCDefaults.SC_CLEAR_COLOR);

                        UpdateElementDetailsForEntity(lUILayerElement, lEntity);
                        lUILayerElement.UpdateSortingLayer(lTileMapLayerNameToUse, true);

                        // Repositions the existing farm base child for subtypes 1, 4 and 5 with
                        // the same offset math as creation, and hides it again. This relies on the
                        // child tagged SC_OBJECT_ITEM_SUB_TAG being present on the container.
                        if (lEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems &&
                            (lEntitySubTypeId == 1 || lEntitySubTypeId == 4 || lEntitySubTypeId == 5))
                        {
                            CRenderElement lBaseElement = lStoredElement.ChildWithTag(SC_OBJECT_ITEM_SUB_TAG);
                            CSize tileSize = lTileMap.GetSizeForTileSize(lCurrentTiledGameEntity.GetDimension());

                            CPoint lDrawOffset = lCurrentTiledGameEntity.GetDrawOffset(3);


                            lDrawOffset.x -= tileSize.width / 2;
                            lDrawOffset.y -= tileSize.height;
                            lDrawOffset.y -= lCurrentTiledGameEntity.GetBaseHeight(0);

                            lBaseElement.SetFrame(CGeometry.CRectMake(lDrawOffset.x, lDrawOffset.y, tileSize.width, tileSize.height), false);

                            lBaseElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                            lBaseElement.SetIsVisible(false);
                        }

                        // Locked tiles hide the reused container, as on the fresh path.
                        if (!SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(inTileCoord))
                        {
                            lStoredElement.SetIsVisible(false);
                        }

                        // Re-initialise, re-register, reposition and regroup. Sub-objects are
                        // prepared only when inObjectID is 0.
                        lGameObject.ReInitialize();
                        RegisterGameObject(lGameObject, inObjectID);

                        lGameObject.SetTilePosition(inTileCoord);

                        lGameObject.SetTerrainGroupID(SCTerrainUnlockManager.Instance.GetTerrainGroupID(inTileCoord));
                        if (inObjectID == 0)
                        {
                            PrepareSubObjects(lGameObject);
                        }

                        // On reuse, the element is brought to the front before GotoInitialState,
                        // while the fresh path calls GotoInitialState first.
                        lGameObject.GetRenderElementRef().BringToFront();
                        lGameObject.GotoInitialState();

                        SCGameEntity lEntityy = lGameObject.GetGameEntityRef();

                        int lSubtype = (int)lEntityy.GetEntitySubType();

                        if (lEntityy != null)
                        {
                            // Same flip, frame and z-order rules as the fresh path for the twelve
                            // decorative subtypes, and z-order only for 6, 7 and 35. The redesign
                            // control and base colouring steps are not repeated on reuse.
                            if (lEntityy.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative &&
                                (lSubtype == 9 ||
                                lSubtype == 12 ||
                                lSubtype == 22 ||
                                lSubtype == 10 ||
                                lSubtype == 19 ||
                                lSubtype == 20 ||
                                lSubtype == 23 ||
                                lSubtype == 21 ||
                                lSubtype == 30 ||
                                lSubtype == 31 ||
                                lSubtype == 33 ||
                                lSubtype == 32))
                            {
                                if (ShouldCurrentObjectBeFlipped(lGameObject, inTileCoord, lGameObject.GetIsObjectFlipped()))
                                {
                                    lGameObject.SetIsObjectFlipped(true);
                                }
                                else
                                {
                                    lGameObject.SetIsObjectFlipped(false);
                                }
                                CRenderElement lTempElement = lGameObject.GetRenderElementRef();

                                CRect lFrame = SCGameObjectManager.Instance.GetCellFrame(lTileMap, "Objects", ((uint)inTileCoord.x), ((uint)inTileCoord.y), (SCTiledGameEntity)lEntityy, (int)lGameObject.GetObjectState(), lGameObject.GetIsObjectFlipped());
                                lTempElement.SetFrame(lFrame, false);
                                lTempElement.SetZOrder((int)(inTileCoord.y + inTileCoord.x));
                            }
                            else if (lEntityy.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeDecorative)
                            {
                                if (lSubtype == 6 ||
                                    lSubtype == 7 ||
                                    lSubtype == 35)
                                {
                                    CRenderElement lTempElement = lGameObject.GetRenderElementRef();
                                    lTempElement.SetZOrder((int)(inTileCoord.y + inTileCoord.x));
                                }
                            }
                        }
                    }

                    // Parents the reused container, or a fresh one not yet added, when lAddAsChild
                    // holds. The lAddedAsChild check keeps a freshly parented container from being
                    // added and released twice.
                    if (lParentElement != null && lAddAsChild && !lAddedAsChild)
                    {
                        lParentElement.AddChild(lStoredElement);
                        lStoredElement.Release();
                    }
                }
                
                // Either the newly created object or the re-initialised stored one, already
                // registered and positioned; null only comes from the entity check at the top.
                return lGameObject;

            }
        }
        }
