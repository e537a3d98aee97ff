/*
 * Builds the fortune hut's daily reward chests and draws rewards from them.
 * CheckAndGenerateRewards rebuilds the reward list once per local day, or when the list is empty
 * or its stored reward id no longer resolves, but only while the player has no selected items. It
 * fills the chests from per-type entity pools through GetRandomRewardItemInfo, which removes each
 * drawn id from its pool. SelectRandomRewardItems later runs one currency trial: it marks eligible
 * items as generated and sizes them with SetRandomBundleSize. That method relies on GetBundleLevel
 * and GetFeasibleBundleInfo. The trial then raises the trial count that GetCurrencyAmount uses to
 * increase the amount it returns.
 */
using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	public class SCFortuneHutManager
	{
		public SCFortuneHutManager ()
		{
		}

		/// <summary>
		/// Created eagerly on first use of the class. The constructor is public, so other instances
		/// can exist, but Instance always returns this one.
		/// </summary>
		private static readonly SCFortuneHutManager  instance = new SCFortuneHutManager();

		public static SCFortuneHutManager Instance
		{
			get { return SCFortuneHutManager.instance; }
		}

		/// <summary>
		/// Computes the level passed to GetBundleSizeIds in SetRandomBundleSize. For a recipe it is
		/// the recipe's build time plus, for each associated item that is also a recipe, that
		/// item's build time times its count. Example: build time 30 with two of an associated
		/// recipe of build time 10 gives 30 + 10*2 = 50. An unknown id gives 0.
		/// </summary>
		public int GetBundleLevel(uint inEntityId)
		{
			int bundleLevel = 0;
			SCGameEntity gameEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityId);
			if(gameEntity != null) 
			{
				SCGameEntityTypes gameEntityType = gameEntity.GetEntityType() ;
				switch(gameEntityType)
				{
					case SCGameEntityTypes.eSCGameEntityTypeRecipe:
						{
							bundleLevel = gameEntity.GetBuildTime();

							List<SCAssociatedItemInfo> associatedItems = gameEntity.GetAssociatedItems();
							for( int i = 0 ; i < associatedItems.Count; i++ ) 
							{
								SCAssociatedItemInfo associatedItemInfo = associatedItems[i];
								SCGameEntity associatedItemGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)associatedItemInfo.mItemID);
								// Associated items of other entity types add nothing to the level.
								if(associatedItemGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeRecipe) 
								{
									bundleLevel += associatedItemGameEntity.GetBuildTime() *  associatedItemInfo.mCount;
								}
							}
						}
						break;

						default:
							{
								bundleLevel = gameEntity.GetBuildTime();
							}
							break;
				}
			}
			return bundleLevel;
		}

		/// <summary>
		/// Walks the ids from last to first and returns the first bundle of the wanted type, so the
		/// last matching id in the list wins. Returns null when nothing matches or the list is
		/// empty.
		/// </summary>
		SCBundleInfo GetFeasibleBundleInfo(List<int> inIds,int inType)
		{
			SCBundleInfo retBundleInfo = null;
			for( int i = (inIds.Count - 1) ; i >=0 ; i-- ) 
			{
				SCBundleInfo bundleInfo = SCFortuneHutConfigManager.Instance.GetBundleInfoWithId(inIds[i]);
				if(bundleInfo != null && ( bundleInfo.GetBundleType() == inType ) ) 
				{
					retBundleInfo = bundleInfo;
					break;
				}
			}
			return retBundleInfo;
		}

		/// <summary>
		/// Draws one entity of the given type and removes it from the pool list, so repeated calls
		/// never return the same id twice from that list. Returns null if the type has no key in
		/// the dictionary.
		/// </summary>
		SCRewardItemInfo GetRandomRewardItemInfo(SCFortuneHutRewardInfo inFortuneHutRewardInfo,Dictionary<int,List<int>> inTypeEntityIds,int inType)
		{
			SCRewardItemInfo rewardItemInfo = null;
			if(inFortuneHutRewardInfo != null) 
			{
				SCFortuneHutRewardItemInfo rewardItemInfoWithType = inFortuneHutRewardInfo.GetRewardItemInfoWithType(inType);
				if(rewardItemInfoWithType != null) 
				{
					List<int> entityIds;
					if(inTypeEntityIds.TryGetValue(inType, out entityIds) && entityIds.Count > 0) 
					{
							// Unity's integer Random.Range excludes its upper bound, so index is
							// always a valid position in the pool.
							int index = Random.Range (0, entityIds.Count);
							int entityId = entityIds[index];
							rewardItemInfo = new SCRewardItemInfo();
							// The amount stays 0 and the state stays None until
							// SelectRandomRewardItems picks this item and SetRandomBundleSize
							// assigns a size.
							rewardItemInfo.SetAmount(0);
							rewardItemInfo.SetID(entityId);
							rewardItemInfo.SetType( rewardItemInfoWithType.GetRewardType() );
							rewardItemInfo.SetState ((int)SCFortuneHutRewardItemState.eSCFortuneHutRewardItemStateNone);
							// Removing the drawn id keeps it from being handed out again from this
							// pool. The list can be held by more than one dictionary, and each of
							// them sees the removal.
							entityIds.RemoveAt(index);
					}
				}
			}
			return rewardItemInfo;
		}

		public void CheckAndGenerateRewards(int inLevel)
		{
			// Both times are converted to local time so the same-day test follows the player's
			// calendar day.
			double lastGenerationTime = SCUtilities.GetLocalTime(SCUserDetailsManager.Instance.GetFortuneHutRewardGenerationTime());
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
			double currentLocalTime = SCUtilities.GetLocalTime(currentTime);

			// Regenerate when a new local day has started, when there are no reward items, or when
			// the stored reward id no longer matches a config entry.
			if((!SCUtilities.IsSameDay(lastGenerationTime, currentLocalTime)) || SCUserDetailsManager.Instance.GetFortuneHutRewardItemInfos().Count == 0 || SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoWithId(SCUserDetailsManager.Instance.GetFortuneHutRewardId()) == null) {
				
				// While the player still has selected items nothing here runs, so a pending
				// selection is never replaced.
				if(SCUserDetailsManager.Instance.GetSelectedFortuneHutRewardItemInfos().Count == 0) 
				{
					// refresh again the clock for prior refresh
					SCUserDetailsManager.Instance.SetFortuneHutRewardGenerationTime(currentTime);
					SCUserDetailsManager.Instance.ClearPerDayTrialInfos();

					// Update the fortunehut guy appearance
					int fortuneHutGuyAttireId = SCUserDetailsManager.Instance.GetFortuneHutGuyAttireId();
					// Random.Range(0,3) yields 0..2, so the new attire id is 1..3.
					int newfortuneHutGuyAttireId = Random.Range(0,3) + 1;

					if(newfortuneHutGuyAttireId == fortuneHutGuyAttireId)
					{
						// Shifts a repeated id to another one in 1..3: 1 becomes 3, 2 becomes 1
						// and 3 becomes 2. The attire therefore changes whenever the old id is in
						// that range.
						newfortuneHutGuyAttireId = ((fortuneHutGuyAttireId + 1) % 3) + 1;
					}
					SCUserDetailsManager.Instance.SetFortuneHutGuyAttireId(newfortuneHutGuyAttireId);

					// Compute the rewards
					List<SCRewardItemInfo> rewardItemInfos = new List<SCRewardItemInfo>();
					SCFortuneHutRewardInfo fortuneHutRewardInfo = SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoForLevel(inLevel);
					if(fortuneHutRewardInfo != null) 
					{
						// Set the value in central location to be used
						SCUserDetailsManager.Instance.SetFortuneHutRewardId(fortuneHutRewardInfo.GetId());

						// totalChestCount sums the counts of all item-count entries.
						// rewardItemTypes gathers every type from all entries, repeats included.
						// typeEntityIds maps each type to its entity pool for the final gap fill.
						int totalChestCount = 0;
						List<int> rewardItemTypes = new List<int>();
						Dictionary<int,List<int>> typeEntityIds = new Dictionary<int, List<int>>();
						SCProbabilityDistributionInfo rewardItemPickProbDist = SCProbabilityConfigManager.Instance.GetProbabilityDistributionInfoWithId (fortuneHutRewardInfo.GetRewardItemPickProbDistId()) ;
						if(rewardItemPickProbDist != null) 
						{
							// The distribution is turned into one pick id, which selects the set
							// of item-count entries for this generation.
							int rewardItemPickId = SCUserDetailsManager.Instance.GetRewardItemId (rewardItemPickProbDist);
							SCRewardItemPickInfo rewardItemPickInfo = SCFortuneHutConfigManager.Instance.GetRewardItemPickInfoWithId(rewardItemPickId);
							if(rewardItemPickInfo != null) 
							{
								List<SCItemsCountInfo> itemCountInfos = rewardItemPickInfo.GetItemsCountInfos();
								for( int i = 0 ; i < itemCountInfos.Count ; i++ ) 
								{
									totalChestCount += itemCountInfos[i].GetCount();

									List<int> itemTypes = new List<int>();
									itemTypes = itemCountInfos[i].GetItemIds();
									if(itemTypes.Count > 0) 
									{
										rewardItemTypes.AddRange(itemTypes);
										List<int> itemTypesCopy = new List<int>(itemTypes);
										int itemCount = itemCountInfos[i].GetCount();

										Dictionary<int,List<int>> copyOfItemTypes = new Dictionary<int, List<int>>();
										for( int j = 0 ; j < itemTypes.Count ; j++ ) 
										{
											SCFortuneHutRewardItemInfo fortuneHutRewardItemInfo = fortuneHutRewardInfo.GetRewardItemInfoWithType(itemTypes[j]);
											if(fortuneHutRewardItemInfo != null) 
											{
												// Entity ids for the level are first requested with
												// second argument 1. The call is repeated with 0
												// only when that gives an empty list.
												copyOfItemTypes[itemTypes[j]] = fortuneHutRewardItemInfo.GetEntityIds( inLevel , 1 );
												if( copyOfItemTypes[itemTypes[j]].Count == 0 ) 
												{
													copyOfItemTypes[itemTypes[j]] = fortuneHutRewardItemInfo.GetEntityIds( inLevel , 0 ); // activefor level 0
												}
												// Both dictionaries hold the same list object, so
												// ids drawn in this entry's passes are also missing
												// from the final gap-fill pool.
												typeEntityIds[itemTypes[j]] = copyOfItemTypes[itemTypes[j]];
											}
										}

										// Initial try to fill the itemcount, other rewardType may not be present for a level
										SCUtilities.random_shuffle<int>(itemTypesCopy);
										// Each type is tried at most once here, because it is
										// removed after one attempt whether or not it produced an
										// item. The first rewards of an entry therefore come from
										// distinct types.
										while(itemCount > 0 && itemTypesCopy.Count > 0 ) 
										{
											int index = Random.Range (0, itemTypesCopy.Count);
											int itemType= itemTypesCopy[index];
											SCRewardItemInfo rewardItemInfo = GetRandomRewardItemInfo(fortuneHutRewardInfo,copyOfItemTypes,itemType);
											if(rewardItemInfo != null) 
											{
												rewardItemInfos.Add(rewardItemInfo);
												itemCount--;
											}
											itemTypesCopy.RemoveAt(index);
										}

										// If itemCount is still greater than 0 , needs to fill the gap
										itemTypesCopy = new List<int>(itemTypes); 
										// Types can now be drawn repeatedly. A type leaves the
										// candidates only when its pool is empty or missing, so
										// the loop ends when the count is met or every pool for
										// this entry is exhausted.
										while(itemCount > 0 && (itemTypesCopy.Count > 0 && copyOfItemTypes.Count > 0)) 
										{
											int index = Random.Range (0, itemTypesCopy.Count);
											int itemType= itemTypesCopy[index];
											SCRewardItemInfo rewardItemInfo = GetRandomRewardItemInfo(fortuneHutRewardInfo,copyOfItemTypes,itemType);
											if(rewardItemInfo != null) 
											{
												rewardItemInfos.Add(rewardItemInfo);
												itemCount--;
											}
											if(!copyOfItemTypes.ContainsKey(itemType) || copyOfItemTypes[itemType].Count == 0 ) 
											{
												copyOfItemTypes.Remove(itemType);
												itemTypesCopy.RemoveAt(index);
											}
										}
									}
								}
							}
						}
						// If the number of chests exceed total count , needs to fill the gap
						while( rewardItemInfos.Count < totalChestCount && (rewardItemTypes.Count > 0 && typeEntityIds.Count > 0 ) ) 
						{
							// Draws from any type across all entries until the total chest count
							// is reached or all pools are empty.
							int index = Random.Range (0, rewardItemTypes.Count);
							int itemType= rewardItemTypes[index];
							SCRewardItemInfo rewardItemInfo = GetRandomRewardItemInfo(fortuneHutRewardInfo,typeEntityIds,itemType);
							if(rewardItemInfo != null) 
							{
								int i;
								for(i = 0; i < rewardItemInfos.Count; i++) 
								{
									// A drawn id that matches a reward already in the list is
									// dropped, but its pool has still lost that id.
									if(rewardItemInfos[i].GetID() == rewardItemInfo.GetID())
									{
										break;
									}
								}
								if(i == rewardItemInfos.Count) {
									rewardItemInfos.Add(rewardItemInfo);
								}
								else
								{
									// already has a entity with unique entity id
								}
							}
							if(!typeEntityIds.ContainsKey(itemType) || typeEntityIds[itemType].Count == 0 ) 
							{
								typeEntityIds.Remove(itemType);
								rewardItemTypes.RemoveAt(index);
							}
						}

						// Check whether reward item computation is successful
						if(rewardItemInfos.Count >= totalChestCount) 
						{
							// Shuffling mixes the types so chest positions do not follow the order
							// of the config entries.
							SCUtilities.random_shuffle<SCRewardItemInfo>(rewardItemInfos);
							DebugLog.Log("rewardItemInfos " + rewardItemInfos.Count);
							// Set the computed reward items to user
							SCUserDetailsManager.Instance.SetFortuneHutRewardItemInfos (rewardItemInfos);
							SCUserStateManager.Instance.SaveUserStateForPlayer(false,false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the increment once for each trial already taken with this currency, then caps the
		/// result at the maximum. Example: amount 10, increment 5 and 3 trials give 25, which
		/// becomes 20 if the maximum is 20. An unknown currency id gives 0.
		/// </summary>
		public int GetCurrencyAmount(int inCurrencyId)
		{
			int currencyAmount = 0;
			SCCurrencyInfo currencyInfo = SCFortuneHutConfigManager.Instance.GetCurrencyInfoWithId(inCurrencyId);
			if(currencyInfo != null) 
			{
				int fortuneHutTrialCount = SCUserDetailsManager.Instance.GetFortuneHutTrialCount(inCurrencyId);
				currencyAmount = currencyInfo.GetAmount() + currencyInfo.GetAmountInc() * fortuneHutTrialCount;
				if(currencyAmount > currencyInfo.GetMaxAmount()) 
				{
					currencyAmount = currencyInfo.GetMaxAmount();
				}
			}
			return currencyAmount;
		}

		/// <summary>
		/// Draws a bundle type from the currency's distribution for this reward type. It then takes
		/// the last bundle of that type among the ids for the item's bundle level and stores its
		/// size as the amount. If any lookup returns nothing, the amount is left unchanged.
		/// </summary>
		public void SetRandomBundleSize(SCFortuneHutRewardItemInfo inFortuneHutRewardItemInfo,SCRewardItemInfo inRewardItemInfo,int inCurrencyId)
		{
			if(inFortuneHutRewardItemInfo != null && inRewardItemInfo != null) 
			{
				SCProbabilityDistributionInfo bundleSizeProbabilityDistribution = SCProbabilityConfigManager.Instance.GetProbabilityDistributionInfoWithId(inFortuneHutRewardItemInfo.GetBundleSizeProbabilityDistributionId(inCurrencyId));
				if(bundleSizeProbabilityDistribution != null) 
				{
					int bundleType = SCUserDetailsManager.Instance.GetRewardItemId(bundleSizeProbabilityDistribution);
					int bundleLevel = GetBundleLevel((uint)inRewardItemInfo.GetID());
					List<int> bundleIds = inFortuneHutRewardItemInfo.GetBundleSizeIds(bundleLevel);
					SCBundleInfo bundleInfo = GetFeasibleBundleInfo(bundleIds,bundleType);
					if(bundleInfo != null) 
					{
						inRewardItemInfo.SetAmount(bundleInfo.GetSize());
					}
				}
			}
		}

		/// <summary>
		/// Runs one trial per reward count of the currency. Each trial draws a reward type from the
		/// currency's distribution, limited to the eligible types, then picks a random eligible
		/// item of that type, sizes it and marks it Generated. The currency's trial count rises by
		/// one even when no item is found, which raises the next GetCurrencyAmount result.
		/// </summary>
		public void SelectRandomRewardItems(SCCurrencyInfo inCurrencyInfo)
		{
			if(inCurrencyInfo != null) 
			{
				// Retrieve the fortune hut reward info
				SCFortuneHutRewardInfo fortuneHutRewardInfo = SCFortuneHutConfigManager.Instance.GetFortuneHutRewardInfoWithId(SCUserDetailsManager.Instance.GetFortuneHutRewardId());
				SCProbabilityDistributionInfo rewardItemTypeProbDist = SCProbabilityConfigManager.Instance.GetProbabilityDistributionInfoWithId(inCurrencyInfo.GetProbabilityDistributionId());
				for( int i = 0 ;i < inCurrencyInfo.GetRewardCount();i ++ ) 
				{
					List<int> eligibleRewardItemTypes = SCUserDetailsManager.Instance.GetEligibleFortuneHutRewardItemTypes ();
					int percentRewardItemType = SCUserDetailsManager.Instance.GetRewardItemId (rewardItemTypeProbDist,eligibleRewardItemTypes);
					List<SCRewardItemInfo> eligibleRewardItemInfos = SCUserDetailsManager.Instance.GetEligibleFortuneHutRewardItemInfosWithType( percentRewardItemType );
					if(eligibleRewardItemInfos.Count > 0) 
					{
						SCRewardItemInfo rewardItemInfo = eligibleRewardItemInfos[Random.Range (0,eligibleRewardItemInfos.Count)];
						// The reward config entry is looked up by the item's own reward type,
						// which was set when the item was generated.
						SetRandomBundleSize(fortuneHutRewardInfo.GetRewardItemInfoWithType(rewardItemInfo.GetRewardType()),rewardItemInfo,inCurrencyInfo.GetId());
						rewardItemInfo.SetState ((int)SCFortuneHutRewardItemState.eSCFortuneHutRewardItemStateGenerated);
					}
				}

				SCUserDetailsManager.Instance.SetFortuneHutTrialCount (inCurrencyInfo.GetId(),SCUserDetailsManager.Instance.GetFortuneHutTrialCount(inCurrencyInfo.GetId()) + 1);
			}
		}
	}
}
