/*
 * Helpers on the game object manager for the tile map: dropping unpurchased objects from lists,
 * shaking or tinting tiles, adjusting the singer's collection state, raising soil-plot crops,
 * sending help-request and special-decorative taps to the UI, and pre-building objects in a
 * coroutine. Floor tinting needs a call order: GetAllWallDecorativeAreaTiles fills
 * mWallDecorativeAreaTileObjectIds, and ColorFloorWithRegionId and RemoveColoredFloor then walk
 * those ids. CheckAndPrepareForFastSwitchWithGameobjectCaching and GenerateGameObjects share the
 * mIsgeneratingGameObjects flag, so only one generation coroutine is started through that method
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Neuron;

namespace StarChef
{
    public partial class SCGameObjectManager {

        #region filtering purposes

        /// <summary>
        /// Returns true for objects that are not purchased, so true means the object should be
        /// filtered out; a null argument throws when IsPurchased is called.
        /// </summary>
        public bool SCGameObjectManagerFilterNonPurchased(SCGameObject inGameObject)
        {
            bool ret = false;

            if(!(inGameObject.IsPurchased() == true))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Walks from the last index down so RemoveAt never shifts an entry not yet visited: with
        /// [A, B, C] and only B unpurchased, index 2 keeps C, index 1 removes B and index 0 keeps
        /// A.
        /// </summary>
        public void RemoveNonPurchasedItems(ref List<SCGameObject> inList)
        {
        	for( int objectListIndex = (inList.Count - 1); objectListIndex >= 0; objectListIndex-- )
        	{
				if(SCGameObjectManagerFilterNonPurchased(inList[objectListIndex]))
				{
					inList.RemoveAt(objectListIndex);
				}
			}
        }
        #endregion

    	/// <summary>
    	/// Does nothing when no object has the given id.
    	/// </summary>
    	public void ShowCannotPlaceAnimationOnObjectWithId(uint inObjectId)
    	{
            SCGameObject aGameObject = GetGameObjectFromId(inObjectId);
    		if(null != aGameObject)
    		{
    			aGameObject.ApplyAlertShakeGuideAnimation();
    		}
    	}

    	/// <summary>
    	/// Tints each remembered wall-decorative-area floor tile in group inRegion red when inState
    	/// is true and white when false. Only ids gathered earlier by GetAllWallDecorativeAreaTiles
    	/// are visited, and ids that no longer resolve to an SCFloorObject are skipped.
    	/// </summary>
    	public void ColorFloorWithRegionId (int inRegion, bool inState)
        {

			// When turning the tint on, the tile map scene's RemoveAllColoredFloorTiles is
			// scheduled on its render element with a delay of 1, so that removal runs later
			// without a further call from here.
			if (inState)
			{
				mTilemapScene.renderElement.PerformSelectorAfterDelay(new Neuron.CSelector(mTilemapScene.RemoveAllColoredFloorTiles), 1);
			}

            foreach(uint wallDecorativeAreaTileId in mWallDecorativeAreaTileObjectIds)
            {
                SCFloorObject floorObj = GetGameObjectFromId(wallDecorativeAreaTileId) as SCFloorObject;
    			if(floorObj != null)
    			{
    				if(floorObj.GetObjectGroupID() == inRegion)
    				{
    					CRenderElement elemRef = floorObj.GetRenderElementRef();

    					if(inState)
    					{
    						elemRef.SetColor(SCDefaults.SC_RED_LT_COLOR);
    					}
    					else
    					{
                            elemRef.SetColor(SCDefaults.SC_WHITE_COLOR);
						 }
					 }
				 }
			 }
		 }

    	public void GetAllWallDecorativeAreaTiles()
    	{
    		// Collects decoratives of subtypes 3, 5, 14, 15, 25 and 26 into one list; InsertRange
    		// at Count appends each batch after the previous ones.
    		List <SCGameObject> wallDecorativeAreaTileObjects = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 3, false);
			List<SCGameObject> tempList = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 5, false);
            wallDecorativeAreaTileObjects.InsertRange(wallDecorativeAreaTileObjects.Count, tempList);
            tempList.Clear();

            tempList = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 14, false);
            wallDecorativeAreaTileObjects.InsertRange(wallDecorativeAreaTileObjects.Count, tempList);
            tempList.Clear();

            tempList = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 15, false);
            wallDecorativeAreaTileObjects.InsertRange(wallDecorativeAreaTileObjects.Count, tempList);
            tempList.Clear();

            tempList = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 25, false);
            wallDecorativeAreaTileObjects.InsertRange(wallDecorativeAreaTileObjects.Count, tempList);
            tempList.Clear();

            tempList = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeDecorative, 26, false);
            wallDecorativeAreaTileObjects.InsertRange(wallDecorativeAreaTileObjects.Count, tempList);
            tempList.Clear();

            // Only floor objects whose ShouldShowRestrictedArea accepts their own group id are
            // remembered, by object id; other decoratives are dropped.
            foreach(SCGameObject wallDecorativeAreaTileObj in wallDecorativeAreaTileObjects)
            {
                SCFloorObject floorObj = wallDecorativeAreaTileObj as SCFloorObject;
                if(floorObj != null && floorObj.ShouldShowRestrictedArea(floorObj.GetObjectGroupID()))
                {
                    mWallDecorativeAreaTileObjectIds.Add(floorObj.GetObjectID());
                }
            }
    	}

    	/// <summary>
    	/// Sets the tiles of groups 16 and 17 back to white; nothing is scheduled because inState
    	/// is false.
    	/// </summary>
    	public void RemoveColoredFloor()
    	{
            ColorFloorWithRegionId(16, false);
            ColorFloorWithRegionId(17, false);
    	}


	    public void AddSomeXpToSingerStage()
	    {
	    	//////
	    	// This is to guarantee a smooth transition between the TileMap and the specialobject (Singer) states once the app gets resumed/launched
	    	//////

	    	// Retrieve the singer instance
	    	List<SCGameObject> objectList = GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeSpecial, 4, false);

	    	// should really be only one singer instance at any given time : assuming that user follows the categorized sequence of objects.
	    	SCSpecialObject gameObj = objectList.Count > 0 ? (SCSpecialObject)objectList[0] : null;
	    	if(gameObj != null)
	    	{
		    	// The cast requires the entity behind the special object to be an SCUtilityItem;
		    	// the subtype check below repeats the filter used to find the object.
		    	SCUtilityItem utilityItem = (SCUtilityItem)gameObj.GetGameEntityRef();
		    	if( 4 == utilityItem.GetEntitySubType() )
		    	{
					double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
					double prevTime = gameObj.GetCollectionStartTime();

					// Moves the collection start back so at least 10000 has elapsed: current 50000
					// and start 45000 give a gap of 5000, so the start becomes 40000, while a gap
					// of 12000 is left alone.
					double spaceBetweenTime = currentTime - prevTime;
					if(spaceBetweenTime < 10000)
					{
						gameObj.SetCollectionStartTime( currentTime - 10000 );
					}

					int collectedValueCount = gameObj.GetCollectedValueCount();
					// Seeds a count of 10 only when nothing has been collected, leaving any
					// existing count untouched.
					if(0 == collectedValueCount)
					{
						gameObj.SetCollectedValueCount(10);
					}
				}
			}
		}

        /// <summary>
        /// For farm items of subtype 1, brings the render element of each sub-object to the front;
        /// sub-object ids with no live object are skipped and other entities are ignored.
        /// </summary>
        public void BringCropToFrontIfSoilPlot(SCGameObject inGameObject)
        {
            SCGameEntity ent = inGameObject.GetGameEntityRef();
            if (ent.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
            {
                if (ent.GetEntitySubType() == 1) // its a soil plot
                {
                    List<uint> objIDs = inGameObject.GetSubObjects();
                    foreach (uint objID in objIDs)
                    {
                        SCGameObject gameObj = GetGameObjectFromId(objID);
                        if (gameObj != null)
                        {
                            CRenderElement objElement = gameObj.GetRenderElementRef();
                            objElement.BringToFront();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Callback for the end of the help-request collect animation: inObject must be a
        /// CRenderElement whose info is the SCGameObject that received help, or the casts throw.
        /// The recipe preparation UI opens for that object, and the UI scene is told the special
        /// animation ended whether or not a receiver was found.
        /// </summary>
        public void HelpRequestCollectAnimationDidEnd(System.Object inObject)
        {
            if(inObject != null)
            {
                CRenderElement helpReqParentElement = (CRenderElement)inObject;
                SCGameObject helpRequestReceiver = (SCGameObject)helpReqParentElement.GetInfo();
                if( null != helpReqParentElement && null != helpRequestReceiver )
                {
                    SCUserInterfaceManager.Instance().ShowRecipePreparationUIWithID(helpRequestReceiver.GetObjectID());
                }

                SCUserInterfaceManager.Instance().GetUserInterfaceScene().SpecialAnimDidEnd(inObject);
            }

        }
      
        /// <summary>
        /// Acts on mCurrentObject only when it is a special decorative; any generation state other
        /// than the three handled below does nothing.
        /// </summary>
        private void HandleSpecialDecorativeTapped()
        {
            SCSpecialDecorativeObject specialDecotObj = mCurrentObject as SCSpecialDecorativeObject;
            if(specialDecotObj != null)
            {
                int state = specialDecotObj.GetSpecialDecorativeGenerationState();
                if(state == 3) // completed state
                {
                    specialDecotObj.CollectGeneratedCurrency();
                }
                else if(state == 2) // generating state
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialDecorativeStatusScene(specialDecotObj.GetObjectID());
                }
                else if(state == 1) // inactive state
                {
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowSpecialDecorativeRenewDialog(specialDecotObj.GetObjectID());
                }
            }
        }

		/// <summary>
		/// The flag is set before the coroutine starts and cleared only at the end of
		/// GenerateGameObjects, so calls made while it runs are ignored; if the coroutine is
		/// stopped before its end the flag stays set and later calls do nothing.
		/// </summary>
		public void CheckAndPrepareForFastSwitchWithGameobjectCaching()
		{
			if (!mIsgeneratingGameObjects)
			{
				mIsgeneratingGameObjects = true;
				Neuron.CCoroutineCreator.Instance().MakeCoroutine(GenerateGameObjects());
			}
		}

		private IEnumerator GenerateGameObjects()
		{

			// Nothing is built in the calling frame; this and the later yields spread the work
			// over several frames.
			yield return new WaitForEndOfFrame();

			if (mGameObjectTypeMap.ContainsKey(1))
			{
				Dictionary<SCGameEntity, List<SCGameObject>> applianceList = mGameObjectTypeMap[1];
				List<SCGameEntity> applianceEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeAppliance, 1);
				uint index = 0;
				foreach (SCGameEntity applianceEntity in applianceEntities)
				{
					// An appliance entity is built only when it has no live objects in the key-1
					// map and no stored id under key 1; an entity with one live object or one
					// stored id is skipped.
					if (!applianceList.ContainsKey(applianceEntity) || (applianceList.ContainsKey(applianceEntity) && applianceList[applianceEntity].Count == 0))
					{
						if (!mStoredGameObjectTypeIDMap.ContainsKey(1) || (mStoredGameObjectTypeIDMap.ContainsKey(1) && !mStoredGameObjectTypeIDMap[1].ContainsKey(applianceEntity.GetEntityID())))
						{
							// Ids run upward from kCachedObjectIdStart and advance only when an
							// object is built, so the first built appliance gets
							// kCachedObjectIdStart and the third gets kCachedObjectIdStart + 2.
							uint appObjectId = kCachedObjectIdStart + index;
							CPoint objectPos = CGeometry.CPointMake(20f, 20f);
							SCGameObject gObj = GetNewTiledGameObject(objectPos, SCGameEntityTypes.eSCGameEntityTypeAppliance, applianceEntity.GetEntityID(), appObjectId, SCGameObjectStates.eSCGameObjectStateZero, false);
							// Each built object is handed to TerminateGameObject right away.
							TerminateGameObject(gObj);
							index++;
						}
					}
				}
			}

      		yield return new WaitForEndOfFrame();

			if (mGameObjectTypeMap.ContainsKey(3))
			{
				// Maps decorative subtypes to how many objects each of their entities should have;
				// every value here is 1.
				Dictionary<int, int> decoreTypes = new Dictionary<int, int>();
				decoreTypes.Add(1, 1);
				decoreTypes.Add(5, 1);
				decoreTypes.Add(7, 1);
				decoreTypes.Add(8, 1);
				decoreTypes.Add(9, 1);
				decoreTypes.Add(10, 1);
				decoreTypes.Add(11, 1);
				decoreTypes.Add(12, 1);
				decoreTypes.Add(15, 1);
				decoreTypes.Add(17, 1);
				decoreTypes.Add(18, 1);
				decoreTypes.Add(19, 1);
				decoreTypes.Add(20, 1);
				decoreTypes.Add(21, 1);
				decoreTypes.Add(22, 1);
				decoreTypes.Add(23, 1);
				decoreTypes.Add(24, 1);
				decoreTypes.Add(26, 1);
				decoreTypes.Add(28, 1);
				decoreTypes.Add(29, 1);
				decoreTypes.Add(30, 1);
				decoreTypes.Add(31, 1);
				decoreTypes.Add(32, 1);
				decoreTypes.Add(33, 1);
				decoreTypes.Add(34, 1);
				decoreTypes.Add(35, 1);
				decoreTypes.Add(36, 1);
				decoreTypes.Add(37, 1);
				decoreTypes.Add(38, 1);
				decoreTypes.Add(39, 1);
				decoreTypes.Add(40, 1);

				uint decoIndex = 0;
				// decoIndex is still 0 here, so every decorative built in this run gets the id
				// kCachedObjectIdStart + 20.
				uint objectId = kCachedObjectIdStart + decoIndex + 20;
				foreach (KeyValuePair<int, int> decoreType in decoreTypes)
				{
					List<SCGameEntity> decorEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeDecorative, decoreType.Key);
					foreach (SCGameEntity decorEntity in decorEntities)
					{
						Dictionary<SCGameEntity, List<SCGameObject>> decorList = mGameObjectTypeMap[3];
						int decoCount = 0;
						if (decorList.ContainsKey(decorEntity))
						{
							decoCount = decorList[decorEntity].Count;
						}
						int storedDecoCount = 0;
						if (mStoredGameObjectTypeIDMap.ContainsKey(3) && mStoredGameObjectTypeIDMap[3].ContainsKey(decorEntity.GetEntityID()))
						{
							storedDecoCount = mStoredGameObjectTypeIDMap[3][decorEntity.GetEntityID()].Count;
						}

						// Target minus live minus stored: with a target of 1, an entity with none
						// of either needs one build, an entity with a live or stored object needs
						// none, and a negative result is treated like zero.
						int decoToCache = (decoreType.Value - decoCount - storedDecoCount);
						if ( decoToCache > 0)
						{
							// decoIndex counts the builds for this entity only and starts again at
							// zero for each one.
							decoIndex = 0;
							while (decoIndex < decoToCache)
							{
								// Building happens only while mGameObjectsList has entries;
								// otherwise the loop waits a frame and checks again, so it can
								// wait across many frames.
								if (mGameObjectsList.Count > 0)
								{
									CPoint objectPos = CGeometry.CPointMake(20f, 20f);
									SCGameObject gObj = GetNewTiledGameObject(objectPos, SCGameEntityTypes.eSCGameEntityTypeDecorative, decorEntity.GetEntityID(), objectId, SCGameObjectStates.eSCGameObjectStateZero, false);
									TerminateGameObject(gObj);
									decoIndex++;
								}
								else
								{
									yield return new WaitForEndOfFrame();
								}

								// Yields an extra frame after every fifth build, such as after
								// builds 5 and 10.
								if (decoIndex % 5 == 0)
								{
									yield return new WaitForEndOfFrame();
								}
							}
							yield return new WaitForEndOfFrame();
						}
					}
					yield return new WaitForEndOfFrame();
				}
			}

			yield return new WaitForEndOfFrame();

			// Clearing the flag lets the next CheckAndPrepareForFastSwitchWithGameobjectCaching
			// call start a new run.
			mIsgeneratingGameObjects = false;

			yield return new WaitForEndOfFrame();
		}

	}


}// namespace StarChef
