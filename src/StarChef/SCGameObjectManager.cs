/*
 * Keeps one registry of the game objects placed in the tile-map scene. Each registered object gets
 * an object id and one retain, and is indexed by id, in a flat list, and by entity type and
 * entity; active kinds also go on an update list. Ids come from two counters, one for static kinds
 * and one for the rest, and ids loaded with an object push those counters forward so later ids are
 * higher. Unregistering only queues an id: UnregisterAllGameObject later detaches queued objects
 * and passes each to StoreGameObjectInBackupMap, which releases it or hides it in a pool that
 * GetGameObjectStoreMap draws from. DeleteInstance resets the registry but keeps that pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Neuron;

namespace StarChef
{
    public partial class SCGameObjectManager
    {
        public const int SC_OBJECT_BASE_ELE_TAG = 11201;
        public const int SC_OBJECT_ITEM_ELE_TAG = 11202;
        public const int SC_OBJECT_ITEM_SUB_TAG = 11203;
        public const int SC_OBJECT_BUILD_ELE_TAG = 11204;

        public const int SC_RECIPE_BASE_ELE_TAG = 17201;
        public const int SC_RECIPE_IMAGE_ELE_TAG = 17202;

        public const int SC_WATERING_INDICATOR_TAG = 95455;
        public const int SC_HELP_INDICATOR_TAG = 95456;
        public const int SC_HELPER_INDICATOR_TAG = 95457;

        public const int SC_LIKE_TROPHY_TAP_ANIM_TAG = 10000;

        /// <summary>
        /// RegisterGameObject uses ids at or above this value as given but lets them move neither
        /// id counter; a given id below it can raise the matching counter through
        /// CheckAndUpdatedUniqueObjectId.
        /// </summary>
        public const uint kCachedObjectIdStart = 9999999;

        /// <summary>
        /// Last id issued for static kinds; GetUniqueObjectId pre-increments it, so the first
        /// static id after construction or DeleteInstance is 1001.
        /// </summary>
        private uint mStaticObjectCurrentId;
        /// <summary>
        /// Last id issued for all other kinds; pre-incremented the same way, so the first dynamic
        /// id is 20001.
        /// </summary>
        private uint mDynamicObjectCurrentId;
        /// <summary>
        /// Primary index from object id to object, iterated in ascending id order;
        /// RegisterGameObject keeps at most one object per id and evicts any earlier holder.
        /// </summary>
        private SortedDictionary<uint, SCGameObject> mGameObjectsMap;
        private List<SCGameObject> mGameObjectsList;
        /// <summary>
        /// Subset of registered objects chosen by kind in RegisterGameObject;
        /// UnregisterAllGameObject and DeleteInstance empty it.
        /// </summary>
        private List<SCGameObject> mGameObjectsUpdateList;
        /// <summary>
        /// Entity type (as uint) to entity to every object of that entity; buckets are created on
        /// first use and stay in place when they empty.
        /// </summary>
        private Dictionary<uint, Dictionary<SCGameEntity, List<SCGameObject>>> mGameObjectTypeMap;
        private List<SCLockedObject> mLockedObjects;
        private List<SCLockedObject> mDefaultObjects;
        /// <summary>
        /// Ids queued by UnregisterGameObject and UnregisterAllGameObject; those objects stay in
        /// mGameObjectsMap until UnregisterAllGameObject works through this list, and only
        /// DeleteInstance empties it.
        /// </summary>
        private List<uint> mUnregisteredGameObjects;
        private List<uint> mPurchasedObjects;
        private Dictionary<uint, uint> mStoredInInventoryObjects;
        private SCGameObjectManagerStates mGameObjectManagerState;
        private SCGameObjectManagerNewObjectType mGameObjectManagerNewObjectType;
        private SCGameObject mCurrentObject;
        private SCGameObject mPreviousObject;
        private SCGameObject mTempReplaceableObject;
        private SCGameObject mUpgradingObject;
        /// <summary>
        /// Maps one object id to another; GetGameObjectFromId follows it when the first id is not
        /// registered and drops the entry once its target is gone.
        /// </summary>
        private Dictionary<uint, uint> mUpgradeIdList;
        private CPoint mObjectTouchPointOffset;
        private uint mSelectedReplaceableObjectID;
        private SCTileMapScene mTilemapScene;
        private bool mIsTappedCurrentObject;
        private bool mIsSelectedToRearrange;
        private bool mIsLoadingDataFromProfile;
        private bool mCanReplaceObject;
        private bool mSwitchToNightMode;
        private List<uint> mWallDecorativeAreaTileObjectIds;
        private List<int> mUnlockedTerrainIds;
        private List<uint> mGameobjectsKeys;
        private List<Dictionary<string, object>> mDelayedLoadElements;
        private bool mDelayedLoadElementsChanged;
        /// <summary>
        /// Pool of unregistered objects kept for reuse, keyed by entity type and then entity id;
        /// StoreGameObjectInBackupMap fills it, GetGameObjectStoreMap drains it, and DeleteInstance
        /// leaves it intact.
        /// </summary>
        private Dictionary<uint, Dictionary<uint, List<SCGameObject>>> mStoredGameObjectTypeIDMap;
        /// <summary>
        /// Scene object that pooled render elements are reparented under while hidden.
        /// </summary>
        private GameObject mStoredGameObjectElements;
        private bool mIsgeneratingGameObjects;
        private bool mCanGenerateGameObejcts;
        private Dictionary<uint, Dictionary<uint, GameObject>> mGameObjectTypeIDElementMap;
        private GameObject mLoadedElementList;

        /// <summary>
        /// Built by the static field initializer, which runs the constructor's scene lookups; the
        /// current scene must already carry an SCMainScene with a tile-map scene, or that lookup
        /// chain fails when the singleton is created.
        /// </summary>
        private static readonly SCGameObjectManager instance = new SCGameObjectManager();
        public static SCGameObjectManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Sets every index empty, the state Idle and both id counters to their bases, then caches
        /// the tile-map scene and creates the two holder scene objects; DeleteInstance repeats most
        /// of these resets but not the holder creation.
        /// </summary>
        public SCGameObjectManager()
        {
            mGameObjectsMap = new SortedDictionary<uint, SCGameObject>();
            mGameObjectsList = new List<SCGameObject>();
            mGameObjectsUpdateList = new List<SCGameObject>();
            mGameObjectTypeMap = new Dictionary<uint, Dictionary<SCGameEntity, List<SCGameObject>>>();
            mGameObjectManagerState = SCGameObjectManagerStates.Idle;
            mGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.None;
            mCurrentObject = null;
            mPreviousObject = null;
            mTempReplaceableObject = null;
            mUpgradingObject = null;
            mIsTappedCurrentObject = false;
            mCanReplaceObject = false;
            mSelectedReplaceableObjectID = 0;
            mUnregisteredGameObjects = new List<uint>();
            mPurchasedObjects = new List<uint>();
            mStoredInInventoryObjects = new Dictionary<uint, uint>();
            mDefaultObjects = new List<SCLockedObject>();
            mLockedObjects = new List<SCLockedObject>();
            mUpgradeIdList = new Dictionary<uint, uint>();
            mStaticObjectCurrentId = 1000;  //we start the unique object id generation from 1000 in deco, terrain, cook station
            mDynamicObjectCurrentId = 20000; // starts from 10000 to 20000 is a custom order sent from WS, so start Unqie objects from 20000
            mIsLoadingDataFromProfile = false;
            mIsSelectedToRearrange = false;
            mWallDecorativeAreaTileObjectIds = new List<uint>();
            mUnlockedTerrainIds = new List<int>();
            mDelayedLoadElements = new List<Dictionary<string, object>>();
            mStoredGameObjectTypeIDMap = new Dictionary<uint, Dictionary<uint, List<SCGameObject> > >();

            // Resolved here and again in DeleteInstance; GetTileMapScene returns this cached
            // component.
            mTilemapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();

            // Created once; DeleteInstance keeps it, so pooled elements stay parented under it
            // across resets.
            mStoredGameObjectElements = new GameObject("StoredGameObjects");

            mIsgeneratingGameObjects = false;
            mCanGenerateGameObejcts = false;
            mGameObjectTypeIDElementMap = new Dictionary<uint, Dictionary<uint, GameObject> >();

            mLoadedElementList = new GameObject("LoadedElementList");
        }

        public SCGameObject GetCurrentSelectedGameObject()
        {
            return mCurrentObject;
        }

        public SCTileMapScene GetTileMapScene()
        {
            return mTilemapScene;
        }

        /// <summary>
        /// 0 after construction and after DeleteInstance.
        /// </summary>
        public uint GetSelectedReplaceableObject()
        {
            return mSelectedReplaceableObjectID;
        }

        public SCGameObjectManagerStates GetGameObjectManagerStates()
        {
            return mGameObjectManagerState;
        }

        /// <summary>
        /// Resets the manager for reuse. UnregisterAllGameObject must run first because it walks
        /// mGameObjectsMap to pool or release every object; clearing the map before it would leave
        /// those objects unhandled. The object pool and the two holder scene objects are not
        /// cleared, so pooled objects survive the reset.
        /// </summary>
        public void DeleteInstance()
        {
            UnregisterAllGameObject();

            mGameObjectsMap.Clear();
            mGameObjectsList.Clear();
            mGameObjectsUpdateList.Clear();
            mGameObjectTypeMap.Clear();
            mGameObjectManagerState = SCGameObjectManagerStates.Idle;
            mGameObjectManagerNewObjectType = SCGameObjectManagerNewObjectType.None;
            mCurrentObject = null;
            mPreviousObject = null;
            mTempReplaceableObject = null;
            mUpgradingObject = null;
            mIsTappedCurrentObject = false;
            mCanReplaceObject = false;
            mSelectedReplaceableObjectID = 0;
            mUnregisteredGameObjects.Clear();
            mPurchasedObjects.Clear();
            mStoredInInventoryObjects.Clear();
            mDefaultObjects.Clear();
            mLockedObjects.Clear();
            mUpgradeIdList.Clear();

            mStaticObjectCurrentId = 1000;  //we start the unique object id generation from 1000 in deco, terrain, cook station
            mDynamicObjectCurrentId = 20000; // starts from 10000 to 20000 is a custom order sent from WS, so start Unqie objects from 20000
            mIsLoadingDataFromProfile = false;
            mIsSelectedToRearrange = false;
            mWallDecorativeAreaTileObjectIds.Clear();
            mUnlockedTerrainIds.Clear();
            mDelayedLoadElements.Clear();
            mDelayedLoadElementsChanged = true;
            mDelayedLoadElements.Clear();

            // Fetched again so the cached tile-map scene follows whatever scene is current at
            // reset time.
            mTilemapScene = CSceneManager.Instance().CurrentScene().gameObject.GetComponent<SCMainScene>().GetTileMapScene().gameObject.GetComponent<SCTileMapScene>();
        }

        /// <summary>
        /// Removes the first matching entry of inObject from its entity bucket; a missing type or
        /// entity bucket makes it a no-op, and an emptied bucket stays in the map.
        /// </summary>
        public void RemoveObjectIdFromGameObjectTypeMap(SCGameEntityTypes inEntityType, SCGameEntity inEntity, SCGameObject inObject)
        {
            if (mGameObjectTypeMap.ContainsKey((uint)inEntityType))
            {
                if (mGameObjectTypeMap[(uint)inEntityType].ContainsKey(inEntity))
                {
                    mGameObjectTypeMap[(uint)inEntityType][inEntity].Remove(inObject);
                }
            }
        }

        /// <summary>
        /// Creates the type and entity buckets on demand, then appends without checking, so adding
        /// the same object twice lists it twice and the query methods return it twice.
        /// </summary>
        public void AddObjectIdToGameObjectTypeMap(SCGameEntityTypes inEntityType, SCGameEntity inEntity, SCGameObject inObject)
        {
            if (!mGameObjectTypeMap.ContainsKey((uint)inEntityType))
            {
                mGameObjectTypeMap.Add((uint)inEntityType, new Dictionary<SCGameEntity, List<SCGameObject> >());
            }
            if (!mGameObjectTypeMap[(uint)inEntityType].ContainsKey(inEntity))
            {
                mGameObjectTypeMap[(uint)inEntityType].Add(inEntity, new List<SCGameObject>());
            }

            mGameObjectTypeMap[(uint)inEntityType][inEntity].Add(inObject);
        }

        /// <summary>
        /// Picks one of two counters from the entity's type and sub-type and pre-increments it.
        /// Static kinds are the listed decorative sub-types, terrain except sub-types 8, 11, 12,
        /// 13, 14 and 17, every store, appliances of sub-type 2 or 6, and every parking-lot part;
        /// all else is dynamic. Example: a fresh manager gives a decorative of sub-type 3 the id
        /// 1001, then a terrain of sub-type 14 the id 20001.
        /// </summary>
        public uint GetUniqueObjectId(SCGameEntity inEntity)
        {
            uint uniqueId = 0;
            SCGameEntityTypes entityType = inEntity.GetEntityType();
            uint entitySubType = inEntity.GetEntitySubType();

            if ((entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (entitySubType == 2 || entitySubType == 16 || entitySubType == 27 /*floor*/
                || entitySubType == 3 || entitySubType == 14 || entitySubType == 25 /*wall*/ || entitySubType == 5 || entitySubType == 15 || entitySubType == 26 /*cieling*/
                || entitySubType == 4 || entitySubType == 17 || entitySubType == 28 /*lights*/ ||  entitySubType == 13 /*interactive*/ 
                || entitySubType == 36 || entitySubType == 39 || entitySubType == 38 || entitySubType == 40 || entitySubType == 37))
                 || (entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && entitySubType != 14 && entitySubType != 17 && entitySubType != 8 && entitySubType != 11
                && entitySubType != 12 && entitySubType != 13)
                || entityType == SCGameEntityTypes.eSCGameEntityTypeStore || (entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance && (entitySubType == 2 || entitySubType == 6)) 
                || entityType == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart
                )
            {
                mStaticObjectCurrentId++;
                uniqueId = mStaticObjectCurrentId;
            }
            else
            {
                mDynamicObjectCurrentId++;
                uniqueId = mDynamicObjectCurrentId;
            }

            return uniqueId;
        }

        /// <summary>
        /// Used when an object arrives with an id of its own. It raises the matching counter to
        /// that id so the next GetUniqueObjectId call returns a higher one. Example: with the
        /// static counter at 1000, a floor decorative with id 1050 sets it to 1050, and the next
        /// static id is 1051; a later id of 1020 changes nothing.
        /// </summary>
        public void CheckAndUpdatedUniqueObjectId(SCGameEntity inEntity, uint inObjectID)
        {
            SCGameEntityTypes entityType = inEntity.GetEntityType();
            uint entitySubType = inEntity.GetEntitySubType();
            // This static test matches the one in GetUniqueObjectId, so a loaded id advances the
            // same counter that new ids of that kind are issued from.
            if ((entityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && (entitySubType == 2 || entitySubType == 16 || entitySubType == 27 /*floor*/
                || entitySubType == 3 || entitySubType == 14 || entitySubType == 25 /*wall*/ || entitySubType == 5 || entitySubType == 15 || entitySubType == 26 /*cieling*/
                || entitySubType == 4 || entitySubType == 17 || entitySubType == 28 /*lights*/ || entitySubType == 13 /*interactive*/
                || entitySubType == 36 || entitySubType == 39 || entitySubType == 38 || entitySubType == 40 || entitySubType == 37))
                || (entityType == SCGameEntityTypes.eSCGameEntityTypeTerrain && entitySubType != 14 && entitySubType != 17 && entitySubType != 8 && entitySubType != 11
                && entitySubType != 12 && entitySubType != 13)
                || (entityType == SCGameEntityTypes.eSCGameEntityTypeStore || entityType == SCGameEntityTypes.eSCGameEntityTypeAppliance && (entitySubType == 2 || entitySubType == 6)
                || entityType == SCGameEntityTypes.eSCGameEntityTypeParkingLotPart
                ))
            {
                // Strictly greater only, so an id equal to the counter leaves it unchanged and the
                // next issued id is still one above it.
                if (inObjectID > mStaticObjectCurrentId)
                {
                    mStaticObjectCurrentId = inObjectID;
                }
            }
            else
            {
                if (inObjectID > mDynamicObjectCurrentId)
                {
                    mDynamicObjectCurrentId = inObjectID;
                }
            }
        }

        /// <summary>
        /// Gives the object its id, tags its render element with that id, retains it and evicts any
        /// earlier holder of the id. It then indexes the object in the map, the type map and the
        /// list, and for active kinds the update list. An inObjectID of 0 means generate a new id;
        /// any other value is used as given. Example: id 12000000 is applied but leaves both
        /// counters untouched.
        /// </summary>
        public void RegisterGameObject(SCGameObject inGameObject, uint inObjectID = 0)
        {
            SCGameEntity gameEntity = inGameObject.GetGameEntityRef();
            if (inObjectID == 0)
            {
                uint uniqueId = GetUniqueObjectId(gameEntity);
                inGameObject.SetObjectID(uniqueId);
            }
            else
            {
                inGameObject.SetObjectID(inObjectID);

                if (inObjectID < kCachedObjectIdStart)
                {
                    CheckAndUpdatedUniqueObjectId(gameEntity, inObjectID);
                }
            }

            // With the object id as the tag, ChildWithTag can find an object's element by its
            // object id, as StoreGameObjectInBackupMap does for a chef.
            inGameObject.GetRenderElementRef().SetTag(inGameObject.GetObjectID());

            // Each registration adds one retain; the releases shown here come from eviction below
            // and from StoreGameObjectInBackupMap for objects it does not pool.
            inGameObject.Retain();

            // has dups check
            if (mGameObjectsMap.ContainsKey(inGameObject.GetObjectID()))
            {
                SCGameObject previousObject = mGameObjectsMap[inGameObject.GetObjectID()];
                SCGameEntity previousGameEntity = previousObject.GetGameEntityRef();

                // The earlier holder is the same entity (same type and entity id): its map entry
                // is dropped without a release, and the incoming object is taken out of both
                // lists, so the adds below leave a single list entry for it; the earlier holder's
                // type-map entry is not touched.
                if (previousGameEntity.GetEntityType() == gameEntity.GetEntityType() && previousGameEntity.GetEntityID() == gameEntity.GetEntityID())
                {
                    mGameObjectsMap.Remove(inGameObject.GetObjectID());
                    mGameObjectsList.Remove(inGameObject);
                    mGameObjectsUpdateList.Remove(inGameObject);
                }
                else
                {
                    // A different entity held the id: it is logged, removed from its type bucket
                    // and layer, released, and dropped from the map and both lists before the new
                    // object takes the id.
                    DebugLog.Log(string.Format("Removed previous objectID : {0} and name : {1} with :{2}", inGameObject.GetObjectID(),
                        previousObject.GetGameEntityRef().GetEntityName(), gameEntity.GetEntityName()));
                    mGameObjectTypeMap[(uint)previousGameEntity.GetEntityType()][previousGameEntity].Remove(previousObject);
                    SCObjectLayerManager.Instance.DetachObjectFomLayer(previousObject.GetGameEntityRef().GetEntityID());
                    previousObject.Release();
                    mGameObjectsMap.Remove(inGameObject.GetObjectID());
                    mGameObjectsList.Remove(previousObject);
                    mGameObjectsUpdateList.Remove(previousObject);
                }
            }

            // Add cannot hit a duplicate key here, because any holder of this id was removed just
            // above.
            mGameObjectsMap.Add(inGameObject.GetObjectID(), inGameObject);

            uint gameEntityType = (uint)gameEntity.GetEntityType();
            if (!mGameObjectTypeMap.ContainsKey(gameEntityType))
            {
                mGameObjectTypeMap.Add(gameEntityType, new Dictionary<SCGameEntity, List<SCGameObject>>());
            }

            if (!mGameObjectTypeMap[gameEntityType].ContainsKey(gameEntity))
            {
                mGameObjectTypeMap[gameEntityType].Add(gameEntity, new List<SCGameObject>());
            }
            mGameObjectTypeMap[gameEntityType][gameEntity].Add(inGameObject);

            mGameObjectsList.Add(inGameObject);

            // Only these kinds, special decoratives and terrain sub-types 7, 8, 14 and 17 join the
            // update list; every other registered object is indexed but does not take part in the
            // update loop.
            if (gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCooksMethod
                || gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeItem
                || gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeAppliance
                || gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCharacter
                || gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCookingStation
                || gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCustomer
                || gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeParkingLotPart
                || gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypePlacard   
                || gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeUpgradingObj
                || inGameObject is SCSpecialDecorativeObject
                || (gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeTerrain  && 
                    (gameEntity.GetEntitySubType() == 7
                    || gameEntity.GetEntitySubType() == 8 
                    || gameEntity.GetEntitySubType() == 14
                    || gameEntity.GetEntitySubType() == 17)))
            {
                mGameObjectsUpdateList.Add(inGameObject);
            }

            CheckAndAddToPurchasedObjects(inGameObject);
        }

        /// <summary>
        /// Looks the id up directly, then through mUpgradeIdList, and returns null when neither
        /// finds a registered object. Example: with the entry 1200 → 20050, asking for an
        /// unregistered 1200 returns object 20050 while that object is registered; once 20050 is
        /// gone, the same call removes the 1200 entry and returns null.
        /// </summary>
        public SCGameObject GetGameObjectFromId(uint inObjectId)
        {
            SCGameObject gameObject = null;
            if (mGameObjectsMap.ContainsKey(inObjectId))
            {
                gameObject = mGameObjectsMap[inObjectId];
            }

            // Only reached when the direct lookup failed, so a registered id always wins over a
            // redirect.
            if (gameObject == null && mUpgradeIdList.ContainsKey(inObjectId))
            {
                if (mGameObjectsMap.ContainsKey(mUpgradeIdList[inObjectId]))
                {
                    gameObject = mGameObjectsMap[mUpgradeIdList[inObjectId]];
                }
                else
                    mUpgradeIdList.Remove(inObjectId);
            }

            return gameObject;
        }

        /// <summary>
        /// Flattens every entity bucket of the type into a new list and skips null entries; an
        /// unknown type gives an empty list. The order follows Dictionary enumeration, not object
        /// id.
        /// </summary>
        public List<SCGameObject> GetGameObjectsOfEntityType(SCGameEntityTypes inGameEntity)
        {
            List<SCGameObject> retGameObjects = new List<SCGameObject>();

            if (mGameObjectTypeMap.ContainsKey((uint)inGameEntity))
            {
                Dictionary<SCGameEntity, List<SCGameObject>> gameEntityList = mGameObjectTypeMap[(uint)inGameEntity];
                foreach (var gameEntity in gameEntityList)
                {
                    foreach (var gameObject in gameEntity.Value)
                    {
                        SCGameObject var_gameObject = gameObject;
                        if (var_gameObject != null)
                        {
                            retGameObjects.Add(var_gameObject);
                        }
                    }
                }
            }

            return retGameObjects;
        }

		/// <summary>
		/// Keeps only buckets whose entity has the given sub-type, and returns a new list that
		/// callers can change without touching the index.
		/// </summary>
		public List<SCGameObject> GetGameObjectsOfEntitySubType(SCGameEntityTypes inGameEntity, uint inEntitySubType, bool onlyPurchased = false)
        {
            List<SCGameObject> retGameObjects = new List<SCGameObject>();

            if (mGameObjectTypeMap.Count > 0 && mGameObjectTypeMap.ContainsKey((uint)inGameEntity))
            {
				Dictionary<SCGameEntity, List<SCGameObject>> gameEntityList = mGameObjectTypeMap[(uint)inGameEntity];
                foreach (var gameEntity in gameEntityList)
                {
					SCGameEntity var_gameEntity = gameEntity.Key;
					if(var_gameEntity.GetEntitySubType() == inEntitySubType)
                    {
                        foreach (var gameObject in gameEntity.Value)
                        {
                            SCGameObject var_gameObject = gameObject;
                            if (var_gameObject != null)
                            {
                                // Passes every object when onlyPurchased is false; when it is
                                // true, only objects whose IsPurchased returns true.
                                if(!onlyPurchased || (onlyPurchased && var_gameObject.IsPurchased()))
                                {
                                    retGameObjects.Add(var_gameObject);
                                }
                            }
                        }
                    }
                }
            }

            return retGameObjects;
        }

        /// <summary>
        /// Returns the placed objects whose entity matches the type, the sub-type and the entity id
        /// together, or an empty list when none match.
        /// </summary>
        public List<SCGameObject> GetGameObjects(SCGameEntityTypes inGameEntity, uint inEntitySubType, uint inEntityId)
        {
            List<SCGameObject> retGameObjects = new List<SCGameObject>();

            if (mGameObjectTypeMap.Count > 0 && mGameObjectTypeMap.ContainsKey((uint)inGameEntity))
            {
                Dictionary<SCGameEntity, List<SCGameObject>> gameEntityList = mGameObjectTypeMap[(uint)inGameEntity];
                foreach (var gameEntity in gameEntityList)
                {
                    SCGameEntity var_gameEntity = gameEntity.Key;
                    if (var_gameEntity.GetEntitySubType() == inEntitySubType && var_gameEntity.GetEntityID() == inEntityId)
                    {
                        foreach (var gameObject in gameEntity.Value)
                        {
                            SCGameObject var_gameObject = gameObject;
                            if (var_gameObject != null)
                            {
                                retGameObjects.Add(var_gameObject);
                            }
                        }
                    }
                }
            }

            return retGameObjects;
        }

        /// <summary>
        /// Filters a caller's list down to replaceable objects that are not in the temporary
        /// pattern state; anything that is not an SCReplaceableObject, null included, is dropped.
        /// Example: a list holding a replaceable in another state, a temporary replaceable and a
        /// non-replaceable object returns just the first.
        /// </summary>
        public List<SCGameObject> RemoveTemporaryObjectsFromList(List<SCGameObject> inObjectList)
        {
            List<SCGameObject> retObjectList = new List<SCGameObject>();

            if (inObjectList.Count > 0)
            {
                foreach (var gameObject in inObjectList)
                {
                    SCReplaceableObject replaceableObject = gameObject as SCReplaceableObject;
                    if (replaceableObject != null && replaceableObject.GetPatternState() != SCPatternState.eTemporaryAssetState)
                    {
                        retObjectList.Add(replaceableObject);
                    }
                }
            }
            return retObjectList;
        }

        /// <summary>
        /// Derives the type from the entity id itself, then fetches the entity from
        /// SCGameEntityManager to find its bucket. An id of 0 leaves the type at None, so only
        /// objects indexed under None could match; an entity the manager does not know gives an
        /// empty list.
        /// </summary>
        public List<SCGameObject> GetGameObjectsOfEntityId(uint inEntityId)
        {
            List<SCGameObject> retObjectList = new List<SCGameObject>();
            SCGameEntityTypes entityType = SCGameEntityTypes.eSCGameEntityTypeNone;
            if(inEntityId > 0)
            {
                entityType = SCGameEntity.GetGameEntityType(inEntityId);
            }
            if (mGameObjectTypeMap != null && mGameObjectTypeMap.ContainsKey((uint)entityType))
            {
                Dictionary<SCGameEntity, List<SCGameObject>> gameEntityList = mGameObjectTypeMap[(uint)entityType];
                SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityId);
                if (gameEntityList != null && gameEntity != null && gameEntityList.ContainsKey(gameEntity))
                {
                    foreach (var gameObject in gameEntityList[gameEntity])
                    {
                        SCGameObject var_gameObject = gameObject;
                        if (var_gameObject != null)
                        {
                            retObjectList.Add(var_gameObject);
                        }
                    }
                }
            }

            return retObjectList;
        }

		/// <summary>
		/// Collects objects of the type, across all of its entities, whose terrain group id equals
		/// inTerrainGroupId, into a new list.
		/// </summary>
		public List<SCGameObject> GetGameObjectsOfEntityTypeWithTerrainGroupId(SCGameEntityTypes inGameEntity, uint inTerrainGroupId)
        {
            List<SCGameObject> retGameObjects = new List<SCGameObject>();

            if (mGameObjectTypeMap != null && mGameObjectTypeMap.Count > 0 && mGameObjectTypeMap.ContainsKey((uint)inGameEntity))
            {
                Dictionary<SCGameEntity, List<SCGameObject>> gameEntityList = mGameObjectTypeMap[(uint)inGameEntity];
                if (gameEntityList != null)
				{
					foreach (var gameEntity in gameEntityList)
	                {
	                    foreach (var gameObject in gameEntity.Value)
	                    {
	                        SCGameObject var_gameObject = gameObject;
	                        if (var_gameObject != null && var_gameObject.GetTerrainGroupID() == inTerrainGroupId)
	                        {
	                            retGameObjects.Add(var_gameObject);
							}
	                    }
	                }
				}
            }

            return retGameObjects;
        }

		/// <summary>
		/// Same as the type version, also filtered by entity sub-type, and keeping only objects
		/// whose retain count is not negative.
		/// </summary>
		public List<SCGameObject> GetGameObjectsOfEntitySubTypeWithTerrainGroupId(SCGameEntityTypes inGameEntity, uint inEntitySubType, uint inTerrainGroupId)
        {
            List<SCGameObject> retGameObjects = new List<SCGameObject>();

            if (mGameObjectTypeMap.Count > 0 && mGameObjectTypeMap.ContainsKey((uint)inGameEntity))
            {
				Dictionary<SCGameEntity, List<SCGameObject>> gameEntityList = mGameObjectTypeMap[(uint)inGameEntity];
                if (gameEntityList != null)
				{
					foreach (var gameEntity in gameEntityList)
	                {
						SCGameEntity var_gameEntity = gameEntity.Key;
						if(var_gameEntity.GetEntitySubType() == inEntitySubType)
	                    {
	                        foreach (var gameObject in gameEntity.Value)
	                        {
	                            SCGameObject var_gameObject = gameObject;
	                            if (var_gameObject != null && var_gameObject.GetTerrainGroupID() == inTerrainGroupId && var_gameObject.GetRetainCount() >= 0)
	                            {
	                                retGameObjects.Add(var_gameObject);
	                            }
	                        }
	                    }
	                }
				}
            }

            return retGameObjects;
        }

        /// <summary>
        /// Queues every registered id into mUnregisteredGameObjects and clears both lists. Then,
        /// for each queued id still in the map, it detaches the object from its layer, passes it to
        /// StoreGameObjectInBackupMap to be pooled or released, and removes it from the map. Ids
        /// queued earlier by UnregisterGameObject are handled in the same pass; an id already gone
        /// from the map is skipped, so a repeated id in the queue is handled once.
        /// </summary>
        void UnregisterAllGameObject()
        {
            // The map is only read in this loop; removals wait for the second loop because
            // changing a SortedDictionary during foreach throws.
            foreach (var gameObject in mGameObjectsMap)
            {
                SCGameObject var_gameObject = gameObject.Value;
                mUnregisteredGameObjects.Add(var_gameObject.GetObjectID());
                mGameObjectsList.Remove(var_gameObject);
            }
            
            mGameObjectsList.Clear();
            mGameObjectsUpdateList.Clear();

            for (int i = 0; i < mUnregisteredGameObjects.Count; i++)
            {
                if(mGameObjectsMap.ContainsKey(mUnregisteredGameObjects[i]))
                {
                    SCObjectLayerManager.Instance.DetachObjectFomLayer(mUnregisteredGameObjects[i]);
                    StoreGameObjectInBackupMap(mGameObjectsMap[mUnregisteredGameObjects[i]]);
                    mGameObjectsMap.Remove(mUnregisteredGameObjects[i]);
                }
            }

            // Cleared wholesale because every object left the registry above.
            mGameObjectTypeMap.Clear();
        }

        /// <summary>
        /// Removes a registered object from the type map so the type queries no longer return it,
        /// marks it moved to store, and recurses into its sub-objects by id. It then queues its id
        /// and drops it from mPurchasedObjects. The object stays in mGameObjectsMap and both lists,
        /// so GetGameObjectFromId still finds it until UnregisterAllGameObject works through the
        /// queue. An id not in the map is ignored.
        /// </summary>
        public void UnregisterGameObject(SCGameObject inGameObject)
        {
            uint gameObjectId = inGameObject.GetObjectID();
            if (mGameObjectsMap.ContainsKey(gameObjectId))
            {
                SCGameObject gameObject = mGameObjectsMap[gameObjectId];
                SCGameEntity gameEntity = gameObject.GetGameEntityRef();
                gameObject.SetMovedToStore();
                mGameObjectTypeMap[(uint)gameEntity.GetEntityType()][gameEntity].Remove(gameObject);
                string objectName = gameEntity.GetEntityName();
                if(gameObject.GetSubObjects().Count > 0)
                {
                    // Sub-objects are resolved through GetGameObjectFromId, so a sub-object id
                    // redirected by mUpgradeIdList unregisters the object it points to.
                    for(int i=0;i<gameObject.GetSubObjects().Count;i++)
                    {
                        UnregisterGameObject(GetGameObjectFromId(gameObject.GetSubObjects()[i]));
                    }
                }

                mUnregisteredGameObjects.Add(inGameObject.GetObjectID());
                if(mPurchasedObjects.Contains(gameObjectId))
                {
                    mPurchasedObjects.Remove(gameObjectId);
                    DebugLog.Log("Object removed from purchased on screen list.." + objectName);
                }
            }
        }

        /// <summary>
        /// Decides what happens to an object leaving the registry. Appliances, items, placards and
        /// upgrading objects are released. Every other kind has its render element retained,
        /// detached, hidden, halved in scale and parked under StoredGameObjects, with kind-specific
        /// child graphics stripped. It then joins the pool unless it is a cook-method object that
        /// is visiting or mid-delivery. A null object, or one without an entity, is ignored.
        /// </summary>
        private void StoreGameObjectInBackupMap(SCGameObject inObject)
        {
            if (inObject != null)
            {
                SCGameEntity gameEntity = inObject.GetGameEntityRef();
                if (gameEntity != null)
                {
                    uint gameEntityType = (uint)gameEntity.GetEntityType();
                    uint gameEntityId = gameEntity.GetEntityID();

                    if (gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeAppliance || 
                        gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeItem   ||
                       	gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypePlacard ||
                       	gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeUpgradingObj)
                    {
                        // These kinds never enter mStoredGameObjectTypeIDMap, so
                        // GetGameObjectStoreMap cannot return them.
                        inObject.Release();
                    }
                    else
                    {
                        // Cleared only for cook-method objects in the visiting state or with
                        // delivery started or delivered; those objects are released instead of
                        // pooled.
                        bool addToPool = true;
                        // The pool buckets are made before the kind checks, so an object that ends
                        // up released still leaves an empty bucket behind.
                        if (!mStoredGameObjectTypeIDMap.ContainsKey(gameEntityType))
                        {
                            mStoredGameObjectTypeIDMap.Add(gameEntityType, new Dictionary<uint, List<SCGameObject> >());
                        }
                        if (!mStoredGameObjectTypeIDMap[gameEntityType].ContainsKey(gameEntityId))
                        {
                            mStoredGameObjectTypeIDMap[gameEntityType].Add(gameEntityId, new List<SCGameObject>());
                        }

                        CRenderElement gameObjectElement = inObject.GetRenderElementRef();
                        gameObjectElement.Retain();
                        gameObjectElement.RemoveFromParent();
                        gameObjectElement.SetIsVisible(false);
                        gameObjectElement.SetParentElement(null);
                        // GetGameObjectStoreMap sets this scale back to 1 when the object leaves
                        // the pool.
                        gameObjectElement.SetScaleValue(CGeometry.CPointMake(0.5f, 0.5f));
                        // When ParGONeeded is set, the element's mParGameObject is the transform
                        // moved under the holder; GetGameObjectStoreMap unparents the same one.
                        if(gameObjectElement.ParGONeeded)
                        {
                            gameObjectElement.mParGameObject.transform.SetParent(mStoredGameObjectElements.transform, false);
                        }
                        else
                        {
                            gameObjectElement.transform.SetParent(mStoredGameObjectElements.transform, false);
                        }

                        // Cooking stations of sub-type 7 or 35: for every tag of every animation
                        // place, the item child under that place is detached, emptied, hidden and
                        // released, and the place is cleared and hidden, so a reused station
                        // starts with empty slots.
                        if (gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCookingStation
                            && (gameEntity.GetEntitySubType() == 7 || gameEntity.GetEntitySubType() == 35))
                        {
                            SCUtilityItem cookingStation = (SCUtilityItem)gameEntity;
                            CRenderElement defaultGraphicsElement = inObject.GetRenderElementRef();
                            CRenderElement itemAssetsElement = defaultGraphicsElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false);
                            //clear all graphics for animation slots
                            List<SCAnimationPlaceInfo> animPlaces = cookingStation.GetAnimationPlaceInfos();
                            for (int i = 0; i < animPlaces.Count; i++)
                            {
                                SCAnimationPlaceInfo place = animPlaces[i];
                                List<int> tags = place.mTags;
                                for (int j = 0; j < tags.Count; j++)
                                {
                                    CRenderElement placeElement = itemAssetsElement.ChildWithTag(tags[j], false);
                                    if (placeElement != null)
                                    {
                                        CRenderElement childElement = placeElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, false);
                                        if (childElement != null)
                                        {
                                            childElement.RemoveFromParent();
                                            childElement.RemoveAllChilds(false);// no need to remove childs
                                            childElement.SetIsVisible(false);
                                            placeElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                            placeElement.ClearGraphics();
                                            placeElement.SetIsVisible(false);
                                            childElement.Release();
                                        }
                                    }
                                }
                            }
                        }
                        else if (gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeCooksMethod)
                        {
                            SCUtilityItem cookMethod = (SCUtilityItem)gameEntity;
                            CRenderElement defaultGraphicsElement = inObject.GetRenderElementRef();
                            SCCookingStationObject cookingObject = inObject as SCCookingStationObject;
                            if (cookingObject != null)
                            {
                                if (cookingObject.GetObjectState() == SCObjectStates.SC_OBJECT_VISITING ||
                                    cookingObject.ApplianceDeliverState == SCApplianceDeliveryStates.eSCApplianceDeliveryDelivered ||
                                    cookingObject.ApplianceDeliverState == SCApplianceDeliveryStates.eSCApplianceDeliveryStarted) 
                                {
                                    addToPool = false;
                                }

                                // The chef's element is found by the chef's object id, which
                                // RegisterGameObject made its tag, and detached so it is not
                                // parked along with the station.
                                SCCharacterObject chefObject = cookingObject.GetAssociatedChef();
                                if (chefObject != null)
                                {
                                    CRenderElement chefElement = defaultGraphicsElement.ChildWithTag(chefObject.GetObjectID());
                                    if (chefElement != null)
                                    {
                                        chefElement.RemoveFromParent();
                                    }
                                }
                            }
                        }
                        else if (gameEntityType == (uint)SCGameEntityTypes.eSCGameEntityTypeParkingLotPart)
                        {
                            // Parking-lot parts that use the detail schema get the same slot
                            // clearing as cooking stations, applied to the tags listed under the
                            // "actor" output place; here the item child is searched with
                            // ChildWithTag's second argument set to true.
                            SCUtilityItem cookingStation = (SCUtilityItem)gameEntity;
                            CRenderElement defaultGraphicsElement = inObject.GetRenderElementRef();
                            if(cookingStation.UsesDetailSchema())
                            {
                                Dictionary<string, List<int> > outPlaces = cookingStation.GetOutputPlaces();
                                if(outPlaces.ContainsKey("actor"))
                                {
                                    List<int> actorList = outPlaces["actor"];
                                    for (int i = 0; i < actorList.Count; i++)
                                    {
                                        CRenderElement placeElement = defaultGraphicsElement.ChildWithTag(actorList[i]);
                                        if (null != placeElement)
                                        {
                                            CRenderElement childElement = placeElement.ChildWithTag(SCDefaults.SC_OBJECT_ITEM_ELE_TAG, true);
                                            if (childElement != null)
                                            {
                                                childElement.RemoveFromParent();
                                                childElement.RemoveAllChilds(false);// no need to remove childs
                                                childElement.SetIsVisible(false);
                                                placeElement.SetColor(SCDefaults.SC_CLEAR_COLOR);
                                                placeElement.ClearGraphics();
                                                placeElement.SetIsVisible(false);
                                                childElement.Release();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // A pooled object keeps the retain it got at registration; the others are
                        // released here.
                        if (addToPool)
                        {
                            mStoredGameObjectTypeIDMap[gameEntityType][gameEntityId].Add(inObject);
                        }
                        else
                        {
                            inObject.Release();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hands back the first pooled object for the entity type and id and removes it from the
        /// pool. It undoes the parking done by StoreGameObjectInBackupMap: the element is visible
        /// again, scaled back to 1 and unparented. It returns null for entity id 0 or an empty
        /// bucket. The object is put back in none of the registry's indexes here.
        /// </summary>
        public SCGameObject GetGameObjectStoreMap(SCGameEntityTypes inEntityType, uint inEntityId)
        {
            SCGameObject gameObject = null;
            if (inEntityId > 0)
            {
                if (mStoredGameObjectTypeIDMap.ContainsKey((uint)inEntityType) && mStoredGameObjectTypeIDMap[(uint)inEntityType].ContainsKey(inEntityId))
                {
                    List<SCGameObject> gameObjectList = mStoredGameObjectTypeIDMap[(uint)inEntityType][inEntityId];
                    if (gameObjectList != null && gameObjectList.Count > 0)
                    {
                        // Taken from the front, so objects come back in the order they were
                        // pooled.
                        gameObject = gameObjectList[0];
                        gameObjectList.Remove(gameObject);
                        CRenderElement gameObjectElement = gameObject.GetRenderElementRef();
                        gameObjectElement.SetIsVisible(true);
                        gameObjectElement.SetScaleValue(CGeometry.CPointMake(1, 1));
                        if (gameObjectElement.ParGONeeded)
                        {
                            // SetParent(null) keeps the world transform, so localScale is set back
                            // to one explicitly after leaving the holder.
                            gameObjectElement.mParGameObject.transform.SetParent(null);
                            gameObjectElement.mParGameObject.transform.localScale = UnityEngine.Vector3.one;
                        }
                        else
                        {
                            gameObjectElement.transform.SetParent(null);
                            gameObjectElement.transform.localScale = UnityEngine.Vector3.one;
                        }
                    }
                }
            }
            return gameObject;
        }

        private void StoreGameObjectElementInBackupMap(CRenderElement inElement, SCGameEntityTypes inEntityType, uint inEntityId)
        {
           
        }
    }
}
