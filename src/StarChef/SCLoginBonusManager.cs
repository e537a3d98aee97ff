/*
 * Works out daily-login rewards from the player's level and game state. The Get...Count methods
 * pass through the daily-login config values for the current level, and CheckLoginDayStatus
 * classifies the gap between two login times. GetBonusRewardList collects recipe and farm item ids
 * unlocked near the player's level, then filters them through
 * CheckAndUpdateGardenRestaurantItemsInMainCource. CheckAndGenerateMysteryReward chooses today's
 * mystery reward from the config for the consecutive-login count and stores it in
 * SCUserDetailsManager. Apart from its lazily created instance, the class keeps no state of its
 * own.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using SimpleJSON;

using Neuron;

namespace StarChef
{
	public class SCLoginBonusManager
	{
		private static SCLoginBonusManager instance;
		/// <summary>
		/// Compared with the id returned by GetRewardItemId to detect that no reward item was
		/// drawn.
		/// </summary>
		protected int kSCInvalidId = -1;

		public SCLoginBonusManager()
		{
		}
		
		/// <summary>
		/// Creates the instance on first access and reuses it afterwards.
		/// </summary>
		public static SCLoginBonusManager Instance
		{
			get
			{
				if (instance == null) {
						instance = new SCLoginBonusManager();
				}
				return instance;
			}
		}
		
		~SCLoginBonusManager()
		{		
		}

		public void UpdateDailyLogin()
		{
		}
		public bool CanShowDailyLoginBonus()
		{
			bool lCanShow = false;
			return (lCanShow);
		}
		
		/// <summary>
		/// Each Base and Inc getter overwrites its starting 1 with the config value for the current
		/// level, so callers receive that config value.
		/// </summary>
		public int GetLoginBonusBaseGoodiesCount()
		{
			int lCount = 1;
			
			lCount = SCDailyLoginConfigManager.Instance.GetDailyLoginGoodiesBaseCountForCurrentLevel();
			return lCount;
		}
		
		public int GetLoginBonusBaseCoinsCount()
		{
			int lCount = 1;
			
			lCount = SCDailyLoginConfigManager.Instance.GetDailyLoginCoinsBaseCountForCurrentLevel();
			return lCount;
		}
		
		public int GetLoginBonusBaseCashCount()
		{
			int lieCount = 1;
			
			lieCount = SCDailyLoginConfigManager.Instance.GetDailyLoginCashBaseCountForCurrentLevel();
			return lieCount;
		}

		public int GetLoginBonusBaseXpCount()
		{
			int lieCount = 1;
			
			lieCount = SCDailyLoginConfigManager.Instance.GetDailyLoginXpBaseCountForCurrentLevel();
			return lieCount;
		}
		
		public int GetLoginBonusIncGoodiesCount()
		{
			int lCount = 1;
			
			lCount = SCDailyLoginConfigManager.Instance.GetDailyLoginGoodiesIncCountForCurrentLevel();
			return lCount;
		}
		
		public int GetLoginBonusIncCoinsCount()
		{
			int lCount = 1;
			
			lCount = SCDailyLoginConfigManager.Instance.GetDailyLoginCoinsIncCountForCurrentLevel();
			return lCount;
		}
		
		public int GetLoginBonusIncCashCount()
		{
			int lieCount = 1;
			
			lieCount = SCDailyLoginConfigManager.Instance.GetDailyLoginCashIncCountForCurrentLevel();
			return lieCount;
		}

		public int GetLoginBonusIncXpCount()
		{
			int lieCount = 1;
			
			lieCount = SCDailyLoginConfigManager.Instance.GetDailyLoginXpIncCountForCurrentLevel();
			return lieCount;
		}	

		public int GetLoginBonusProductId()
		{
			int lProductId = 0;
			
			return lProductId;
		}
		
		public int GetLoginBonusProductRewardCount()
		{
			int lieCount = 1;
			
			lieCount = SCDailyLoginConfigManager.Instance.GetDailyLoginRewardCountForCurrentLevel();
			return lieCount;
		}

/// <summary>
/// Maps the day difference to 1 for the same day and 2 for the next day. Anything else gives 3,
/// including gaps of 2 or more and negative differences, so a difference of 4 gives 3.
/// </summary>
public int CheckLoginDayStatus(double inPreviousTime, double inCurrentTime)
		{
			int lFlag = 0; // Initialize status to invalid
			int lDayDir = SCUtilities.GetDayDifference(inPreviousTime, inCurrentTime);
			
			if (lDayDir == 0)
				lFlag = 1;
			else if (lDayDir == 1)
				lFlag = 2;
			else
				lFlag = 3;
			return lFlag;
		}
		
		/// <summary>
		/// Builds candidates from the recipes cooked once plus new recipes, and from every non-void
		/// farm item. The first pass keeps non-Christmas recipes and farm items whose unlock level
		/// lies in (userLevel-5, userLevel], which at level 12 is 8 to 12. Meanwhile lEntityLevel
		/// records the highest unlock level seen, even one above the player's level.
		/// </summary>
		public List<int> GetBonusRewardList()
		{
			List<int> lRewardRecipeIds = new List<int>();
			int lEntityLevel = 0;
			uint lUserLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			List<int> lCookOnceRecipes = SCGameStateManager.Instance.GetCookedOnceRecipes();
			List<int> lNewRecipes = SCGameStateManager.Instance.GetNewRecipes();
			List<int> lRecipeIds = new List<int>();
			lRecipeIds.AddRange(lCookOnceRecipes);
			// Ids are not deduplicated, so a recipe present in both source lists is checked and
			// can be added twice.
			lRecipeIds.AddRange(lNewRecipes);
			
			foreach (int lRecipeId in lRecipeIds) {
				SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lRecipeId);
				if (lGameEntity != null) {
					bool lIsChristmasRecipe = SCGameStateManager.Instance.IsChristmasRecipe(lRecipeId);
					if (lIsChristmasRecipe == false)
					{
						int lUnlocklevel = lGameEntity.GetUnlockLevel();
						if (lUnlocklevel > lEntityLevel) {
							lEntityLevel = lUnlocklevel;
						}
						if ((lUnlocklevel > ((int)lUserLevel - 5)) && (lUnlocklevel <= (int)lUserLevel)) {
							lRewardRecipeIds.Add((int)lGameEntity.GetEntityID());	
						}
					}
				}
			}
			
			Dictionary<uint,SCGameEntity> lFarmItems = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeFarmItems);
			foreach (KeyValuePair<uint,SCGameEntity> lKeyValuePair in lFarmItems) {
				// Ignore Void
				if (lKeyValuePair.Value != null && lKeyValuePair.Value.GetEntitySubType() != SCUtilityTypes.eSCUtilityTypeVoid) {
					uint lUnlocklevel = (uint) lKeyValuePair.Value.GetUnlockLevel();
					if (lUnlocklevel > lEntityLevel) {
						lEntityLevel = (int)lUnlocklevel;
					}
					if ((lUnlocklevel > ((int)lUserLevel - 5)) && (lUnlocklevel <= (int)lUserLevel)) {
						lRewardRecipeIds.Add((int)lKeyValuePair.Value.GetEntityID());	
					}
				}
			}
			
			// This fallback runs only when nothing matched. The window becomes the 30 levels
			// ending at the highest unlock level seen, so a highest level of 40 gives 11 to 40.
			// This pass does not skip Christmas recipes.
			if (lRewardRecipeIds.Count == 0) {
				foreach (int lRecipeId in lRecipeIds) {
					SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lRecipeId);
					if (lGameEntity != null) {
						int lUnlocklevel = lGameEntity.GetUnlockLevel();
						if ((lUnlocklevel > (lEntityLevel - 30)) && (lUnlocklevel <= lEntityLevel)) {
							lRewardRecipeIds.Add((int)lGameEntity.GetEntityID());	
						}
					}
				}
				
				lFarmItems = SCGameEntityManager.Instance.GetGameEntities(SCGameEntityTypes.eSCGameEntityTypeFarmItems);
				foreach (KeyValuePair<uint,SCGameEntity> lKeyValuePair in lFarmItems) {
					// Ignore Void
					if (lKeyValuePair.Value != null && lKeyValuePair.Value.GetEntitySubType() != SCUtilityTypes.eSCUtilityTypeVoid) {
						uint lUnlocklevel = (uint) lKeyValuePair.Value.GetUnlockLevel();
						if ((lUnlocklevel > (lEntityLevel - 30)) && (lUnlocklevel <= lEntityLevel)) {
							lRewardRecipeIds.Add((int)lKeyValuePair.Value.GetEntityID());	
						}
					}
				}
			}
			
			List<int> lFeasibleRewards = new List<int>();
			List<int> lValidRecipeIds = CheckAndUpdateGardenRestaurantItemsInMainCource(lRewardRecipeIds);
			lFeasibleRewards.AddRange(lValidRecipeIds);
			
			return lFeasibleRewards;
		}
		
		/// <summary>
		/// Chooses today's mystery reward and records its type with SetMysteryRewardType. The type
		/// is 0 when the config has no entry for the current consecutive-login count.
		/// </summary>
		public void CheckAndGenerateMysteryReward()
		{
			int lRewardType = 0;
			 
			int lConsecutiveDays = SCUserDetailsManager.Instance.GetDailyBonusConsecutiveLoginCount();
			int lSelectedRewardID = 0;
			int lCurrentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();

			SCMysteryRewardInfo lMysteryRewardInfo = SCDailyLoginConfigManager.Instance.GetMysteryRewardInfoForDay(lConsecutiveDays);
			if (lMysteryRewardInfo != null)
			{
				SCUserBoosterPackInfo lCurrentBoosterPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
                // The booster pack and chef hats draw is attempted only when the user's current
                // booster pack is neither displayable nor active and today's entry lists booster
                // pack ids.
                if (!lCurrentBoosterPackInfo.CanDisplay() && !lCurrentBoosterPackInfo.IsActive())
                {
                	int lBoosterPackId = -1;
                	
					if (lMysteryRewardInfo.GetBoosterPackIDs().Count != 0) {
						// Before the first tap on the random gift, the first time-limited pack in
						// list order wins. After the tap, or when no pack is time-limited, the
						// next step picks uniformly, for example index 0, 1 or 2 for three ids.
						if (!SCUserDetailsManager.Instance.IsDailyBonusRandomGiftTapped()) {
							// Never tapped Mystery Gift till now. See if time limited booster pack available in today's mystery reward list
							int lBoosterPackCount = lMysteryRewardInfo.GetBoosterPackIDs().Count;
							for (int lBoosterIndex = 0; lBoosterIndex < lBoosterPackCount; lBoosterIndex ++) {
								SCBoosterPackInfo lBoosterPackInfo = SCDailyLoginConfigManager.Instance.GetMysteryBoosterPackInfoWithID(lMysteryRewardInfo.GetBoosterPackIDs()[lBoosterIndex]);
								if (lBoosterPackInfo != null && lBoosterPackInfo.GetOfferType() == SCBoosterPackTypes.eSCOfferTimeLimited) {
									lBoosterPackId = lBoosterPackInfo.GetId();
									break;
								}
							}
						}
						
						if (lBoosterPackId == -1) {
							lBoosterPackId = lMysteryRewardInfo.GetBoosterPackIDs()[UnityEngine.Random.Range(0, lMysteryRewardInfo.GetBoosterPackIDs().Count)];
						}
						
						SCBoosterPackInfo lMysteryBoosterPackInfo = SCDailyLoginConfigManager.Instance.GetMysteryBoosterPackInfoWithID(lBoosterPackId);
						SCRewardProbabilityInfo lChefHatsProbabilityInfo = lMysteryRewardInfo.GetChefHatsRewardProbabilityInfoForLevel(lCurrentLevel);
						SCProbabilityDistributionInfo lProbabilityDistributionInfo = SCProbabilityConfigManager.Instance.GetProbabilityDistributionInfoWithId(lMysteryRewardInfo.GetRewardItemsProbabilityDistributionIdForLevel(lCurrentLevel));
						
						if (lMysteryBoosterPackInfo != null && lChefHatsProbabilityInfo != null) {
							// Both booster pack and chef hats available, pick one by probability
							lSelectedRewardID = SCUserDetailsManager.Instance.GetRewardItemId(lProbabilityDistributionInfo);
							if (lSelectedRewardID == kSCInvalidId) {
								lSelectedRewardID = (int)SCMysteryRewardType.eSCMysteryRewardTypeNone;
							}	
						} else if (lMysteryBoosterPackInfo != null) {
							lSelectedRewardID = (int)SCMysteryRewardType.eSCMysteryRewardTypeBoosterPack;
							// When only one kind is available it is chosen directly. If a
							// distribution exists, that kind's item count in the distribution
							// group is still incremented.
							if (lProbabilityDistributionInfo != null) {
								
								SCDistributionInfo lDistributionInfo = SCUserDetailsManager.Instance.GetDistributionInfoWithGroupId(lProbabilityDistributionInfo.GetGroupId());
								lDistributionInfo.IncrementItemCount((int)SCMysteryRewardType.eSCMysteryRewardTypeBoosterPack);
							}
						} else if (lChefHatsProbabilityInfo != null) {
							lSelectedRewardID = (int)SCMysteryRewardType.eSCMysteryRewardTypeChefHats;
							
							if (lProbabilityDistributionInfo != null) {	
								SCDistributionInfo lDistributionInfo = SCUserDetailsManager.Instance.GetDistributionInfoWithGroupId(lProbabilityDistributionInfo.GetGroupId());
								lDistributionInfo.IncrementItemCount((int)SCMysteryRewardType.eSCMysteryRewardTypeChefHats);
							}
						}
						
						// Loads the chosen reward into the user's mystery slot. A chef hats pick
						// with no reward item falls back to eSCMysteryRewardTypeNone, and any
						// other drawn id passes through unchanged.
						switch (lSelectedRewardID) 
						{
						case (int)SCMysteryRewardType.eSCMysteryRewardTypeBoosterPack:
							{
								SCUserBoosterPackInfo lUserBoosterPackInfo = SCUserDetailsManager.Instance.GetMysteryBoosterPackInfo();
								lUserBoosterPackInfo.LoadFromInfo(lMysteryBoosterPackInfo);
								break;
							}
						
						case (int)SCMysteryRewardType.eSCMysteryRewardTypeChefHats:
							{
								SCRewardItemInfo lRewardItemInfo = SCUserDetailsManager.Instance.GetChefHatsRewardItemInfo(lChefHatsProbabilityInfo);
								if (lRewardItemInfo != null) {
									SCRewardItemInfo lUserRewardItemInfo = SCUserDetailsManager.Instance.GetMysteryRewardItemInfo();
									lUserRewardItemInfo.LoadFromInfo(lRewardItemInfo);
								} else {
									lSelectedRewardID = (int)SCMysteryRewardType.eSCMysteryRewardTypeNone;
								}
								break;
							}
						default:
							{
								break;
							}
						}
					}
                }
                
                // If no branch above chose anything, lSelectedRewardID keeps its initial 0. The
                // level's reward list is consulted only when the id equals
                // eSCMysteryRewardTypeNone. The type then comes from the loaded item, or stays 0
                // when the level has none.
                if (lSelectedRewardID == (int)SCMysteryRewardType.eSCMysteryRewardTypeNone) {
                	// We need to fetch rewards from list only if we dont have anything from the Booster and Choose List.
                	SCRewardItemInfo lRewardItemInfo = lMysteryRewardInfo.GetMysteryRewardItemInfoForLevel(lCurrentLevel);
					if (lRewardItemInfo != null) {
						SCRewardItemInfo lUserRewardInfoRef = SCUserDetailsManager.Instance.GetMysteryRewardItemInfo();
						lUserRewardInfoRef.LoadFromInfo(lRewardItemInfo);
						lRewardType = lUserRewardInfoRef.GetRewardType();
					}
                } else {
                	// If we already got an item from Chef/Booster list. We use it.
					lRewardType = lSelectedRewardID;
				}
			}
			SCUserDetailsManager.Instance.SetMysteryRewardType(lRewardType);
		}
		
		/// <summary>
		/// Removes entries whose harvest state is 2 unless the garden restaurant level allows them.
		/// lConstructedLevel is the reported level minus 1 and must be above 0, and an item stays
		/// when currentLevel &gt;= lConstructedLevel + its unlock level. For example, at level 20
		/// with a reported level of 4, unlock 18 needs 21 and is removed, while unlock 15 stays.
		/// Other ids are always kept.
		/// </summary>
		public List<int> CheckAndUpdateGardenRestaurantItemsInMainCource(List<int> inRewardList)
		{
			int lCurrentLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			int lConstructedLevel = SCGameStateManager.Instance.GetGardenRestaurantContructedLevel() - 1;
			
			bool lHasConstructions = false;
			
			if (lConstructedLevel > 0) {
				lHasConstructions = true;
			}
			
			List<int> lFeasibleList = new List<int>(inRewardList);

			List<int> lIdsToRemove = new List<int>();
			foreach (int lId in inRewardList) {
				SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint)lId);
				bool lIsHarvestable = (lGameEntity.GetHarvestState() == 2);
				if (lIsHarvestable) {
					// Keep only if (GameEntity.UnlockLevel + GardenRestaurant constructed level) <= CurrentLevel
					if (!lHasConstructions || lCurrentLevel < (lConstructedLevel + lGameEntity.GetUnlockLevel())) {
						lIdsToRemove.Add(lId);
					}		
				}
			}
			
			// Each queued id removes one occurrence. A duplicated id with harvest state 2 is
			// queued once per occurrence, so every copy goes.
			foreach (int lId in lIdsToRemove) {
				if (lFeasibleList.Contains(lId)) {
					lFeasibleList.Remove(lId);
				}
			}
			return lFeasibleList;
		}
	}
	
}
