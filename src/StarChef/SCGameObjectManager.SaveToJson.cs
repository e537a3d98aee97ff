/*
 * Builds the save data for the restaurant's game objects as a tree of string-keyed dictionaries,
 * lists and arrays, added under fixed keys to the caller's dictionary. It walks mGameObjectsMap
 * once and drops objects with no entity, actors, customers, outside traffic, pool party guests,
 * production lane tables, stores, planter-style boxes, non-crop terrain and crops in late states.
 * Floors, walls and small walls are written only as per-tile-index tables, never as object
 * entries. Other objects are written only when purchased and not moved to the store, with common
 * fields plus fields chosen by entity type. Locked objects not yet added and the unlocked terrain
 * group ids are written last; the terrain ids are merged into mUnlockedTerrainIds, so the call
 * changes the manager's state as well as writing it.
 */
using System;
using System.Collections.Generic;
using Neuron;


namespace StarChef
{
	public partial class SCGameObjectManager
	{
		/// <summary>
		/// Uses Dictionary.Add for each top-level key, so inWriter must not already hold "objects",
		/// "object_ids", "appl_cnt", "basic_floors", "basic_walls", "basic_small_walls",
		/// "locked_objects" or "unlkd_trrs", or Add throws. It may also move one object (see the
		/// purchased-object branch) before writing it.
		/// </summary>
		public void SaveGameObjectsToJSONWriter(Dictionary<string, object> inWriter)
		{
			SCTileMapScene lTileMapScene = GetTileMapScene();
			CTileMap lTileMap = lTileMapScene.GetTileMapInfo();
			// These maps are keyed by tile index from the "TileSpec" layer, so each tile keeps one
			// entity id and the output tables come out in ascending tile-index order.
			SortedDictionary<int, int> lBasicFloors = new SortedDictionary<int, int>();
			SortedDictionary<int, int> lBasicWalls = new SortedDictionary<int, int>();
			SortedDictionary<int, int> lBasicSmallWalls = new SortedDictionary<int, int>();
			
			
			List<Dictionary<string, object> > lObjectsArray = new List<Dictionary<string, object> >();
			List<int> lObjectIds = new List<int>();
			// Counts only saved StandardMicroWave appliances; grills and ovens are written but not
			// counted.
			int lApplianceCount = 0;
			foreach(KeyValuePair<uint, SCGameObject> lPair in mGameObjectsMap)
			{
				SCGameObject lObject = lPair.Value;
				SCGameEntity lGameEntity = lObject.GetGameEntityRef();
				
				
				// Objects without an entity reference carry no type to classify, so nothing is
				// written for them.
				if(lGameEntity == null)
				{
					continue;
				}
				
				SCGameEntityTypes lGameEntityType = lGameEntity.GetEntityType();				
				uint		lSubType = lGameEntity.GetEntitySubType();
				
				// We don't need the peasant or chef entities to be saved!
				if( lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeActor ||
				   lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeCustomer ||
				   lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeOutsideTraffic ||
				   lGameEntityType == SCGameEntityTypes.eSCGameEntityTypePoolPartyGuest)
				{
					continue;
				}
				// We do not need the production lane table to be saved!
				if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance && ( lSubType == SCApplianceTypes.eSCApplianceTypeProductionLaneTable2x2
			      || lSubType == SCApplianceTypes.eSCApplianceTypeProductionLaneTable2x3))
				{
					continue;
				}
				
				if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
				{
					if( lSubType == (uint)SCDecorationTypes.eSCDecorationTypeStandardFloor ||
					   lSubType == (uint)SCDecorationTypes.eSCDecorationTypeFloor ||
					   lSubType== (uint)SCDecorationTypes.eSCDecorationTypeHybridWar2Floor)
					{
						int floorEntityId = (int)lGameEntity.GetEntityID();
						// The tile coordinate becomes a single index, which is the key; the enum
						// cast is undone by the int cast, so the stored key is the raw index.
						SCTileRegions tile = (SCTileRegions)lTileMap.GetTileIndexForTileCoord(lObject.GetTilePosition(), "TileSpec");
						// When two floors share a tile, whichever the map enumeration yields first
						// is kept and later ones are dropped without notice.
						if(!lBasicFloors.ContainsKey((int)tile))
						{
							lBasicFloors.Add((int)tile, floorEntityId);
						}
						// Floors end here, before the purchased check, so a floor is recorded
						// whether or not it is purchased.
						continue;
					}
				}
				
				if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative)
				{
					if(lSubType == (uint)SCDecorationTypes.eSCDecorationTypeWall ||
					   lSubType == (uint)SCDecorationTypes.eSCDecorationTypeStandardWall ||
					   lSubType == (uint)SCDecorationTypes.eSCDecorationTypeHybridWar2Wall)
					{	
						int wallEntityId = (int)lGameEntity.GetEntityID();
						SCTileRegions tile = (SCTileRegions)lTileMap.GetTileIndexForTileCoord(lObject.GetTilePosition(), "TileSpec");
						// Same first-wins rule per tile as for floors.
						if(!lBasicWalls.ContainsKey((int)tile))
						{
							lBasicWalls.Add((int)tile, wallEntityId);
						}
						continue;
					}
				}
								
				if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && lSubType == (uint)SCDecorationTypes.eSCDecorationTypeSmallWall)
				{			
					int smallWallEntityId = (int)lGameEntity.GetEntityID();
					SCTileRegions tile = (SCTileRegions)lTileMap.GetTileIndexForTileCoord(lObject.GetTilePosition(), "TileSpec");
					// Small walls use their own table so their ids never clash with full walls on
					// the same tile index.
					if(!lBasicSmallWalls.ContainsKey((int)tile))
					{
						lBasicSmallWalls.Add((int)tile, smallWallEntityId);
					}
					continue;
				}
				else if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeStore) {
					continue;
				}
				else if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && 
				        (lSubType == (uint)SCDecorationTypes.eSCDecorationTypeFlowerBox || 
				         lSubType == (uint)SCDecorationTypes.eSCDecorationTypeGardenBox || 
				         lSubType == (uint)SCDecorationTypes.eSCDecorationTypeHangingBox || 
				         lSubType == (uint)SCDecorationTypes.eSCDecorationTypePlanterBox || 
				         lSubType == (uint)SCDecorationTypes.eSCDecorationTypeHydroBox))
				{
					continue;
				}					
				else if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeTerrain)
				{
					// Only crop terrain is written; every other terrain subtype is skipped.
					if( lSubType != (uint)SCTerrainSubTypes.eSCTerrainTypeCrop)
					{
						continue;
					}

					// This test is always true here, since other terrain subtypes were skipped
					// just above.
					if(lSubType == (uint)SCTerrainSubTypes.eSCTerrainTypeCrop)
					{
						// Looks like sometime some crops are saved with Ready to be harvested state. Cross check and handel it.
						if((int)lObject.GetObjectState() == (int)SCCropCookingState.eReadyToBeHarvested || (int)lObject.GetObjectState() >= (int)SCCropCookingState.eReadyForNextRecipe)
						{
							continue;
						}
					}
				}

				
				// Objects that fail this test reach no output at all; only floors and walls were
				// recorded earlier.
				if(lObject.IsPurchased() && lObject.IsMovedToStore() == false)
				{
					// Move the exit door back into the unlocked area if it was placed
					// in a locked area beyond the allowed range.
					if(lGameEntity.GetEntityID() == 1004u)
					{
						Neuron.CPoint lTilePosition = lObject.GetTilePosition();
						// Example: a door at x = 125 on a locked tile gets x = 109 +
						// Random.Range(0, 10), where the int overload returns 0 to 9, so x is 109
						// to 118 and y is 90 to 99. The new position is set on the live object,
						// not only in the save.
						if(lTilePosition.x >= 120.0f && !SCTerrainUnlockManager.Instance.IsTileCoordUnlocked(lTilePosition))
						{
							lTilePosition.x = UnityEngine.Random.Range(0, 10) + 109.0f;
							lTilePosition.y = UnityEngine.Random.Range(0, 10) + 90.0f;
							lObject.SetTilePosition(lTilePosition);
						}
					}
					
					
					// Common properties
					Dictionary<string, object> lObjectDict = new Dictionary<string, object>();
					lObjectDict.Add("o_id", lObject.GetObjectID());
					// object_ids keeps the ids as int, while o_id keeps GetObjectID's own type.
					lObjectIds.Add((int)lObject.GetObjectID());
					
					lObjectDict.Add("entity_id", lGameEntity.GetEntityID());
					// Object position in the tile map.
					List<int > position = new List<int>();
					position.Add((int)lObject.GetTilePosition().x);
					position.Add((int)lObject.GetTilePosition().y);
                	lObjectDict.Add("o_position", position.ToArray());
					lObjectDict.Add("is_object_flipped", lObject.GetIsObjectFlipped());
					
					// sub_objects is written only when the list is non-empty; a loader must treat
					// its absence as no sub-objects.
					if(lObject.GetSubObjects().Count > 0)
					{
						List<int> objsArray = new List<int>();
						for(int i = 0; i < lObject.GetSubObjects().Count; i++)
						{
							objsArray.Add((int)lObject.GetSubObjects()[i]);
						}					
						lObjectDict.Add("sub_objects", objsArray.ToArray());
					}
					
					// A negative index means no sub-item, and the key is then omitted.
					if(lObject.GetIndexOfSubItem() >= 0)
					{
						lObjectDict.Add("index_of_so", lObject.GetIndexOfSubItem());
					}
					
					// State, start time, product count, terrain group and watering count are
					// omitted at zero (or below, for the count checks), so a loader must default
					// missing keys.
					if(lObject.GetObjectState() != 0)
					{
						lObjectDict.Add("o_state", (int)lObject.GetObjectState());
					}
					
					if(lObject.GetObjectStateStartTime() > 0)
					{
						lObjectDict.Add("o_state_start", lObject.GetObjectStateStartTime());
					}
					
					if(lObject.GetProductCount() > 0)
					{
						lObjectDict.Add("o_prod_count", lObject.GetProductCount());
					}
					
					if(lObject.GetTerrainGroupID() > 0)
					{
						lObjectDict.Add("t_group_id", lObject.GetTerrainGroupID());
					}
					
					if(lObject.GetWateringCount() > 0)
					{
						lObjectDict.Add("water_count", lObject.GetWateringCount());
					}

					// Coins, XP and time are written only for farm items and only when positive.
					if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeFarmItems)
					{
						if(lObject.GetCoinsValue() > 0)
						{
							lObjectDict.Add("cns_val", lObject.GetCoinsValue());
						}
						if(lObject.GetXPValue() > 0)
						{
							lObjectDict.Add("xp_val", lObject.GetXPValue());
						}
						if(lObject.GetTime() > 0)
						{
							lObjectDict.Add("time", lObject.GetTime());
						}
					}

					// ReplaceableObject properties!
					SCReplaceableObject lReplaceableObject = lObject as SCReplaceableObject;
					// The 'as' cast yields null for other object classes, so pattern ids appear
					// only on replaceable objects, whatever their entity type.
					if(lReplaceableObject != null)
					{
						lObjectDict.Add("object_placement_group_id", lReplaceableObject.GetObjectGroupID());
						lObjectDict.Add("base_pattern_id", lReplaceableObject.GetBasePatternID());
						lObjectDict.Add("special_pattern_id", lReplaceableObject.GetSpecialPatternID());
					}
					
					// StorageObject properties
					if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeStorage)
					{
						SCStorageObject lStorageObject = lObject as SCStorageObject;
						// A storage entity whose object is not an SCStorageObject is saved without
						// curr_capacity.
						if(lStorageObject != null)
						{
							lObjectDict.Add("curr_capacity", lStorageObject.GetStorageCapacity());
						}
					}
					
					// CookingStationObject properties
                	if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeAppliance)
                	{
                		// Only these three standard appliance subtypes get cooking data; other
                		// appliances keep just the common fields.
                		if(lSubType == SCApplianceTypes.eSCApplianceTypeStandardMicroWave || 
                            lSubType == SCApplianceTypes.eSCApplianceTypeStandardGrill || 
                            lSubType == SCApplianceTypes.eSCApplianceTypeStandardOven)
                		{
							if(lSubType == SCApplianceTypes.eSCApplianceTypeStandardMicroWave)
								lApplianceCount++;
							
                			// A direct cast, so any object with one of these subtypes must be an
                			// SCCookingStationObject or this throws InvalidCastException and the
                			// save stops.
                			SCCookingStationObject lCookingStationObject = (SCCookingStationObject)lObject;
							SCCharacterObject lAssociatedChef = lCookingStationObject.GetAssociatedChef();
							if(lAssociatedChef != null)
							{
								lObjectDict.Add("associated_chef_e_id", (int)lAssociatedChef.GetGameEntityRef().GetEntityID());
							}
							else
							{
								// Getting chef id from restuarant manager. This one as been associated to an appliance but 
								// not added into active chefs at the moment!
								int chefEntityId = SCRestaurentManager.Instance.GetChefAssociationFor(lCookingStationObject.GetObjectID());
								// The restaurant manager's value is written only when greater than
								// 1; results of 0 or 1 leave associated_chef_e_id out.
								if(chefEntityId > 1)
								{
									lObjectDict.Add("associated_chef_e_id", chefEntityId);
								}
							}
							
							lObjectDict.Add("num_cooked", (int)lCookingStationObject.GetNumberOfRecipesCooked());
							
							// Save their slot infos
							List<SCSlotCookInfo> slots = lCookingStationObject.GetSlotCookInfos();
							
							List<Dictionary<string, object> > lApplCookInfoArr = new List<Dictionary<string, object> >();
							
							for(int ni = 0; ni < slots.Count; ni++)
							{
								SCSlotCookInfo lSlotInfo = slots[ni];
								Dictionary<string, object> lLockInfo = new Dictionary<string, object>();
								// Only unlocked slots are written, so appl_cook_info can be
								// shorter than the slot list and its positions need not match slot
								// positions. Because of this test, slot_unlocked is always true in
								// the output.
								if(lSlotInfo.mIsUnlocked)
								{
									lLockInfo.Add("slot_capacity", (int)lSlotInfo.mCurrentCapacity);
									lLockInfo.Add("slot_recipe_id", lSlotInfo.mSelectedRecipeID);
									lLockInfo.Add("slot_sel_count", (int)lSlotInfo.mSelectedCountToCook);
									lLockInfo.Add("slot_start_time", (int)lSlotInfo.mCookStartTime);
									lLockInfo.Add("slot_tot_time", (int)lSlotInfo.mTotalCookTime);
									lLockInfo.Add("slot_cook_state", (int)lSlotInfo.mCookState);
									lLockInfo.Add("slot_unlocked", lSlotInfo.mIsUnlocked);
									lLockInfo.Add("slot_unlocked_just_now", lSlotInfo.mIsJustUnlockedNow);
									lApplCookInfoArr.Add(lLockInfo);
								}
								
							}
							
							lObjectDict.Add("appl_cook_info", lApplCookInfoArr.ToArray());
														
						}
					}
					// Special Object Properties
					if((lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeSpecial) && lSubType != (uint)SCSpecialSubTypes.eSCSpecialTypeMain)
					{
						SCSpecialObject lSpecialObject = lObject as SCSpecialObject;
						if(lSpecialObject != null)
						{
							// Wine counters save per-slot process data; every other special
							// subtype saves collection timing and levels instead.
							if((lSubType == (uint)SCSpecialSubTypes.eSCSpecialTypeWineCounter))
							{
								List<Dictionary<string, object> > lWineCtrInfoArr = new List<Dictionary<string, object> >();
								
								List<SCSlotProcessInfo> slots = lSpecialObject.GetSlotProcessInfos();
								for(int ni = 0; ni < slots.Count; ni++)
								{
									Dictionary<string, object> lWineInfo = new Dictionary<string, object>();
									SCSlotProcessInfo lSlotInfo = slots[ni];
									// As with cooking slots, locked process slots are left out, so
									// array position does not map to slot index.
									if(lSlotInfo.mIsUnlocked)
									{
										lWineInfo.Add("proc_capacity", (int)lSlotInfo.mCurrentCapacity);
										lWineInfo.Add("proc_ingre_id", (int)lSlotInfo.mSelectedIngreID);
										lWineInfo.Add("proc_nxt_ingre_id", (int)lSlotInfo.mSelectedNextIngreID);
										lWineInfo.Add("proc_nxt_cnt", (int)lSlotInfo.mSelectedCountToProcess);
										lWineInfo.Add("proc_tm_len", (int)lSlotInfo.mTotalProcessTime);
										lWineInfo.Add("proc_gain", lSlotInfo.mTotalGainCount);
										lWineInfo.Add("proc_start_tm", lSlotInfo.mProcessStartTime);
                                		// Remaining time is stored as double; the other timing
                                		// fields keep their own types.
                                		lWineInfo.Add("proc_rem_tm", (double)lSlotInfo.mRemainingTime);
										lWineCtrInfoArr.Add(lWineInfo);
									}
									
								}
								
								lObjectDict.Add("wine_ctr_proc_info", lWineCtrInfoArr.ToArray());
								
								// For wine counters the level keys appear only when positive,
								// while the other branch writes them even at zero.
								if(lSpecialObject.GetCurrentSlotLevel() > 0)
								{
									lObjectDict.Add("cur_slot_level", lSpecialObject.GetCurrentSlotLevel());
								}
								if(lSpecialObject.GetCurrentStageLevel() > 0)
								{
									lObjectDict.Add("col_stage_level", lSpecialObject.GetCurrentStageLevel());
								}
								
							}
							else
							{
								lObjectDict.Add("col_start_time", lSpecialObject.GetCollectionStartTime());
								lObjectDict.Add("last_col_time", lSpecialObject.GetLastCollectedTime());
								lObjectDict.Add("col_val_count", lSpecialObject.GetCollectedValueCount());
                				lObjectDict.Add("cur_workin_state", (int)lSpecialObject.GetCurrentWorkingState());
								lObjectDict.Add("cur_slot_level", lSpecialObject.GetCurrentSlotLevel());
								lObjectDict.Add("col_stage_level", lSpecialObject.GetCurrentStageLevel());
                				lObjectDict.Add("chck_lvl_unlck", lSpecialObject.CheckForLevelBasedUnlock());
							}
						}
					}
					
					// The entity manager decides which decorative entities carry generation data;
					// the 'as' cast then skips objects of another class.
					if(lGameEntityType == SCGameEntityTypes.eSCGameEntityTypeDecorative && SCGameEntityManager.Instance.IsSpecialDecorativeEntity(lGameEntity.GetEntityID()) == true)
					{
						SCSpecialDecorativeObject lSpecialDecorativeObject = lObject as SCSpecialDecorativeObject;
						if(lSpecialDecorativeObject != null)
						{
							lObjectDict.Add("spl_dec_ern_strt_tim", lSpecialDecorativeObject.GetSpecialDecorativeGeneStartTime());
							lObjectDict.Add("spl_dec_gen_stat", lSpecialDecorativeObject.GetSpecialDecorativeGenerationState());
							lObjectDict.Add("spl_dec_gen_cnt", lSpecialDecorativeObject.GetNoOfTimCurrencyGen());
						}
					}
					
					lObjectsArray.Add(lObjectDict);
				}
			}
			
			// objects and object_ids are added as List instances, while the tables below are added
			// as arrays; a writer or reader must accept both.
			inWriter.Add("objects", lObjectsArray);
			inWriter.Add("object_ids", lObjectIds);
			inWriter.Add("appl_cnt", lApplianceCount);
			
			List<Dictionary<string, object> > lBasicFloorsArray = new List<Dictionary<string, object> >();
			
			// Enumerating the SortedDictionary gives ascending tile indices, so the saved order is
			// stable across saves.
			foreach(KeyValuePair<int, int> lPair in lBasicFloors)
			{
				Dictionary<string, object> lFloorDict = new Dictionary<string, object>();
				lFloorDict.Add("tile_index", lPair.Key);
				lFloorDict.Add("floor_id", lPair.Value);
				lBasicFloorsArray.Add(lFloorDict);
			}
			
			inWriter.Add("basic_floors", lBasicFloorsArray.ToArray());
			
			
			List<Dictionary<string, object> > lBasicWallsArray = new List<Dictionary<string, object> >();
			foreach(KeyValuePair<int, int> lPair in lBasicWalls)
			{
				Dictionary<string, object> lWallDict = new Dictionary<string, object>();
				lWallDict.Add("tile_index", lPair.Key);
				lWallDict.Add("wall_id", lPair.Value);
				lBasicWallsArray.Add(lWallDict);
			}
			
			inWriter.Add("basic_walls", lBasicWallsArray.ToArray());
			
			List<Dictionary<string, object> > lBasicSmallWallsArray = new List<Dictionary<string, object> >();
			foreach(KeyValuePair<int, int> lPair in lBasicSmallWalls)
			{
				Dictionary<string, object> lSmallWallDict = new Dictionary<string, object>();
				lSmallWallDict.Add("tile_index", lPair.Key);
				lSmallWallDict.Add("wall_id", lPair.Value);
				lBasicSmallWallsArray.Add(lSmallWallDict);
			}
			
			inWriter.Add("basic_small_walls", lBasicSmallWallsArray.ToArray());
			
			List<Dictionary<string, object> > lLockedObjectsArray = new List<Dictionary<string, object> >();
			
			// Only locked objects with mIsAdded false are saved; those already added are expected
			// among the normal objects.
			for(int i = 0; i < mLockedObjects.Count; i++)
			{
				if(!mLockedObjects[i].mIsAdded)
				{
					Dictionary<string, object> lLockedObjectDict = new Dictionary<string, object>();
					lLockedObjectDict.Add("e_id", (int)mLockedObjects[i].mEntityId);
					
					List<int> lockObjectPos = new List<int>();
					// Positions are truncated to int as for normal objects, and o_pos is stored as
					// a List, not an array.
					lockObjectPos.Add((int)mLockedObjects[i].mObjectPos.x);
					lockObjectPos.Add((int)mLockedObjects[i].mObjectPos.y);
					lLockedObjectDict.Add("o_pos", lockObjectPos);
					
					lLockedObjectDict.Add("o_rot", mLockedObjects[i].mIsRotated);
					
					lLockedObjectsArray.Add(lLockedObjectDict);
				}
			}
			
			
			inWriter.Add("locked_objects", lLockedObjectsArray.ToArray());
			
			// The terrain manager's unlocked groups are merged into the field mUnlockedTerrainIds,
			// which therefore keeps growing across calls and keeps ids the terrain manager no
			// longer returns.
			List<int> terrainIds = SCTerrainUnlockManager.Instance.GetUnlockedTerrainGroup();
			
			foreach(int grpId in terrainIds)
			{
				// The Contains check keeps each group id once, at the cost of a linear scan per
				// id.
				if(!mUnlockedTerrainIds.Contains(grpId))
				{
					mUnlockedTerrainIds.Add(grpId);
				}
			}
			
			
			// The array is copied from the merged field, so it holds both ids saved before and ids
			// unlocked since.
			inWriter.Add("unlkd_trrs", mUnlockedTerrainIds.ToArray());
		}
	}
}
