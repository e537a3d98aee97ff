/*
 * Holds collectible reward rules parsed from decoded JSON as five per-task lists, along with
 * per-task counters and last-event times, behind a lazily created shared instance. InitFromJSON
 * fills the lists. CanShowCollectible reads the user's level, takes the last rule whose level does
 * not exceed it, applies count, probability or elapsed-time gates, and asks GetItemToCollect for
 * an item id. GetItemToCollect tries storage-driven items, then cash, goodies, login bonus items
 * and finally garlic. Callers keep counters and times current through UpdateCollectibleCount and
 * UpdateCollectibleTime, and the credit helpers compute how much a collected item grants.
 */
using System;
using System.Collections.Generic;




namespace StarChef
{
	/// <summary>
	/// Reached through Instance(), but the constructor is public, so any separately constructed
	/// object keeps its own lists, counters and times.
	/// </summary>
	public class SCCollectiblesConfigManager
	{
		/// <summary>
		/// Each list keeps JSON order and is scanned front to back with an early break at the first
		/// rule above the user's level, so a level's rule is found correctly only when entries are
		/// in ascending level_number order.
		/// </summary>
		protected List<SCCollectibleServing> mServingMap;
		protected List<SCCollectibleHarvesting> mHarvestingMap;
		protected List<SCCollectibleTerrainUnveiling> mTerrainUnveilingMap;
		protected List<SCCollectibleDailyLogin> mDailyLoginMap;
		protected List<SCCollectibleFriendVisiting> mFriendVisitingMap;

		// counters
		protected int mCollectibleServingCount;
		/// <summary>
		/// UpdateCollectibleCount clamps these counters at zero. Only the harvesting and terrain
		/// counts are compared against a rule's max count in CanShowCollectible.
		/// </summary>
		protected int mCollectibleHarvestingCount;
		protected int mCollectibleTerrainUnveilingCount;
		protected int mCollectibleDailyLoginCount;
		protected int mCollectibleFriendVisitCount;

		/// <summary>
		/// Use the same unit as SCGameTimeManager.GetCurrentTime, because CanShowCollectible adds
		/// an interval from GetHoursInSeconds to them. While a time is still zero, that check
		/// compares the interval alone against the current time.
		/// </summary>
		protected double mLastFriendVisitTime;
		protected double mLastLoginTime;

		// Constructor
		public SCCollectiblesConfigManager()
		{
			mCollectibleServingCount = 0;
			mCollectibleHarvestingCount = 0;
			mCollectibleTerrainUnveilingCount = 0;
			mLastLoginTime = 0.0;
			mCollectibleDailyLoginCount = 0;
			mLastFriendVisitTime = 0.0;
			mCollectibleFriendVisitCount = 0;

			mServingMap = new List<SCCollectibleServing>();
			mHarvestingMap = new List<SCCollectibleHarvesting>();
			mTerrainUnveilingMap = new List<SCCollectibleTerrainUnveiling>();
			mDailyLoginMap = new List<SCCollectibleDailyLogin>();
			mFriendVisitingMap = new List<SCCollectibleFriendVisiting>();
		}

		/// <summary>
		/// Random.Range(0, 100) on ints excludes the upper bound and draws 0 to 99, so a
		/// probability percent p passes when the draw is below p. For example, p = 30 succeeds on
		/// 30 of the 100 values, and p of 100 or more always passes.
		/// </summary>
		const uint PROBABILITYPOINTAGE = 100;

		/// <summary>
		/// GetCoinsToCredit never returns less than the initial amount, and its percentage is
		/// applied to the decor point count.
		/// </summary>
		public static readonly int INITIAL_COINS_CREDITED = 20;
		public static readonly int COINS_CREDIT_PERCENT = 10;

		/// <summary>
		/// Thresholds are percentages of goodies capacity. At or below the first one, goodies may
		/// be credited. Below the second one, GetGoodiesToCredit grants the larger percentage.
		/// </summary>
		public static readonly int GOODIES_CREDIT_FIRST_TRESHOLD = 50;
		public static readonly int GOODIES_CREDIT_SECOND_TRESHOLD = 25;
		public static readonly int GOODIES_CREDIT_FIRST_PERCENT = 5;
		public static readonly int GOODIES_CREDIT_SECOND_PERCENT = 10;

		private static SCCollectiblesConfigManager _instance;
		
		/// <summary>
		/// Builds the object on the first call and returns that same object on every later call.
		/// </summary>
		public static SCCollectiblesConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCCollectiblesConfigManager();
			}

			return _instance;
		}		

		/// <summary>
		/// Only the five rule lists are emptied. Counters, times and the shared instance stay as
		/// they are.
		/// </summary>
		public void DeleteInstance()
		{
			mServingMap.Clear();
			mHarvestingMap.Clear();
			mTerrainUnveilingMap.Clear();
			mDailyLoginMap.Clear();
			mFriendVisitingMap.Clear();
		}
		// Use decoded JSON
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			// A null argument leaves the current rules untouched. Otherwise every list is cleared
			// first, so a section missing from the JSON ends up empty instead of keeping old
			// rules. The casts expect each section to be a List<object> of Dictionary<string,
			// object> records, and a record of another shape throws InvalidCastException partway
			// through, with earlier records already stored.
			if (null != inJsonValue)
			{
				// Wipe out the old data first
				DeleteInstance();

				// A missing numeric field defaults to zero and a missing reward list to an empty
				// one, so every stored rule has a non-null reward list. Convert.ToUInt32 throws
				// OverflowException on negative or too-large values.
				if (inJsonValue.ContainsKey("serving_infos"))
				{
					List<System.Object> recordsSlice = (List<System.Object>)inJsonValue["serving_infos"];
					for (int index = 0; index < recordsSlice.Count; index++)
					{
						Dictionary<string, System.Object> currentRecord = (Dictionary<string, System.Object>)recordsSlice[index];
						
						SCCollectibleServing setting = new SCCollectibleServing();
						setting.mLevelNum = 0;
						setting.mMaxCount = 0;
						setting.mProbablityPercent = 0;
						
						if (currentRecord.ContainsKey("level_number"))
						{
							setting.mLevelNum  = System.Convert.ToUInt32(currentRecord["level_number"]);
						}
						
						if (currentRecord.ContainsKey("max_count"))
						{
							setting.mMaxCount = System.Convert.ToUInt32(currentRecord["max_count"]);
						}
						
						if (currentRecord.ContainsKey("probability"))
						{
							setting.mProbablityPercent = System.Convert.ToUInt32(currentRecord["probability"]);
						}
						
						if (currentRecord.ContainsKey("reward_collectibles"))
						{
							List<System.Object>	collectibles  = (List<System.Object>)currentRecord["reward_collectibles"];
							
							setting.mRewardCollectibles = new List<uint>();
							
							for(int collectableIndex = 0; collectableIndex < collectibles.Count; collectableIndex++)
							{
								setting.mRewardCollectibles.Add(System.Convert.ToUInt32(collectibles[collectableIndex]));
							}
						}
						else
						{
							setting.mRewardCollectibles = new List<uint>();
						}
						//STORE PARSED DATA
						mServingMap.Add(setting);
					}
				}

				// Harvesting records are parsed the same way as serving records.
				if (inJsonValue.ContainsKey("harvesting_infos"))
				{
					List<System.Object> recordsSlice = (List<System.Object>)inJsonValue["harvesting_infos"];
					for (int index = 0; index < recordsSlice.Count; index++)
					{
						Dictionary<string, System.Object> currentRecord = (Dictionary<string, System.Object>)recordsSlice[index];
						
						SCCollectibleHarvesting setting = new SCCollectibleHarvesting();
						setting.mLevelNum = 0;
						setting.mMaxCount = 0;
						setting.mProbablityPercent = 0;
						
						if (currentRecord.ContainsKey("level_number"))
						{
							setting.mLevelNum  = System.Convert.ToUInt32(currentRecord["level_number"]);
						}
						
						if (currentRecord.ContainsKey("max_count"))
						{
							setting.mMaxCount = System.Convert.ToUInt32(currentRecord["max_count"]);
						}
						
						if (currentRecord.ContainsKey("probability"))
						{
							setting.mProbablityPercent = System.Convert.ToUInt32(currentRecord["probability"]);
						}
						
						if (currentRecord.ContainsKey("reward_collectibles"))
						{
							List<System.Object>	collectibles  = (List<System.Object>)currentRecord["reward_collectibles"];
							
							setting.mRewardCollectibles = new List<uint>();
							
							for(int collectableIndex = 0; collectableIndex < collectibles.Count; collectableIndex++)
							{
								setting.mRewardCollectibles.Add(System.Convert.ToUInt32(collectibles[collectableIndex]));
							}
						}
						else
						{
							setting.mRewardCollectibles = new List<uint>();
						}
						//STORE PARSED DATA
						mHarvestingMap.Add(setting);
					}
				}
				
				// The lookup key has to match the JSON key exactly as it is spelled here, or this
				// section stays empty.
				if (inJsonValue.ContainsKey("terrain_unvieled_infos"))
				{
					List<System.Object> recordsSlice = (List<System.Object>)inJsonValue["terrain_unvieled_infos"];
					for (int index = 0; index < recordsSlice.Count; index++)
					{
						Dictionary<string, System.Object> currentRecord = (Dictionary<string, System.Object>)recordsSlice[index];
						
						SCCollectibleTerrainUnveiling setting = new SCCollectibleTerrainUnveiling();
						setting.mLevelNum = 0;
						setting.mMaxCount = 0;
						setting.mProbablityPercent = 0;
						
						if (currentRecord.ContainsKey("level_number"))
						{
							setting.mLevelNum  = System.Convert.ToUInt32(currentRecord["level_number"]);
						}
						
						if (currentRecord.ContainsKey("max_count"))
						{
							setting.mMaxCount = System.Convert.ToUInt32(currentRecord["max_count"]);
						}
						
						if (currentRecord.ContainsKey("probability"))
						{
							setting.mProbablityPercent = System.Convert.ToUInt32(currentRecord["probability"]);
						}
						
						if (currentRecord.ContainsKey("reward_collectibles"))
						{
							List<System.Object>	collectibles  = (List<System.Object>)currentRecord["reward_collectibles"];
							
							setting.mRewardCollectibles = new List<uint>();
							
							for(int collectableIndex = 0; collectableIndex < collectibles.Count; collectableIndex++)
							{
								setting.mRewardCollectibles.Add(System.Convert.ToUInt32(collectibles[collectableIndex]));
							}
						}
						else
						{
							setting.mRewardCollectibles = new List<uint>();
						}
						//STORE PARSED DATA
						mTerrainUnveilingMap.Add(setting);
					}
				}

				// Daily login records carry time_in_hours instead of a probability.
				// CanShowCollectible uses that value as the waiting interval since the last login.
				if (inJsonValue.ContainsKey("daily_login_infos"))
				{
					List<System.Object> recordsSlice = (List<System.Object>)inJsonValue["daily_login_infos"];
					for (int index = 0; index < recordsSlice.Count; index++)
					{
						Dictionary<string, System.Object> currentRecord = (Dictionary<string, System.Object>)recordsSlice[index];
						
						SCCollectibleDailyLogin setting = new SCCollectibleDailyLogin();
						setting.mLevelNum = 0;
						setting.mMaxCount = 0;
						setting.mTimeInHours = 0;
						
						if (currentRecord.ContainsKey("level_number"))
						{
							setting.mLevelNum  = System.Convert.ToUInt32(currentRecord["level_number"]);
						}
						
						if (currentRecord.ContainsKey("max_count"))
						{
							setting.mMaxCount = System.Convert.ToUInt32(currentRecord["max_count"]);
						}
						
						if (currentRecord.ContainsKey("time_in_hours"))
						{
							setting.mTimeInHours = System.Convert.ToUInt32(currentRecord["time_in_hours"]);
						}
						
						if (currentRecord.ContainsKey("reward_collectibles"))
						{
							List<System.Object>	collectibles  = (List<System.Object>)currentRecord["reward_collectibles"];
							
							setting.mRewardCollectibles = new List<uint>();
							
							for(int collectableIndex = 0; collectableIndex < collectibles.Count; collectableIndex++)
							{
								setting.mRewardCollectibles.Add(System.Convert.ToUInt32(collectibles[collectableIndex]));
							}
						}
						else
						{
							setting.mRewardCollectibles = new List<uint>();
						}
						//STORE PARSED DATA
						mDailyLoginMap.Add(setting);
					}
				}

				// Friend visit records have the same shape as daily login records, and their
				// time_in_hours sets the interval since the last visit.
				if (inJsonValue.ContainsKey("friend_visit_infos"))
				{
					List<System.Object> recordsSlice = (List<System.Object>)inJsonValue["friend_visit_infos"];
					for (int index = 0; index < recordsSlice.Count; index++)
					{
						Dictionary<string, System.Object> currentRecord = (Dictionary<string, System.Object>)recordsSlice[index];
						
						SCCollectibleFriendVisiting setting = new SCCollectibleFriendVisiting();
						setting.mLevelNum = 0;
						setting.mMaxCount = 0;
						setting.mTimeInHours = 0;
						
						if (currentRecord.ContainsKey("level_number"))
						{
							setting.mLevelNum  = System.Convert.ToUInt32(currentRecord["level_number"]);
						}
						
						if (currentRecord.ContainsKey("max_count"))
						{
							setting.mMaxCount = System.Convert.ToUInt32(currentRecord["max_count"]);
						}
						
						if (currentRecord.ContainsKey("time_in_hours"))
						{
							setting.mTimeInHours = System.Convert.ToUInt32(currentRecord["time_in_hours"]);
						}
						
						if (currentRecord.ContainsKey("reward_collectibles"))
						{
							List<System.Object>	collectibles  = (List<System.Object>)currentRecord["reward_collectibles"];
							
							setting.mRewardCollectibles = new List<uint>();
							
							for(int collectableIndex = 0; collectableIndex < collectibles.Count; collectableIndex++)
							{
								setting.mRewardCollectibles.Add(System.Convert.ToUInt32(collectibles[collectableIndex]));
							}
						}
						else
						{
							setting.mRewardCollectibles = new List<uint>();
						}
						//STORE PARSED DATA
						mFriendVisitingMap.Add(setting);
					}
				}
			}
		}

		/// <summary>
		/// A task type with no case here returns 0.
		/// </summary>
		public int GetCollectibleCount(SCCollectibleTasks inType)
		{
			int count = 0;

			switch (inType)
			{
			case SCCollectibleTasks.eSCCollectibleServing:
				count = mCollectibleServingCount;
				break;
			case SCCollectibleTasks.eSCCollectibleHarvesting:
				count = mCollectibleHarvestingCount;
				break;
			case SCCollectibleTasks.eSCCollectibleTerrainUnveiling:
				count = mCollectibleTerrainUnveilingCount;
				break;
			case SCCollectibleTasks.eSCCollectibleDailyLogin:
				count = mCollectibleDailyLoginCount;
				break;
			case SCCollectibleTasks.eSCCollectibleFriendVisiting:
				count = mCollectibleFriendVisitCount;
				break;
			default:
				break;
			}

			return count;
		}

		/// <summary>
		/// A negative inAddCount decrements, and the result is clamped at zero. For example, a
		/// count of 2 plus -5 becomes 0.
		/// </summary>
		public void UpdateCollectibleCount(SCCollectibleTasks inType, int inAddCount = 1)
		{
			switch (inType)
			{
			case SCCollectibleTasks.eSCCollectibleServing:
				mCollectibleServingCount += inAddCount;
				if (mCollectibleServingCount < 0)
				{
					mCollectibleServingCount = 0;
				}
				break;
			case SCCollectibleTasks.eSCCollectibleHarvesting:
				mCollectibleHarvestingCount += inAddCount;
				if (mCollectibleHarvestingCount < 0)
				{
					mCollectibleHarvestingCount = 0;
				}
				break;
			case SCCollectibleTasks.eSCCollectibleTerrainUnveiling:
				mCollectibleTerrainUnveilingCount += inAddCount;
				if (mCollectibleTerrainUnveilingCount < 0)
				{
					mCollectibleTerrainUnveilingCount = 0;
				}
				break;
			case SCCollectibleTasks.eSCCollectibleDailyLogin:
				mCollectibleDailyLoginCount += inAddCount;
				if (mCollectibleDailyLoginCount < 0)
				{
					mCollectibleDailyLoginCount = 0;
				}
				break;
			case SCCollectibleTasks.eSCCollectibleFriendVisiting:
				mCollectibleFriendVisitCount += inAddCount;
				if (mCollectibleFriendVisitCount < 0)
				{
					mCollectibleFriendVisitCount = 0;
				}
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// A non-positive time is ignored. The login time takes any positive value, even an earlier
		/// one, while the friend visit time only moves forward.
		/// </summary>
		public void UpdateCollectibleTime(SCCollectibleTasks inType, double inTime = 0)
		{
			switch (inType)
			{
			case SCCollectibleTasks.eSCCollectibleDailyLogin:
				if (inTime > 0.0f)
				{
					mLastLoginTime = inTime;
				}
				break;
			case SCCollectibleTasks.eSCCollectibleFriendVisiting:
				if (inTime > 0.0f && mLastFriendVisitTime < inTime)
				{
					mLastFriendVisitTime = inTime;
				}
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Only daily login and friend visiting keep a time. Other task types, and times never set,
		/// return 0.
		/// </summary>
		public double GetCollectibibleTime(SCCollectibleTasks inType)
		{
			double time = 0.0;

			switch (inType)
			{
			case SCCollectibleTasks.eSCCollectibleDailyLogin:
				time = mLastLoginTime;
				break;
			case SCCollectibleTasks.eSCCollectibleFriendVisiting:
				time = mLastFriendVisitTime;
				break;
			default:
				break;
			}

			return time;
		}

	/// <summary>
	/// Returns the item id to award, or 0, and sends a collectable-received event whenever the id
	/// is nonzero. For gated tasks, the rule is the last list entry whose level is at or below the
	/// user's. With rules at levels 1, 5 and 10 and user level 7, the level 5 rule applies. With
	/// user level 0, no rule matches, and the values stay 0. This method never changes counters or
	/// times, so callers have to update them after awarding.
	/// </summary>
	public uint	CanShowCollectible(SCCollectibleTasks inType)
	{
		uint collectibleId = 0;

		uint maxCount = 0;
		uint probablityPercent = 0;
		
		// The level is read once, and every task case below compares against this value.
		uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		
		switch (inType)
		{
			// Serving has no count, probability or time gate here. The serving rules are read by
			// GetServingCountInterval instead.
			case SCCollectibleTasks.eSCCollectibleServing:
				collectibleId = GetItemToCollect((uint)inType);
				if(collectibleId > 0)
				{
					SCEventManager.Instance.SendCollectableReceivedEvent((int)collectibleId, (int)inType);
				}
				break;
			case SCCollectibleTasks.eSCCollectibleHarvesting:
				int harvestIndex = -1;
				foreach (SCCollectibleHarvesting harvestCollectible in mHarvestingMap)
				{
					if(harvestCollectible.mLevelNum <= levelNumber)
					{
						harvestIndex++;
						maxCount = harvestCollectible.mMaxCount;
						probablityPercent = harvestCollectible.mProbablityPercent;
					}
					else
					{
						break;
					}
				}
				// All four conditions must hold. For example, with max count 3, a current count of
				// 2 and probability 40, the check passes when the draw is 0 to 39. A count of 3
				// blocks it until ResetCountersForLevel runs. If no rule matched, maxCount is 0
				// and nothing is awarded.
				if(maxCount > 0 && maxCount > mCollectibleHarvestingCount 
				   && probablityPercent > 0 && UnityEngine.Random.Range(0, (int)PROBABILITYPOINTAGE) < probablityPercent)
				{
					collectibleId = GetItemToCollect((uint)inType);
				}
				
				if(collectibleId > 0)
				{
					SCEventManager.Instance.SendCollectableReceivedEvent((int)collectibleId, (int)inType);
				}
				break;
			case SCCollectibleTasks.eSCCollectibleTerrainUnveiling:
				
				int randomIndex = -1;
				
				foreach (SCCollectibleTerrainUnveiling unveilCollectible in mTerrainUnveilingMap)
				{
					if(unveilCollectible.mLevelNum <= levelNumber)
					{
						randomIndex++;
						maxCount = unveilCollectible.mMaxCount;
						probablityPercent = unveilCollectible.mProbablityPercent;
					}
					else
					{
						break;
					}
				}

				// Uses the same gate as harvesting, with the terrain counter and the terrain
				// rules.
				if(maxCount > 0 && maxCount > mCollectibleTerrainUnveilingCount 
				   && probablityPercent > 0 && UnityEngine.Random.Range(0, (int)PROBABILITYPOINTAGE) < probablityPercent)
				{
					collectibleId = GetItemToCollect((uint)inType);
				}

				if(collectibleId > 0)
				{
					SCEventManager.Instance.SendCollectableReceivedEvent((int)collectibleId, (int)inType);
				}
				break;
			case SCCollectibleTasks.eSCCollectibleDailyLogin:
				
				// Switch sections share one scope, so this variable is also reused by the friend
				// visiting case, which assigns it without declaring it.
				uint timeintervalHours = 0;
				int dailyLoginIndex = -1;
				foreach (SCCollectibleDailyLogin loginCollectible in mDailyLoginMap)
				{
					if(loginCollectible.mLevelNum <= levelNumber)
					{
						dailyLoginIndex++;
						timeintervalHours = loginCollectible.mTimeInHours;
					}
					else
					{
						break;
					}
				}

				// Awards once the last login plus the interval lies strictly before the current
				// time. For example, a last login at 1000 with a 24 hour interval (86400 seconds)
				// passes only after 87400. If no rule matched, the interval is 0, and any time
				// after the last login passes.
				if((mLastLoginTime + SCGameTimeManager.Instance().GetHoursInSeconds(timeintervalHours))
				   < (SCGameTimeManager.Instance().GetCurrentTime()))
			
				{
					collectibleId = GetItemToCollect((uint)inType);
				}
				
				if(collectibleId > 0)
				{
					SCEventManager.Instance.SendCollectableReceivedEvent((int)collectibleId, (int)inType);
				}
				break;	

			case SCCollectibleTasks.eSCCollectibleFriendVisiting:
				
				// Reset here because the value may still hold the daily login interval declared in
				// the earlier case.
				timeintervalHours = 0;
				int friendVisitIndex = -1;
				foreach (SCCollectibleFriendVisiting visitCollectible in mFriendVisitingMap)
				{
					if(visitCollectible.mLevelNum <= levelNumber)
					{
						friendVisitIndex++;
						timeintervalHours = visitCollectible.mTimeInHours;
					}
					else
					{
						break;
					}
				}

				// Uses the same elapsed-time test as daily login, measured from the last recorded
				// friend visit.
				if((mLastFriendVisitTime + SCGameTimeManager.Instance().GetHoursInSeconds(timeintervalHours))
				   < (SCGameTimeManager.Instance().GetCurrentTime()))
					
				{
					// A nonzero id from the tutorial handler is used as is and skips the normal
					// fallback chain.
					collectibleId = (uint)SCTutorialManager.Instance().GetTutorialHandler().GetCollectibleItemToCollect(); 	// Tutorial
					if (0 == collectibleId)
					{
						collectibleId = GetItemToCollect((uint)inType);
					}
				}
				
				if(collectibleId > 0)
				{
					SCEventManager.Instance.SendCollectableReceivedEvent((int)collectibleId, (int)inType);
				}
				break;
				
				
			default:
				break;
		}
		return collectibleId;
	}

	//update collectible count for utility items only
	public uint	GetItemToCollect(uint inTaskType)
	{
		// Each step below runs only while the id is still 0: a storage-driven item, cash, goodies,
		// a login bonus item for daily login only, and finally garlic. The cash, goodies and
		// garlic steps each take the first entity of their subtype list. The result is 0 only when
		// every step, including garlic, finds nothing.
		uint collectibleId = 0;
		
		// Collectible utility item
		collectibleId = GetCollectibleItem(inTaskType);
		if(collectibleId == 0)
		{   //check for cash credit
			// CanCreditCash only checks eligibility. The last credit time is not changed here.
			if(CanCreditCash())
			{
				List<SCGameEntity> collEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeCash);
				if(collEntities.Count > 0)
				{
					SCGameEntity cashCollectible = collEntities[0];
					if(cashCollectible != null)
					{
						collectibleId = cashCollectible.GetEntityID();
					}
				}
			}
		}
		if(collectibleId == 0)
		{   //check for goodies credit
			if(CanCreditGoodies())
			{
				List<SCGameEntity> collEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeGoodies);
				if(collEntities.Count > 0)
				{
					SCGameEntity goodiesCollectible = collEntities[0];
					if(goodiesCollectible != null)
					{
						collectibleId = goodiesCollectible.GetEntityID();
					}
				}
			}
		}

		// For daily login, picks a uniformly random id from the bonus list. A recipe or farm item
		// is kept only if one more fits in its storage. For example, 9 of 10 recipes gives 10 ≤ 10
		// and is kept, while 10 of 10 gives 11 > 10 and is rejected. Any other entity type leaves
		// canCollect false, so the id returns to 0 and the garlic fallback runs. The entity lookup
		// result is used without a null check.
		if(collectibleId == 0 && inTaskType == (uint)SCCollectibleTasks.eSCCollectibleDailyLogin)
		{   //generate random login bonus items
			List<int> lBonusRewardList = new List<int>();
			lBonusRewardList = SCLoginBonusManager.Instance.GetBonusRewardList();
			
			int count = lBonusRewardList.Count;
			if(count>0)
			{
				// Unity's integer Range excludes its upper bound, so the index always falls within
				// the list.
				int rand = UnityEngine.Random.Range(0,count);
				
				collectibleId = (uint)lBonusRewardList[rand];
			}

				if(collectibleId > 0)
				{
					int currentCount,
						maxAllowed,
						nextCount;
					bool canCollect = false;

					SCGameEntity entity = SCGameEntityManager.Instance.GetGameEntity(collectibleId);
					SCGameEntityTypes entType = entity.GetEntityType();

					if( entType == SCGameEntityTypes.eSCGameEntityTypeRecipe )
					{
						//check if the recipe pages exceeds storage capacity or not. if yes then dont collect
						currentCount = SCGameStateManager.Instance.GetAvailableRecipeCount();
						maxAllowed = SCGameStateManager.Instance.GetMaxAvailableRecipeCount();

						nextCount = currentCount + 1;
						canCollect = nextCount <= maxAllowed;
					}
					else if( entType == SCGameEntityTypes.eSCGameEntityTypeFarmItems )
					{
						//check if the wood ingredient pages exceeds storage capacity or not. if yes then dont collect
						currentCount = SCGameStateManager.Instance.GetAvailableWoodenCabinetIngredientsCount();
						maxAllowed = SCGameStateManager.Instance.GetMaxWoodenCabinetIngredientsCount();

						nextCount = currentCount + 1;
						canCollect = nextCount <= maxAllowed;
					}
					
					//if item cannot be collected then set id as 0
					if( !canCollect )
					{
						collectibleId = 0;
					}
				}

		} //end - collectible id==0 && taskType==3
		
		// This step is reached from every earlier path that produced no id, including a rejected
		// login bonus.
		if(collectibleId == 0)
		{   //fall back to garlic
			List<SCGameEntity> collEntities = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (uint)SCCollectibleSubTypes.eSCCollectibleTypeGarlic);
			if(collEntities.Count > 0)
			{
				SCGameEntity goodiesCollectible = collEntities[0];
				if(goodiesCollectible != null)
				{
					collectibleId = goodiesCollectible.GetEntityID();
				}
			}
		}

		return collectibleId;
	}

	/// <summary>
	/// Joins the candidate lists from the storages tied to the task and picks one entry uniformly
	/// at random. An id present in two storage lists appears twice and has double the chance. Empty
	/// candidates, or an unlisted task, give 0.
	/// </summary>
	public uint GetCollectibleItem(uint inTaskType)
	{
		uint collectibleId = 0;
		
		switch (inTaskType)
		{
		case (uint)SCCollectibleTasks.eSCCollectibleServing:
			List<uint> ingredientItems = GetCollectibleToConsiderForStorage((uint)SCCollectibleSubTypes.eSCCollectibleTypeIngredient);
			List<uint> chefItems = GetCollectibleToConsiderForStorage((uint)SCCollectibleSubTypes.eSCCollectibleTypeChefHats);
			ingredientItems.AddRange(chefItems);

			if ( ingredientItems.Count > 0 )
			{
				collectibleId = ingredientItems[ UnityEngine.Random.Range(0, ingredientItems.Count) ];
			}
			break;
		case (uint)SCCollectibleTasks.eSCCollectibleHarvesting:
			List<uint> lFarmItems = GetCollectibleToConsiderForStorage((uint)SCCollectibleSubTypes.eSCCollectibleTypeFarmItem);
			List<uint> lCheeseItems = GetCollectibleToConsiderForStorage((uint)SCCollectibleSubTypes.eSCCollectibleTypeChefHats);
			lFarmItems.AddRange(lCheeseItems);

			if ( lFarmItems.Count > 0 )
			{
				collectibleId = lFarmItems[ UnityEngine.Random.Range(0, lFarmItems.Count) ];
			}
			break;
		case (uint)SCCollectibleTasks.eSCCollectibleTerrainUnveiling:
		case (uint)SCCollectibleTasks.eSCCollectibleDailyLogin:
		case (uint)SCCollectibleTasks.eSCCollectibleFriendVisiting:
			List<uint> lIngredientItems = GetCollectibleToConsiderForStorage((uint)SCCollectibleSubTypes.eSCCollectibleTypeIngredient);
			List<uint> lFarmItem = GetCollectibleToConsiderForStorage((uint)SCCollectibleSubTypes.eSCCollectibleTypeFarmItem);
			List<uint> lChefHatItems = GetCollectibleToConsiderForStorage((uint)SCCollectibleSubTypes.eSCCollectibleTypeChefHats);
			lIngredientItems.AddRange(lFarmItem);
			lIngredientItems.AddRange(lChefHatItems);
			
			if ( lIngredientItems.Count > 0 )
			{
				collectibleId = lIngredientItems[ UnityEngine.Random.Range(0, lIngredientItems.Count) ];
			}
			break;

		default:
			break;
		}

		return collectibleId;
	}

	// Helpers
	public bool CanCreditCash()
	{
		// Eligible while cash is below the configured limit, and either no gift credit has been
		// recorded (time 0) or at least the configured number of days has passed. For example,
		// with a 1 day interval, a last credit at 100000 and now at 150000, 50000 < 86400, so the
		// cash is not eligible.
		bool bCanCredit = false;

		// check for cash
		uint currentCash = (uint)SCUserDetailsManager.Instance.GetCashCount();
		uint maxAllowedCash = SCGameVariablesConfigManager.Instance().GetCashInfoMaxCashLimit();

		if (currentCash < maxAllowedCash)
		{
			double timeLastCreditGiven = SCUserDetailsManager.Instance.GetLastCashCreditAsGiftTime();
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();

			if (timeLastCreditGiven == 0 ||
			    ((currentTime - timeLastCreditGiven) >= SCGameTimeManager.Instance().GetDaysInSeconds(SCGameVariablesConfigManager.Instance().GetCashInfoTimeInterval())))
			{
				//credit cash
				// increase cash by credit amount
				//Donot update Last Credit time here....Update it after collecting only
				bCanCredit = true;
			}
		}
		return bCanCredit;
	}
		
	/// <summary>
	/// Eligible when goodies fill at most the first threshold percentage of capacity. For example,
	/// 100 of 200 is 50%, which qualifies. Multiplying by 1.0 makes the division floating point.
	/// </summary>
	public bool CanCreditGoodies()
	{
		bool bCanCredit = false;

		// check goodies
		uint maxGoodies = (uint)SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
		uint currentGoodies = (uint)SCUserDetailsManager.Instance.GetGoodiesCount();

		double percent = (currentGoodies * 1.0 / maxGoodies) * 100.0;
		
		if (percent <= GOODIES_CREDIT_FIRST_TRESHOLD)
		{
			//credit goodies
			// increase goodies by credit amount
			bCanCredit = true;
		}
		return bCanCredit;
	}

	/// <summary>
	/// Repeats the CanCreditCash conditions and returns the configured level cash amount when they
	/// hold, otherwise 0.
	/// </summary>
	public uint	GetCashToCredit()
	{
		uint	cashToCredit = 0;

		// check for cash
		uint currentCash = (uint)SCUserDetailsManager.Instance.GetCashCount();
		uint maxAllowedCash = SCGameVariablesConfigManager.Instance().GetCashInfoMaxCashLimit();
		
		if (currentCash < maxAllowedCash)
		{
			double timeLastCreditGiven = SCUserDetailsManager.Instance.GetLastCashCreditAsGiftTime();
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
			
			if (timeLastCreditGiven == 0 ||
			    ((currentTime - timeLastCreditGiven) >= SCGameTimeManager.Instance().GetDaysInSeconds(SCGameVariablesConfigManager.Instance().GetCashInfoTimeInterval())))
			{
				// calculate cash to credit
				cashToCredit = SCGameVariablesConfigManager.Instance().GetCashInfoLevelCashToCredit();
				
				//Donot update Last Credit time here....Update it after collecting only
			}
		}
		
		return cashToCredit;
	}
		
	/// <summary>
	/// Grants are tiered by fill percentage, shown here for a capacity of 200. At 40 goodies (20%),
	/// 10% is granted, which is 20. At 80 (40%), 5% is granted, which is 10. At 150 (75%), a flat 5
	/// is granted. The cast truncates, so 5% of 30 gives 1.
	/// </summary>
	public uint	GetGoodiesToCredit()
	{
		uint	goodiesToCredit = 0;
		
		// check goodies
		uint maxGoodies = (uint)SCUserDetailsManager.Instance.GetMaxLimitOfGoodies(true);
		uint currentGoodies = (uint)SCUserDetailsManager.Instance.GetGoodiesCount();
		
		double percent = (currentGoodies * 1.0 / maxGoodies) * 100.0;
		
		if (percent < GOODIES_CREDIT_SECOND_TRESHOLD)
		{
			// calculate goodies to credit
			goodiesToCredit = (uint)(GOODIES_CREDIT_SECOND_PERCENT * maxGoodies / 100.0);
		}
		else if (percent <= GOODIES_CREDIT_FIRST_TRESHOLD)
		{
			// calculate goodies to credit
			goodiesToCredit = (uint)(GOODIES_CREDIT_FIRST_PERCENT * maxGoodies / 100.0);
		}
		else
		{
			goodiesToCredit = 5;
		}

		return goodiesToCredit;
	}

	/// <summary>
	/// Grants 10% of decor points, truncated, with a floor of 20. For example, 500 points give 50,
	/// and 150 points give 15, which is raised to 20.
	/// </summary>
	public int	GetCoinsToCredit()
	{
		int	coinsToCredit = 0;
		
		// check decor points
		int coinPoints = SCUserDetailsManager.Instance.GetDecorPointsCount();
		
		coinsToCredit = (int)(COINS_CREDIT_PERCENT * coinPoints / 100.0);
		if (coinsToCredit < INITIAL_COINS_CREDITED)
		{
			coinsToCredit = INITIAL_COINS_CREDITED;
		}
		
		return coinsToCredit;
	}

	/// <summary>
	/// The amount comes straight from the game variables configuration, with no per-level scaling.
	/// </summary>
	public int GetChefHatsToCredit()
	{
		return SCGameVariablesConfigManager.Instance().GetGiftBoxChefHatsCount();
	}

	/// <summary>
	/// Returns the required items of the first storage of this subtype whose collected share lags
	/// behind the user's level progress toward that storage's next upgrade. The list is empty if no
	/// such storage exists, or if the capacity already reaches every upgrade's capacity.
	/// </summary>
	public List<uint> GetCollectibleToConsiderForStorage(uint inStorage)
	{
		List<uint> collectibleItems = new List<uint>();
		
		List<SCGameObject> storageObject = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType( SCGameEntityTypes.eSCGameEntityTypeStorage, inStorage, false );
		if ( storageObject.Count > 0 )
		{
			SCStorageObject storageRef = (SCStorageObject)storageObject[0];
			SCUtilityItem storageEntity = (SCUtilityItem)storageRef.GetGameEntityRef();
			List<SCStorageUpgrade> upgrades = storageEntity.GetUpgradeStates();
			
			uint storageCapacity = storageRef.GetStorageCapacity();
			
			uint count = (uint)upgrades.Count;
			
			// find the amount of capacity we want to match to
			uint i;
			// Finds the first upgrade with a capacity above the current one, which is the next
			// upgrade to work toward.
			for (i = 0; i < count; i++)
			{
				if (storageCapacity < upgrades[(int)i].mCapacity)
				{
					break;
				}
			}
			
			// if found
			if (i < count)
			{
				// Progress runs from the previous upgrade's threshold level to this upgrade's
				// threshold level. For example, with thresholds 5 and 10 and user level 7,
				// progress is (7 - 5) / (10 - 5) × 100 = 40%.
				uint minLevel = 0;
				if (i > 0)
				{
					minLevel = upgrades[(int)i-1].mThresholdLevel;
				}
				uint maxLevel = upgrades[(int)i].mThresholdLevel;
				
				uint currentLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
				// When the previous threshold is above the user's level, the threshold before the
				// first one above that level is used instead. Without this, the unsigned
				// subtraction below would wrap to a huge number. A level past every threshold
				// leaves minLevel unchanged.
				if (minLevel > currentLevel)
				{
					// recalculate min level as to prevent a small current level with a large minimal predecessor
					for (uint j = 0; j < count; j++)
					{
						if (currentLevel < upgrades[(int)j].mThresholdLevel)
						{
							if (j == 0)
							{
								minLevel = 0;
							}
							else
							{
								minLevel = upgrades[(int)j-1].mThresholdLevel;
							}
							break;
						}
					}
				}
				
				
				// calculate current progess
				double currProgress = ((currentLevel - minLevel) * 1.0 / (maxLevel - minLevel)) * 100.0;
				
				// The required counts are matched to the required item list by position, so entry
				// k of one list belongs to entry k of the other.
				List<uint> collectiblesRequired = upgrades[(int)i].mCollectiblesRequired;
				List<uint> requiredList = storageEntity.GetRequiredCollectibleItems();
				
				// An item qualifies when its collected percentage is at most the level progress.
				// At 40% progress with 10 required, 3 collected (30%) qualifies and 5 collected
				// (50%) does not. An item with none collected always qualifies.
				for(uint index = 0; index < requiredList.Count; index++)
				{
					uint entId = requiredList[(int)index];
					int count_ = SCUserDetailsManager.Instance.GetCountForCollectibleItem(entId);
					uint maxCount = collectiblesRequired[(int)index];
					double next = 0;
					if(count_ > 0)
					{
						next = (count_ * 1.0 / maxCount) * 100.0;
					}

					if (currProgress >= next)
					{
						collectibleItems.Add(entId);
					}
				}
			}
		}

		return collectibleItems;
	}

	/// <summary>
	/// Zeroes all five counters. Rules and last-event times are kept.
	/// </summary>
	public void ResetCountersForLevel()
	{
		mCollectibleHarvestingCount = 0;
		mCollectibleServingCount = 0;
		mCollectibleTerrainUnveilingCount = 0;
		mCollectibleDailyLoginCount = 0;
		mCollectibleFriendVisitCount = 0;
	}

	/// <summary>
	/// Returns the max count of the last serving rule at or below the user's level, or 0 if none
	/// matches. For example, rules at levels 1 and 5 with max counts 3 and 6 give 6 at level 8.
	/// </summary>
	public int GetServingCountInterval()
	{
		int response = 0;
		uint levelNumber = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		
		for (int i = 0; i < mServingMap.Count; i++) 
		{
			if(mServingMap[i].mLevelNum <= levelNumber)
			{
					response = (int)mServingMap[i].mMaxCount;
			}
			else{
				break;
			}
		}
		
		return response;
	}
}
}
