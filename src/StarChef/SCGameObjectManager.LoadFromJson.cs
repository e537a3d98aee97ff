/*
 * Restores a saved restaurant layout from parsed JSON and runs the per-frame update of live game
 * objects. LoadGameObjectsFromJSONObject reads the unlocked terrain groups and hands them to
 * SCTerrainUnlockManager. It then builds each saved entry through GetNewTiledGameObject, restores
 * its saved fields by entity type, places it and releases it. After that it records locked
 * objects, hides the base elements of sub-objects and creates a default object for any required
 * kind still missing, ending with the manager state set to Idle. UpdateGameObjects first moves
 * queued unregistered objects out of the live collections into the backup map, then updates what
 * remains. GetGameObjectRenderElementClone instantiates a fresh copy of a cached prefab and
 * returns its render element detached from any parent.
 */
namespace StarChef {

    using System.Collections.Generic;
    using System;

	// Neuron

	using Neuron;

	// Unity

	using UnityEngine;
	using UnityEngine.UI;

    /// <summary>
    /// CLASS:  SCGameObjectManager
    /// 
    /// Game object manager. 
    /// 
    /// </summary>
	public partial class SCGameObjectManager {


        #region API methods.


        // Returns CRenderElement object reference from mGameObjectTypeIDElementMap. When we use this method we are 
        // returning copy of the element part of game object.
        // Because in many cases we need many copy of the same game object element and we can't use one reference.
        /// <summary>
        /// Gets the element from game prefab cache.
        /// </summary>
        /// <returns>The game prefab element.</returns>
        /// <param name="inEntityType">In entity type.</param>
        /// <param name="inEntityId">In entity identifier.</param>
        public CRenderElement GetGameObjectRenderElementClone(SCGameEntityTypes inEntityType, uint inEntityId) {

            // Stays null, and is returned as null, when the id is 0, when the type or the id has
            // no entry in mGameObjectTypeIDElementMap, or when the cached prefab is null.
            CRenderElement lRenderElementRef = null;
            // The map is keyed first by the entity type cast to uint and then by entity id. Both
            // ContainsKey checks run before indexing, so a missing key yields null instead of a
            // KeyNotFoundException.
            if (inEntityId > 0 && mGameObjectTypeIDElementMap.ContainsKey((uint)inEntityType) && mGameObjectTypeIDElementMap[(uint)inEntityType].ContainsKey(inEntityId)) {

                // get game object prefab
                GameObject lGameObjectPrefab = mGameObjectTypeIDElementMap[(uint)inEntityType][inEntityId];
                // Each call instantiates a new copy, so callers can hold several independent
                // elements of the same entity. The cached prefab itself is never returned.
                if (lGameObjectPrefab != null) {

                    // clone gameobject from game object prefab
                    GameObject lGameObject = UnityEngine.Object.Instantiate(lGameObjectPrefab);

                    // get renderelement reference from cloned game object
                    lRenderElementRef = lGameObject.GetComponent<CRenderElement>();
                    // Some prefabs carry the CRenderElement on their first child instead of the
                    // root; the fallback reads child index 0 only.
                    if (lRenderElementRef == null) {
                        // in case of target object we are child of cloned game object
                        lRenderElementRef = lGameObject.transform.GetChild(0).GetComponent<CRenderElement>();
                    }
                    // The clone is made visible and given a fixed scale value before it is
                    // detached, whatever state the prefab was stored in.
                    lRenderElementRef.SetIsVisible(true);
                    lRenderElementRef.SetScaleValue(CGeometry.CPointMake(0.99f, 0.99f));
                    // When the element uses a parent game object, that parent is detached and
                    // rescaled. Otherwise the element's own transform is, which for an element
                    // found on the child lifts it out of the cloned root. Local scale is reset to
                    // one after SetParent(null) in both cases.
                    if (lRenderElementRef.ParGONeeded) {
                        lRenderElementRef.mParGameObject.transform.SetParent(null);
                        lRenderElementRef.mParGameObject.transform.localScale = Vector3.one;
                    }
                    else {
                        lRenderElementRef.transform.SetParent(null);
                        lRenderElementRef.transform.localScale = Vector3.one;
                    }

                }

            }

            // The returned element belongs to a newly created scene object, and this method keeps
            // no reference to it.
            return lRenderElementRef;

        }


        // Update game object manager state.
        /// <summary>
        /// Updates the game objects.
        /// </summary>
        /// <param name="inVal">In value.</param>
        public void UpdateGameObjects(float inVal) {

            // remove revome marked objects from active list
            int lCount = mUnregisteredGameObjects.Count;
            // Unregistration is deferred to this point. Ids gathered since the last call are
            // removed from the object list, the update list and the map, and each object is passed
            // to StoreGameObjectInBackupMap. This all happens before any update runs, so an object
            // that was unregistered is not updated again.
            for (int i = 0; i < lCount; ++i) {
                uint lObjectId = mUnregisteredGameObjects[i];
                // Ids with no map entry are skipped, for example an id queued twice whose first
                // occurrence already removed it in this same loop.
                if (mGameObjectsMap.ContainsKey(lObjectId)) {
                    SCGameObject lGameObject = mGameObjectsMap[lObjectId];
                    mGameObjectsList.Remove(lGameObject);
                    mGameObjectsUpdateList.Remove(lGameObject);
                    StoreGameObjectInBackupMap(lGameObject);
                    mGameObjectsMap.Remove(lObjectId);
                }
            }
            // The queue is cleared after the pass so each queued id is handled only once.
            mUnregisteredGameObjects.Clear();


            // The count is read once before the loop, so objects appended to the update list
            // during this pass first update on the next call.
            lCount = mGameObjectsUpdateList.Count;
            for (int i = 0; i < lCount; ++i) {
                // inVal is forwarded unchanged to every object's Update.
                mGameObjectsUpdateList[i].Update(inVal);
            }

        }


        /// <summary>
        /// Loads the game objects from json string.
        /// </summary>
        /// <returns>the flag which state if some error occured at parsing</returns>
        /// <param name="inJsonObject">In json object.</param>
        public bool LoadGameObjectsFromJSONObject(Dictionary<string, object> inJsonObject) {

            // Set only when GetNewTiledGameObject throws, either for a saved entry or for a
            // default object. Conversion errors elsewhere are not caught here and leave the method
            // by exception.
            bool lErrorOccuredAtParsing = false;

            // A null or empty dictionary skips the profile data. The sub-object pass and the
            // default-object checks below still run, so an empty profile still receives the
            // required default objects.
            if(inJsonObject != null && inJsonObject.Count > 0) {
                

                // Raised for the whole read of profile entries and lowered at the end of this
                // block, before any default objects are built.
                mIsLoadingDataFromProfile = true;


                // unlocked terrain ids
                if(inJsonObject.ContainsKey("unlkd_trrs")) {
                    // unlkd_trrs must hold a JSON array, because it is read with an as cast. Each
                    // id goes through Convert.ToInt32, so a number stored as long or as a whole
                    // double both work; for example, 5.0 becomes 5.
                    var lUnlockTerrainList = inJsonObject["unlkd_trrs"] as List<object>;
                    for(int i = 0; i < lUnlockTerrainList.Count; ++i) {
                        mUnlockedTerrainIds.Add(Convert.ToInt32(lUnlockTerrainList[i]));
                    }
                }


                // add all unlocked terrain ids to terrain unlock manager
                List<int> lTerrainGroupIds = SCTerrainUnlockManager.Instance.GetUnlockedTerrainGroup();
                // The unlocked group list is read once, before the loop. Every id in
                // mUnlockedTerrainIds that is not already in that snapshot is added to
                // SCTerrainUnlockManager as a uint.
                foreach(var itrTerrainGroupId in mUnlockedTerrainIds) {
                    // Checking against the snapshot keeps groups the unlock manager already
                    // reports from being added a second time.
                    if(lTerrainGroupIds.Contains(itrTerrainGroupId) == false) {
                        SCTerrainUnlockManager.Instance.AddUnlockedTerrainGroupID((uint)itrTerrainGroupId);
                    }
                }



                // create all game objects from pre stored data
                List<object> lObjects = inJsonObject["objects"] as List<object>;
                // Entries are read in list order. The hedge and wall branches look up an object
                // already registered at the same coordinate, so their result depends on what
                // exists by the time they are reached.
                if(lObjects != null) {
                    for(int i = 0; i < lObjects.Count; ++i) {
                        Dictionary<string, object> lObject = lObjects[i] as Dictionary<string, object>;

                        //Get Entity Type
                        uint lObjectId = Convert.ToUInt32(lObject["o_id"]);
                        // o_id is the saved object id reused for the new object. entity_id picks
                        // the catalogue entry and, through its thousands part, the entity type.
                        uint lEntityId = Convert.ToUInt32(lObject["entity_id"]);
                        // The entity type is the thousands part of the entity id. An id of 3005
                        // gives type 3, and any id below 1000 gives type 0.
                        uint lEntityType = lEntityId / 1000;
                        CPoint lObjectPos = new CPoint(0.0f, 0.0f);
                        List<object> lObjectPosList = lObject["o_position"] as List<object>;
                        // Positions are read as two whole numbers, x then y, into a CPoint, so
                        // o_position must hold at least two items.
                        lObjectPos.x = Convert.ToInt32(lObjectPosList[0]);
                        lObjectPos.y = Convert.ToInt32(lObjectPosList[1]);
                        // The catalogue entity comes from SCGameEntityManager using the derived
                        // type and id. If it is null, the whole entry is skipped, including the
                        // summary path at the end.
                        SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((SCGameEntityTypes)lEntityType, lEntityId);

                        if(lGameEntity != null) {

                            // The subtype drives every branch below and is compared against a
                            // different enum depending on the entity type.
                            uint lGameEntitySubType = lGameEntity.GetEntitySubType();

                            // terrain
                            if((lEntityType == (uint)(SCGameEntityTypes.eSCGameEntityTypeObject) && lGameEntitySubType == (uint)(SCTerrainSubTypes.eSCTerrainTypeBase))
                                || (lEntityType == (uint)(SCGameEntityTypes.eSCGameEntityTypeAppliance) && lGameEntitySubType == (uint)(SCApplianceType.eSCApplianceTypeCooking))) {
                                // A saved base terrain tile or cooking appliance that stands on a
                                // tile still reported as locked forces that tile's terrain group
                                // to be unlocked. This keeps the unlock state in line with the
                                // saved layout even when the group id was absent from unlkd_trrs.
                                if(SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(lObjectPos) == false) {
                                    // The group id is looked up from the same tile position and
                                    // cast to uint for AddUnlockedTerrainGroupID.
                                    int lTerrainGroupId = SCTerrainUnlockManager.Instance.GetTerrainGroupID(lObjectPos);
                                    SCTerrainUnlockManager.Instance.AddUnlockedTerrainGroupID((uint)lTerrainGroupId);
                                }
                            }

                            // if the object is a dynamically traversible object, retrieve it's bg and pattern id's
                            if(lEntityType > 0 && lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeObject) {

                                // hedge
                                if(lGameEntitySubType == (uint)SCTerrainSubTypes.eSCTerrainTypeHedge ||
                                    lGameEntitySubType == (uint)SCTerrainSubTypes.eSCTerrainTypePath ||
                                    lGameEntitySubType == (uint)SCTerrainSubTypes.eSCTerrainTypeHole) {
                                    // Hedge, path and hole entries never create an object of their
                                    // own. They look up the object already on the base layer at
                                    // the same coordinate, write their pattern ids into it and
                                    // move to the next entry. If nothing replaceable is found
                                    // there, the entry has no effect.
                                    uint lBgGameObjectID = 0;
                                    lBgGameObjectID = (uint)SCObjectLayerManager.Instance.GetObjectIdForCoordinate(lObjectPos, SCGameObjectLayer.eGameObjectLayerBase, (uint)SCGameEntityTypes.eSCGameEntityTypeObject);
                                    // The as cast below turns either a null result or a
                                    // non-replaceable object into null, which skips the pattern
                                    // writes.
                                    SCGameObject lBgObject = Instance.GetGameObjectFromId(lBgGameObjectID);
                                    SCReplaceableObject lReplaceableBGObject = lBgObject as SCReplaceableObject;
                                    if(lReplaceableBGObject != null) {
                                        // The three ids are reset to 0 before reading, so any key
                                        // absent from the entry clears the value the base object
                                        // already had.
                                        lReplaceableBGObject.SetObjectGroupID(0);
                                        lReplaceableBGObject.SetBasePatternID(0);
                                        lReplaceableBGObject.SetSpecialPatternID(0);
                                        if(lObject.ContainsKey("object_placement_group_id")) {
                                            lReplaceableBGObject.SetObjectGroupID(Convert.ToInt32(lObject["object_placement_group_id"]));
                                        }
                                        if(lObject.ContainsKey("base_pattern_id")) {
                                            lReplaceableBGObject.SetBasePatternID(Convert.ToInt32(lObject["base_pattern_id"]));
                                        }
                                        if(lObject.ContainsKey("special_pattern_id")) {
                                            lReplaceableBGObject.SetSpecialPatternID(Convert.ToInt32(lObject["special_pattern_id"]));
                                        }
                                        // Only a positive special pattern id switches the special
                                        // pattern on and reapplies the object pattern. With 0, the
                                        // ids are stored but SetObjectPattern is not called here.
                                        if(lReplaceableBGObject.GetSpecialPatternID() > 0) {
                                            lReplaceableBGObject.SetShouldShowSpecialPattern (true);
                                            lReplaceableBGObject.SetObjectPattern ();
                                        }
                                    }

                                    // move to next item
                                    continue;
                                }

                                // wall
                                if(lGameEntitySubType == (uint)SCTerrainSubTypes.eSCTerrainTypeWall ||
                                    lGameEntitySubType == (uint)SCTerrainSubTypes.eSCTerrainTypeFence ||
                                    lGameEntitySubType == (uint)SCTerrainSubTypes.eSCTerrainTypeBrick) {
                                    // Wall, fence and brick entries follow the same steps as
                                    // hedges, but look up the object layer instead of the base
                                    // layer.
                                    uint lFgGameObjectID = 0;
                                    lFgGameObjectID = (uint)SCObjectLayerManager.Instance.GetObjectIdForCoordinate(lObjectPos, SCGameObjectLayer.eGameObjectLayerObject, (uint)SCGameEntityTypes.eSCGameEntityTypeObject);
                                    SCGameObject lFgObject = Instance.GetGameObjectFromId(lFgGameObjectID);
                                    SCReplaceableObject lReplaceableFGObject = lFgObject as SCReplaceableObject;
                                    if(lReplaceableFGObject != null) {
                                        lReplaceableFGObject.SetObjectGroupID(0);
                                        lReplaceableFGObject.SetBasePatternID(0);
                                        lReplaceableFGObject.SetSpecialPatternID(0);
                                        if(lObject.ContainsKey("object_placement_group_id")) {
                                            lReplaceableFGObject.SetObjectGroupID(Convert.ToInt32(lObject["object_placement_group_id"]));
                                        }
                                        if(lObject.ContainsKey("base_pattern_id")) {
                                            lReplaceableFGObject.SetBasePatternID(Convert.ToInt32(lObject["base_pattern_id"]));
                                        }
                                        if(lObject.ContainsKey("special_pattern_id")) {
                                            lReplaceableFGObject.SetSpecialPatternID(Convert.ToInt32(lObject["special_pattern_id"]));
                                        }
                                        if(lReplaceableFGObject.GetSpecialPatternID() > 0) {
                                            lReplaceableFGObject.SetShouldShowSpecialPattern (true);
                                            lReplaceableFGObject.SetObjectPattern ();
                                        }
                                    }

                                    // move to next item
                                    continue;
                                }

                            }



                            // create game object
                            if(lEntityId > 0 && lEntityType != (uint)SCGameEntityTypes.eSCGameEntityTypeNone &&
                                (lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeObject ||
                                lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeAppliance ||
                                lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeStorage ||
                                lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCustomer ||
                                 lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeSpecial ||
                                lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeGardenPatch ||
                                lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeTowerFarm ||
                                lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeChickenFarm)) {

                                // The saved state defaults to zero when o_state is absent. It is
                                // kept aside because the object is always created in state zero;
                                // the saved state is applied later, at a different point for each
                                // entity type.
                                SCGameObjectStates lObjectState = SCGameObjectStates.eSCGameObjectStateZero;
                                lObjectState = SCGameObjectStates.eSCGameObjectStateZero;
                                // The saved integer is cast straight to SCGameObjectStates.
                                if(lObject.ContainsKey("o_state")) {
                                    lObjectState = (SCGameObjectStates)Convert.ToInt32(lObject["o_state"]);
                                }


                                // if game entity is customer then it need player select and successfully unlocked recipe and ingredient to further initialization
                                // we can't initialize this add-ons properly all time so we move the initialization of this game object in other place.
                                if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCustomer && lGameEntitySubType != (uint)SCCharactorType.eSCCharactorTypeSpecial) {
                                    // Nothing has been created yet for these entries, so skipping
                                    // them needs no Release.
                                    continue;
                                }

                                // singer stage can get tap joy success only after some time of play in game
                                // so we are not synchronizing this now this will be synchronized at TJ get success period
                                if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCustomer && lGameEntitySubType == (uint)SCCharactorType.eSCCharactorTypeSpecial && lObjectState == SCGameObjectStates.eSCGameObjectStateZero) {
                                    // A special-subtype customer is loaded only when its saved
                                    // state is non-zero.
                                    continue;
                                }


                                // set vars of game object

                                bool lIsObjectFlipped = false;
                                // The flip flag is needed before creation because it is passed to
                                // GetNewTiledGameObject. Any positive value counts as flipped, for
                                // example 1 or 2, while 0 does not.
                                if(lObject.ContainsKey("is_object_flipped")) {
                                    lIsObjectFlipped = Convert.ToInt32(lObject["is_object_flipped"]) > 0;
                                }

                                SCGameObject lNewGameObject = null;
                                // The saved object id is reused, but the saved state is not
                                // passed. A throw is recorded in the return flag, and the entry is
                                // then skipped by the null check, so one failing entry does not
                                // stop the rest of the list.
                                try {
                                    lNewGameObject = GetNewTiledGameObject(lObjectPos,(SCGameEntityTypes)lEntityType, lEntityId, lObjectId, SCGameObjectStates.eSCGameObjectStateZero, lIsObjectFlipped);
                                }
                                catch(Exception lException) {
                                    lErrorOccuredAtParsing = true;
                                }


                                // Entries whose creation returned null or threw are skipped
                                // without a Release, since no object was obtained.
                                if(lNewGameObject == null) {
                                    continue;
                                }



                                // collect pre-stored shared value for every game object
                                if(lObject.ContainsKey("index_of_so")) {
                                    // Shared fields are applied only when their key is present;
                                    // otherwise the value the object received at creation stays.
                                    lNewGameObject.SetIndexOfSubItem(Convert.ToInt32(lObject["index_of_so"]));
                                }
                                if(lObject.ContainsKey("o_state_start")) {
                                    lNewGameObject.SetObjectStateStartTime(Convert.ToInt32(lObject["o_state_start"]));
                                }
                                if(lObject.ContainsKey("o_prod_count")) {
                                    lNewGameObject.SetProductCount(Convert.ToInt32(lObject["o_prod_count"]));
                                }
                                if(lObject.ContainsKey("is_object_flipped")) {
                                    // The flip flag is applied again through the setter on the
                                    // created object.
                                    lNewGameObject.SetIsObjectFlipped((Convert.ToInt32(lObject["is_object_flipped"]) > 0));
                                }
                                if(lObject.ContainsKey("t_group_id")) {
                                    lNewGameObject.SetTerrainGroupID(Convert.ToInt32(lObject["t_group_id"]));
                                }
                                if(lObject.ContainsKey("water_count")) {
                                    lNewGameObject.SetWateringCount(Convert.ToInt32(lObject["water_count"]));
                                }

                                // Coins, XP and time are read only for garden patches.
                                if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeGardenPatch) {
                                    if(lObject.ContainsKey("cns_val")) {
                                        lNewGameObject.SetCoinsValue(Convert.ToInt32(lObject["cns_val"]));
                                    }
                                    if(lObject.ContainsKey("xp_val")) {
                                        lNewGameObject.SetXPValue(Convert.ToInt32(lObject["xp_val"]));
                                    }
                                    if(lObject.ContainsKey("time")) {
                                        lNewGameObject.SetTime(Convert.ToInt32(lObject["time"]));
                                    }
                                }

                                // sub objects
                                if(lObject.ContainsKey("sub_objects")) {
                                    // Sub-objects are restored as ids only. Those ids are resolved
                                    // again in the sub-object pass after the whole list is loaded.
                                    List<object> lSubObjectsList = lObject["sub_objects"] as List<object>;
                                    for(int j = 0; j < lSubObjectsList.Count; ++j) {
                                        lNewGameObject.AddSubObject(Convert.ToUInt32(lSubObjectsList[j]));
                                    }
                                }

                                // Every loaded object is marked purchased before it is placed.
                                lNewGameObject.SetIsPurchased();
                                // set variables of replaceable objects
                                SCReplaceableObject lReplaceableObject = lNewGameObject as SCReplaceableObject;
                                // Unlike the hedge and wall branches, these ids are not reset to 0
                                // first, so a missing key keeps the value the new object got at
                                // creation.
                                if(lReplaceableObject != null) {
                                    if(lObject.ContainsKey("object_placement_group_id")) {
                                        lReplaceableObject.SetObjectGroupID(Convert.ToInt32(lObject["object_placement_group_id"]));
                                    }
                                    if(lObject.ContainsKey("base_pattern_id")) {
                                        lReplaceableObject.SetBasePatternID(Convert.ToInt32(lObject["base_pattern_id"]));
                                    }
                                    if(lObject.ContainsKey("special_pattern_id")) {
                                        lReplaceableObject.SetSpecialPatternID(Convert.ToInt32(lObject["special_pattern_id"]));
                                    }
                                }


                                // intialize all game object properly
                                if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeAppliance) {

                                    // Dirty and plate appliances are placed without their saved
                                    // state. Other appliances get the saved state before
                                    // placement.
                                    if(lGameEntitySubType == (uint)SCApplianceType.eSCApplianceTypeDirty ||
                                        lGameEntitySubType == (uint)SCApplianceType.eSCApplianceTypePlate) {

                                        PlaceGameObject(lNewGameObject, false);
                                    }
                                    else {

                                        lNewGameObject.SetObjectState(lObjectState);
                                        PlaceGameObject(lNewGameObject, false);
                                    }


                                    // register appliance in restaurent manager
                                    if(lGameEntitySubType == (uint)SCApplianceType.eSCApplianceTypeCooking ||
                                        lGameEntitySubType == (uint)SCApplianceType.eSCApplianceTypeChopping) {
                                        // Only cooking and chopping appliances are registered with
                                        // SCRestaurentManager, by their object id.
                                        SCRestaurentManager.Instance.RegisterAppliance(lNewGameObject.GetObjectID());
                                    }

                                    // update cooking station appliance details
                                    if(lGameEntitySubType == (uint)SCApplianceType.eSCApplianceTypeDirty ||
                                        lGameEntitySubType == (uint)SCApplianceType.eSCApplianceTypeCooking ||
                                        lGameEntitySubType == (uint)SCApplianceType.eSCApplianceTypeChopping) {

                                        // This is a direct cast, so dirty, cooking and chopping
                                        // objects must be SCCookingStationObject instances, and
                                        // their entity must be an SCUtilityItem. Otherwise an
                                        // InvalidCastException is thrown.
                                        SCCookingStationObject lCookingStationObject = (SCCookingStationObject)lNewGameObject;
                                        if(lObject.ContainsKey("appl_cook_info")) {

                                            // The entity's slot infos hold each slot's initial
                                            // capacity, which is used below as a floor for the
                                            // loaded capacity.
                                            SCUtilityItem lCookingAppliance = (SCUtilityItem)lCookingStationObject.GetGameEntityRef();
                                            List<SCSlotInfo> lApplianceSlotInfoList = lCookingAppliance.GetSlotInfos();

                                            List<SCSlotCookInfo> lSlotCookInfoList = lCookingStationObject.GetSlotCookInfos();
                                            // appl_cook_info must be a JSON array of objects, one
                                            // per slot, in slot order.
                                            List<object> lSlotCookValuesList = lObject["appl_cook_info"] as List<object>;

                                            // Saved slots are matched to the station's slot cook
                                            // infos by the same index j, so the saved list must
                                            // not hold more items than GetSlotCookInfos returns.
                                            for(int j = 0; j < lSlotCookValuesList.Count; ++j) {

                                                // loaded slot cook info
                                                SCSlotCookInfo lSlotCookInfo = lSlotCookInfoList[j];

                                                // default values
                                                Dictionary<string, object> lSlotCookInfoValues = lSlotCookValuesList[j] as Dictionary<string, object>;
                                                // Each slot is first reset to an idle, locked, empty
                                                // default, so keys missing from the saved slot do
                                                // not leave earlier values behind.
                                                lSlotCookInfo.mCurrentCapacity = 0;
                                                lSlotCookInfo.mSelectedRecipeID = 0;
                                                lSlotCookInfo.mSelectedCountToCook = 0;
                                                lSlotCookInfo.mCookStartTime = 0;
                                                lSlotCookInfo.mTotalCookTime = 0;
                                                lSlotCookInfo.mCookState = SCCookStates.eSCCookStateIdle;
                                                lSlotCookInfo.mIsUnlocked = false;
                                                lSlotCookInfo.mIsJustUnlockedNow = false;

                                                // collect values
                                                if(lSlotCookInfoValues.ContainsKey("slot_capacity")) {
                                                    lSlotCookInfo.mCurrentCapacity = Convert.ToUInt32(lSlotCookInfoValues["slot_capacity"]);
                                                }
                                                if(lSlotCookInfoValues.ContainsKey("slot_recipe_id")) {
                                                    lSlotCookInfo.mSelectedRecipeID = Convert.ToUInt32(lSlotCookInfoValues["slot_recipe_id"]);
                                                }
                                                if(lSlotCookInfoValues.ContainsKey("slot_sel_count")) {
                                                    lSlotCookInfo.mSelectedCountToCook = Convert.ToUInt32(lSlotCookInfoValues["slot_sel_count"]);
                                                }
                                                if(lSlotCookInfoValues.ContainsKey("slot_start_time")) {
                                                    // The start time is read as a signed int, while the
                                                    // capacity, recipe, count and total time fields are
                                                    // unsigned.
                                                    lSlotCookInfo.mCookStartTime = Convert.ToInt32(lSlotCookInfoValues["slot_start_time"]);
                                                }
                                                if(lSlotCookInfoValues.ContainsKey("slot_tot_time")) {
                                                    lSlotCookInfo.mTotalCookTime = Convert.ToUInt32(lSlotCookInfoValues["slot_tot_time"]);
                                                }
                                                if(lSlotCookInfoValues.ContainsKey("slot_cook_state")) {
                                                    lSlotCookInfo.mCookState = (SCCookStates)Convert.ToInt32(lSlotCookInfoValues["slot_cook_state"]);
                                                }
                                                if(lSlotCookInfoValues.ContainsKey("slot_unlocked")) {
                                                    // Flags are stored as integers, and any positive
                                                    // value reads as true.
                                                    lSlotCookInfo.mIsUnlocked = Convert.ToInt32(lSlotCookInfoValues["slot_unlocked"]) > 0;
                                                }
                                                if(lSlotCookInfoValues.ContainsKey("slot_unlocked_just_now")) {
                                                    lSlotCookInfo.mIsJustUnlockedNow = Convert.ToInt32(lSlotCookInfoValues["slot_unlocked_just_now"]) > 0;
                                                }


                                                // recheck and reassign initial capacity
                                                if(lApplianceSlotInfoList.Count > j) {
                                                    // A saved capacity below the slot's initial capacity
                                                    // is raised to it: a saved 2 with an initial 4
                                                    // becomes 4, while a saved 6 stays 6. Slots beyond
                                                    // the appliance's slot info list keep the saved
                                                    // value.
                                                    if(lSlotCookInfo.mCurrentCapacity < lApplianceSlotInfoList[j].mInitialCapacity) {
                                                        lSlotCookInfo.mCurrentCapacity = lApplianceSlotInfoList[j].mInitialCapacity;
                                                    }
                                                }
                                            }
                                        }

                                        if(lObject.ContainsKey("num_cooked")) {
                                            // The cooked-recipe count is restored for all three
                                            // cooking-station subtypes, whether or not
                                            // appl_cook_info is present.
                                            lCookingStationObject.SetNumberOfRecipesCooked(Convert.ToInt32(lObject["num_cooked"]));
                                        }

                                        // set chef association
                                        int lAssociatedChefEnitityID = 0;
                                        if(lObject.ContainsKey("associated_chef_e_id")) {
                                            lAssociatedChefEnitityID = Convert.ToInt32(lObject["associated_chef_e_id"]);
                                        }
                                        // A chef is associated only for a positive entity id. A
                                        // value of 0 or a missing key leaves the appliance
                                        // unassociated here.
                                        if(lAssociatedChefEnitityID > 0) {
                                            SCRestaurentManager.Instance.AssociateChefForAppliance((uint)lAssociatedChefEnitityID, lNewGameObject.GetObjectID(), false);
                                        }
                                    }
                                }
                                else if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCustomer) {
                                    // for customer we are not required to change state since we have already set the state while generating this customer
                                    // if chef is there than synchronize chefs position
                                    lNewGameObject.SetObjectState(lObjectState);
                                    // Customers that reach this point are the special subtype with
                                    // a non-zero state. The state is set before placement, and
                                    // UpdateToCurrentState runs after it.
                                    PlaceGameObject(lNewGameObject, false);
                                    lNewGameObject.UpdateToCurrentState();
                                }
                                else if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeStorage) {
                                    SCStorageObject lStorageObject = lNewGameObject as SCStorageObject;
                                    // Storage capacity is restored only when the created object is
                                    // an SCStorageObject and the key exists. Placement and the
                                    // state update run either way.
                                    if(lStorageObject != null && lObject.ContainsKey("curr_capacity")) {
                                        lStorageObject.SetStorageCapacity(Convert.ToUInt32(lObject["curr_capacity"]));
                                    }
                                    PlaceGameObject(lNewGameObject, false);
                                    lNewGameObject.UpdateToCurrentState();
                                }
                                else if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeObject) {
                                    // A loaded table is one of the restaurant's tables, as a placed one is.
                                    if(lGameEntitySubType == 1 || lGameEntitySubType == 34) {
                                        SCRestaurentManager.Instance.RegisterTable(lNewGameObject.GetObjectID());
                                    }

                                    // extra task for decorative farm objects
                                    if(SCGameEntityManager.Instance.IsSpecialDecorativeEntity(lEntityId)) {
                                        // Special decorative objects restore their
                                        // currency-generation start time as a double and their
                                        // generation state and count as integers. An object that
                                        // is not an SCSpecialDecorativeObject is left unchanged.
                                        SCSpecialDecorativeObject lSpecialDecorativeObject = lNewGameObject as SCSpecialDecorativeObject;
                                        if(lSpecialDecorativeObject != null) {

                                            // First time checking the time for currency generation
                                            if(lObject.ContainsKey("spl_dec_ern_strt_tim")) {
                                                lSpecialDecorativeObject.SetSpecialDecorativeGeneStartTime(Convert.ToDouble(lObject["spl_dec_ern_strt_tim"]));
                                            }
                                            if(lObject.ContainsKey("spl_dec_gen_stat")) {
                                                lSpecialDecorativeObject.SetSpecialDecorativeGenerationState(Convert.ToInt32(lObject["spl_dec_gen_stat"]));
                                            }
                                            if(lObject.ContainsKey("spl_dec_gen_cnt")) {
                                                lSpecialDecorativeObject.SetNoOfTimCurrencyGen(Convert.ToInt32(lObject["spl_dec_gen_cnt"]));
                                            }
                                        }
                                    }
                                }



                                // extra work for special objects
                                if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeSpecial
                                    && lGameEntitySubType != (uint)SCGameEntitySpecialType.eSCGameEntitySpecialTypeMenu) {
                                    //We need to Check whether the collection should be automatic or not based on the game object state 
                                    SCSpecialObject lSpecialObject = lNewGameObject as SCSpecialObject;
                                    // Non-menu special objects are neither placed nor
                                    // state-updated in this method; only their saved fields are
                                    // restored here.
                                    if(lSpecialObject != null) {
                                        if(lGameEntitySubType == (uint)SCGameEntitySpecialType.eSCGameEntitySpecialTypeWine) {
                                            // filling slot and processing storate data properly
                                            if(lObject.ContainsKey("cur_slot_level")) {
                                                // The wine counter restores its slot and stage
                                                // levels, then its per-slot process data.
                                                lSpecialObject.SetCurrentSlotLevel(Convert.ToInt32(lObject["cur_slot_level"]));
                                            }
                                            if(lObject.ContainsKey("col_stage_level")) {
                                                lSpecialObject.SetCurrentStageLevel(Convert.ToInt32(lObject["col_stage_level"]));
                                            }
                                            if(lObject.ContainsKey("wine_ctr_proc_info")) {

                                                List<SCSlotProcessInfo> lSlotProcessInfoList = lSpecialObject.GetSlotProcessInfos();
                                                List<object> lProcessSlotInfoList = lObject["wine_ctr_proc_info"] as List<object>;

                                                // Saved process slots are matched to
                                                // GetSlotProcessInfos by the same index, so the
                                                // saved list must not be longer than that list.
                                                for(int j = 0; j < lProcessSlotInfoList.Count; ++j) {

                                                    SCSlotProcessInfo lSlotProcessInfo = lSlotProcessInfoList[j];
                                                    // Each process slot is reset to zero values before
                                                    // the saved keys are read, so absent keys do not
                                                    // carry over earlier values.
                                                    Dictionary<string, object> lProcessSlotInfoValues = lProcessSlotInfoList[j] as Dictionary<string, object>;

                                                    //default values
                                                    lSlotProcessInfo.mCurrentCapacity = 0;
                                                    lSlotProcessInfo.mSelectedIngreID = 0;
                                                    lSlotProcessInfo.mSelectedNextIngreID = 0;
                                                    lSlotProcessInfo.mSelectedCountToProcess = 0;
                                                    lSlotProcessInfo.mTotalProcessTime = 0;
                                                    lSlotProcessInfo.mTotalGainCount = 0;
                                                    lSlotProcessInfo.mProcessStartTime = 0;
                                                    lSlotProcessInfo.mRemainingTime = 0;

                                                    //collect process values
                                                    if(lProcessSlotInfoValues.ContainsKey("proc_capacity")) {
                                                        lSlotProcessInfo.mCurrentCapacity = Convert.ToUInt32(lProcessSlotInfoValues["proc_capacity"]);
                                                    }
                                                    if(lProcessSlotInfoValues.ContainsKey("proc_ingre_id")) {
                                                        lSlotProcessInfo.mSelectedIngreID = Convert.ToUInt32(lProcessSlotInfoValues["proc_ingre_id"]);
                                                    }
                                                    if(lProcessSlotInfoValues.ContainsKey("proc_nxt_ingre_id")) {
                                                        lSlotProcessInfo.mSelectedNextIngreID = Convert.ToUInt32(lProcessSlotInfoValues["proc_nxt_ingre_id"]);
                                                    }
                                                    if(lProcessSlotInfoValues.ContainsKey("proc_nxt_cnt")) {
                                                        lSlotProcessInfo.mSelectedCountToProcess = Convert.ToUInt32(lProcessSlotInfoValues["proc_nxt_cnt"]);
                                                    }
                                                    if(lProcessSlotInfoValues.ContainsKey("proc_tm_len")) {
                                                        lSlotProcessInfo.mTotalProcessTime = Convert.ToUInt32(lProcessSlotInfoValues["proc_tm_len"]);
                                                    }
                                                    if(lProcessSlotInfoValues.ContainsKey("proc_gain")) {
                                                        lSlotProcessInfo.mTotalGainCount = Convert.ToUInt32(lProcessSlotInfoValues["proc_gain"]);
                                                    }
                                                    if(lProcessSlotInfoValues.ContainsKey("proc_start_tm")) {
                                                        // The process start time is read as a double, while
                                                        // the remaining time is an int.
                                                        lSlotProcessInfo.mProcessStartTime = Convert.ToDouble(lProcessSlotInfoValues["proc_start_tm"]);
                                                    }
                                                    if(lProcessSlotInfoValues.ContainsKey("proc_rem_tm")) {
                                                        lSlotProcessInfo.mRemainingTime = Convert.ToInt32(lProcessSlotInfoValues["proc_rem_tm"]);
                                                    }
                                                    // Every slot present in the saved list is marked
                                                    // unlocked, whatever its saved values are. Slots
                                                    // past the saved list's length keep their previous
                                                    // flag.
                                                    lSlotProcessInfo.mIsUnlocked = true;
                                                }
                                            }
                                        }
                                        else {

                                            // Other non-menu specials restore collection timing,
                                            // collected count, working state and levels.
                                            if(lObject.ContainsKey("col_start_time")) {
                                                lSpecialObject.SetCollectionStartTime(Convert.ToDouble(lObject["col_start_time"]));
                                            }
                                            if(lObject.ContainsKey("last_col_time")) {
                                                lSpecialObject.SetLastCollectedTime(Convert.ToDouble(lObject["last_col_time"]));
                                            }
                                            if(lObject.ContainsKey("col_val_count")) {
                                                lSpecialObject.SetCollectedValueCount(Convert.ToInt32(lObject["col_val_count"]));
                                            }
                                            if(lObject.ContainsKey("cur_workin_state")) {
                                                // The working state integer is cast straight to
                                                // SCSpecialObjectStates.
                                                lSpecialObject.SetCurrentWorkingState((SCSpecialObjectStates)Convert.ToInt32(lObject["cur_workin_state"]));
                                            }
                                            if(lObject.ContainsKey("cur_slot_level")) {
                                                lSpecialObject.SetCurrentSlotLevel(Convert.ToInt32(lObject["cur_slot_level"]));
                                            }
                                            if(lObject.ContainsKey("col_stage_level")) {
                                                lSpecialObject.SetCurrentStageLevel(Convert.ToInt32(lObject["col_stage_level"]));
                                            }
                                            if(lObject.ContainsKey("chck_lvl_unlck")) {
                                                // A positive saved value turns the level-based
                                                // unlock check on. With no saved key, the check is
                                                // on only when the saved state is zero, for example
                                                // for an entry without o_state.
                                                lSpecialObject.SetCheckForLevelBasedUnlock((Convert.ToInt32(lObject["chck_lvl_unlck"]) > 0));
                                            }
                                            else {
                                                // new object can't check level based unlock
                                                lSpecialObject.SetCheckForLevelBasedUnlock(lObjectState == SCGameObjectStates.eSCGameObjectStateZero);
                                            }
                                        }

                                    }

                                }
                                else {
                                    // This branch runs for every loaded object except non-menu
                                    // specials. Appliances, customers and storage objects placed
                                    // above therefore pass through PlaceGameObject and
                                    // UpdateToCurrentState again here, followed by Release for
                                    // every created object.
                                    PlaceGameObject(lNewGameObject, false);

                                    if(lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeGardenPatch) {
                                        // Only garden patches of subtype 4 or 5 get their saved
                                        // state, and only after placement.
                                        if(lGameEntitySubType == 4 || lGameEntitySubType == 5) {
                                            lNewGameObject.SetObjectState(lObjectState);
                                        }
                                    }

                                    lNewGameObject.UpdateToCurrentState();
                                }


                                // release game object
                                lNewGameObject.Release();
                            }

                            // summaries
                            if(lEntityId > 0 && lEntityType != (uint)SCGameEntityTypes.eSCGameEntityTypeNone &&
                                                        (lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCAO ||
                                                            lEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeRecipe)) {
                                // CAO and recipe entries are created through GetNewGameObject
                                // without a tile position and released right away. No saved fields
                                // beyond the ids are applied to them.
                                SCGameObject lSummaryObject = GetNewGameObject((SCGameEntityTypes)lEntityType, lEntityId, lObjectId);
                                if(lSummaryObject != null) {
                                    lSummaryObject.Release();
                                }
                            }

                        }

                    }
                }


                // locked objects
                if(inJsonObject.ContainsKey("locked_objects")) {
                    // Locked objects are only recorded, not created. The e_id, o_pos and o_rot
                    // keys must all be present in every entry.
                    var lLockedObjectsList = inJsonObject["locked_objects"] as List<object>;
                    for(int i = 0; i < lLockedObjectsList.Count; ++i) {

                        // A new SCLockedObject is appended to mLockedObjects for each entry.
                        // Existing entries there are kept, so loading the same data twice adds its
                        // entries twice.
                        SCLockedObject lLockedObject = new SCLockedObject();
                        var lLockedObjectValues = lLockedObjectsList[i] as Dictionary<string, object>;
                        lLockedObject.mEntityId = Convert.ToUInt32(lLockedObjectValues["e_id"]);
                        var lLockedObjectPosList = lLockedObjectValues["o_pos"] as List<object>;
                        lLockedObject.mObjectPos.x = Convert.ToInt32(lLockedObjectPosList[0]);
                        lLockedObject.mObjectPos.y = Convert.ToInt32(lLockedObjectPosList[1]);
                        // Any positive o_rot value counts as rotated. mIsAdded always starts false
                        // for a loaded entry.
                        lLockedObject.mIsRotated = Convert.ToInt32(lLockedObjectValues["o_rot"]) > 0;

                        lLockedObject.mIsAdded = false;
                        mLockedObjects.Add(lLockedObject);
                    }
                }

                mIsLoadingDataFromProfile = false;
            }

            // we should not allow existing game object to able to produce sub objects
            for(int i = 0; i < mGameObjectsList.Count; ++i) {
                // For each object's sub-object ids, the pass finds the sub-object's child element
                // carrying the base element tag, hides it and removes its children.
                SCGameObject lGameObject = mGameObjectsList[i];
                if(lGameObject != null) {
                    List<uint> lSubObjects = lGameObject.GetSubObjects();
                    for(int j = 0; j < lSubObjects.Count; ++j) {
                        SCGameObject lSubObject = GetGameObjectFromId(lSubObjects[j]);
                        // The render element is checked before ChildWithTag, so ids with no live
                        // object or no render element are skipped.
                        if(lSubObject != null && lSubObject.GetRenderElementRef() != null) {
                            CRenderElement lSubObjectRef = lSubObject.GetRenderElementRef().ChildWithTag(SCDefaults.SC_OBJECT_BASE_ELE_TAG);
                            if(lSubObjectRef != null) {
                                lSubObjectRef.SetIsVisible(false);
                                lSubObjectRef.RemoveAllChilds(false);
                            }
                        }
                    }
                }
            }



            // check storage fridge
            {
                // Each default check looks for any object of a required subtype. If none exists
                // after loading, one is created at its fixed default position with a fixed entity
                // id and object id 0, marked purchased, placed, brought to its current state and
                // released.
                List<SCGameObject> lGameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageSubTypes.eSCStorageTypeRefrigerator, false);
                if(lGameObjects.Count == 0) {
                    SCGameObject lFridgeObject = null;
                    try {
                        lFridgeObject = GetNewTiledGameObject(SCDefaults.SC_STORAGE_REFRIG_POS, SCGameEntityTypes.eSCGameEntityTypeStorage, 2001, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
                    }
                    catch(Exception lException) {
                        lErrorOccuredAtParsing = true;
                    }
                    if(lFridgeObject != null) {
                        // The fridge and the recipe container are created flipped; the pantry,
                        // dishwasher and chopping board are not.
                        lFridgeObject.SetIsObjectFlipped(true);
                        lFridgeObject.SetIsPurchased();
                        PlaceGameObject(lFridgeObject, false);
                        lFridgeObject.UpdateToCurrentState();
                        lFridgeObject.Release();
                    }
                }
                lGameObjects.Clear();
            }


            // check storage containter
            {
                List<SCGameObject> lGameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageSubTypes.eSCStorageTypeRawRecipe, false);
                if(lGameObjects.Count == 0) {
                    SCGameObject lContainerObject = null;
                    try {
                        lContainerObject = GetNewTiledGameObject(SCDefaults.SC_STORAGE_RECIPE_POS, SCGameEntityTypes.eSCGameEntityTypeStorage, 2002, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
                    }
                    catch(Exception lException) {
                        lErrorOccuredAtParsing = true;
                    }
                    if(lContainerObject != null) {
                        lContainerObject.SetIsObjectFlipped(true);
                        lContainerObject.SetIsPurchased();
                        PlaceGameObject(lContainerObject, false);
                        lContainerObject.UpdateToCurrentState();
                        lContainerObject.Release();
                    }
                }
                lGameObjects.Clear();
            }

            // check storage woodrak
            {
                // Each check is independent, so a profile missing several kinds gets all of them,
                // while a kind that already has one or more objects gets nothing new.
                List<SCGameObject> lGameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeStorage, (uint)SCStorageSubTypes.eSCStorageTypePantry, false);
                if(lGameObjects.Count == 0) {
                    SCGameObject lWoodRakObject = null;
                    try {
                        lWoodRakObject = GetNewTiledGameObject(SCDefaults.SC_STORAGE_WODRAK_POS, SCGameEntityTypes.eSCGameEntityTypeStorage, 2003, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
                    }
                    catch(Exception lException) {
                        lErrorOccuredAtParsing = true;
                    }
                    if(lWoodRakObject != null) {
                        lWoodRakObject.SetIsPurchased();
                        PlaceGameObject(lWoodRakObject, false);
                        lWoodRakObject.UpdateToCurrentState();
                        lWoodRakObject.Release();
                    }
                }
                lGameObjects.Clear();
            }

            // check dishwasher
            {
                // The appliance defaults use the dirty and plate subtypes, the same two subtypes
                // that are placed without saved state during loading.
                List<SCGameObject> lGameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceType.eSCApplianceTypeDirty, false);
                if(lGameObjects.Count == 0) {
                    SCGameObject lDirtyStationObject = null;
                    try {
                        lDirtyStationObject = GetNewTiledGameObject(SCDefaults.SC_DISH_WASHER_POS, SCGameEntityTypes.eSCGameEntityTypeAppliance, 1013, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
                    }
                    catch(Exception lException) {
                        lErrorOccuredAtParsing = true;
                    }
                    if(lDirtyStationObject != null) {
                        lDirtyStationObject.SetIsPurchased();
                        PlaceGameObject(lDirtyStationObject, false);
                        lDirtyStationObject.UpdateToCurrentState();
                        lDirtyStationObject.Release();
                    }
                }
                lGameObjects.Clear();
            }

            // check Cutting board
            {
                List<SCGameObject> lGameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceType.eSCApplianceTypePlate, false);
                if(lGameObjects.Count == 0) {
                    SCGameObject lChoppingBoardObject = null;
                    try {
                        lChoppingBoardObject = GetNewTiledGameObject(SCDefaults.SC_CHOPING_TABLE_POS, SCGameEntityTypes.eSCGameEntityTypeAppliance, 1009, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
                    }
                    catch(Exception lException) {
                        lErrorOccuredAtParsing = true;
                    }
                    if(lChoppingBoardObject != null) {
                        lChoppingBoardObject.SetIsPurchased();
                        PlaceGameObject(lChoppingBoardObject, false);
                        lChoppingBoardObject.UpdateToCurrentState();
                        lChoppingBoardObject.Release();
                    }
                }
                lGameObjects.Clear();
            }


            // check singer stage
            {
                List<SCGameObject> lGameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)SCGameEntitySpecialType.eSCGameEntitySpecialTypeSinger, false);
                if(lGameObjects.Count == 0) {
                    SCGameObject lSingerStageObject = null;
                    try {
                        lSingerStageObject = GetNewTiledGameObject(SCDefaults.SC_SINGER_STAGE_POS, SCGameEntityTypes.eSCGameEntityTypeSpecial, 11002, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
                    }
                    catch(Exception lException) {
                        lErrorOccuredAtParsing = true;
                    }
                    // The singer stage is created and marked purchased but, unlike the storage and
                    // appliance defaults, is neither placed nor updated here.
                    if(lSingerStageObject != null) {
                        lSingerStageObject.SetIsPurchased();
                        lSingerStageObject.Release();
                    }
                }
                lGameObjects.Clear();
            }


            // check wine counter
            {
                List<SCGameObject> lGameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)SCGameEntitySpecialType.eSCGameEntitySpecialTypeWine, false);
                if(lGameObjects.Count == 0) {
                    // try pool
                    if(SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(SCDefaults.SC_WINE_COUNTER_POS)) {
                        SCGameObject lWineCounterObject = null;
                        try {
                            lWineCounterObject = GetNewTiledGameObject(SCDefaults.SC_WINE_COUNTER_POS, SCGameEntityTypes.eSCGameEntityTypeSpecial, 11003, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
                        }
                        catch(Exception lException) {
                            lErrorOccuredAtParsing = true;
                        }
                        if(lWineCounterObject != null) {
                            lWineCounterObject.SetIsPurchased();
                            lWineCounterObject.Release();
                        }
                    }
                    else if(IsObjectAddedToDefaultList(11003) == false) {
                        AddObjectToDefaultList(11003, SCDefaults.SC_WINE_COUNTER_POS, false);
                    }
                }
                lGameObjects.Clear();
            }

            // menu stand
            {
                // The menu stand is placed and updated in the same way as the storage defaults.
                List<SCGameObject> lGameObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, (uint)SCGameEntitySpecialType.eSCGameEntitySpecialTypeMenu, false);
                if(lGameObjects.Count == 0) {
                    SCGameObject lMenuStandObject = null;
                    try {
                        lMenuStandObject = GetNewTiledGameObject(SCDefaults.SC_MENU_STAND_POS, SCGameEntityTypes.eSCGameEntityTypeSpecial, 11001, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
                    }
                    catch(Exception lException) {
                        lErrorOccuredAtParsing = true;
                    }
                    if(lMenuStandObject != null) {
                        lMenuStandObject.SetIsPurchased();
                        PlaceGameObject(lMenuStandObject, false);
                        lMenuStandObject.UpdateToCurrentState();
                        lMenuStandObject.Release();
                    }
                }
            }


            // in last reset game object manager state to idle
            mGameObjectManagerState = SCGameObjectManagerStates.Idle;


            // True means at least one GetNewTiledGameObject call threw, for a saved entry or a
            // default object. False does not mean every entry produced an object, because null
            // results and skipped entries are not flagged.
            return lErrorOccuredAtParsing;

        }


        #endregion
    }

}
