/*
 * Holds per-level configuration parsed from JSON and indexes it by level number for lookup.
 * SCGameLevelConfigManager.InitFromJSON clears its map, builds one SCGameLevel per list element
 * through SCGameLevel.InitFromJSON, and keys each level by its parsed level number.
 * GetDetailsOfLevel then reads from that map. The manager is reached through a lazily created
 * shared instance, so every caller sees the same map, and a later InitFromJSON call replaces all
 * earlier levels.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	// Class to store information about each chef level reward
	public class SCGameLevel
	{
		protected uint mLevelNumber;
		protected uint mGoalXP;
		protected List<uint> mUnlockedEntities;
		protected string mChefLevel;
		protected uint  mCashVal;
        protected uint mCoinsVal;
        /// <summary>
        /// The order, coin and per-order fields are not set in the constructor, so they stay 0
        /// unless the matching JSON key is present.
        /// </summary>
        protected int mMinOrders;
        protected int mMaxCoins;
        protected int mMinXPPerOrder;
        protected int mMinCoinsPerOrder;
        protected float mTotalCookTime;
        
		// init:
		public SCGameLevel()
		{
			mLevelNumber = 0;
			mGoalXP = 0;
			mCashVal = 0;
			mCoinsVal = 0;
			mChefLevel = string.Empty;
			mUnlockedEntities = new List<uint>();
		}

		/// <summary>
		/// Fills only the fields whose keys are present; a null dictionary or a missing key leaves
		/// the constructor defaults, so an entry without "level_number" keeps level 0. Numeric
		/// values go through Convert, so numbers boxed as long or double, or numeric strings, are
		/// accepted.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			if(inJsonValue != null)
			{
				// Level number
				if(inJsonValue.ContainsKey("level_number"))
				{
					mLevelNumber = System.Convert.ToUInt32(inJsonValue["level_number"]);
				}

				// Goal XP
				if(inJsonValue.ContainsKey("goal_xp"))
				{
					mGoalXP = System.Convert.ToUInt32(inJsonValue["goal_xp"]);
				}

				// Chef level
				if(inJsonValue.ContainsKey("chef_level"))
				{
					mChefLevel = inJsonValue["chef_level"] as string;
				}
				
				// Cash value
				if(inJsonValue.ContainsKey("cash"))
				{
					mCashVal = System.Convert.ToUInt32(inJsonValue["cash"]);
				}

				// Coin value
				if(inJsonValue.ContainsKey("coins"))
				{
					mCoinsVal = System.Convert.ToUInt32(inJsonValue["coins"]);
				}

                // Orders value
                if (inJsonValue.ContainsKey("min_orders"))
                {
                    mMinOrders = System.Convert.ToInt32(inJsonValue["min_orders"]);
                }

                // Min XP per order
                if (inJsonValue.ContainsKey("min_xp_per_order"))
                {
                    mMinXPPerOrder = System.Convert.ToInt32(inJsonValue["min_xp_per_order"]);
                }

                // Max Coins
                if (inJsonValue.ContainsKey("max_coins_for_orders"))
                {
                    mMaxCoins = System.Convert.ToInt32(inJsonValue["max_coins_for_orders"]);
                }

                // Min coins per order
                if (inJsonValue.ContainsKey("min_coins_per_order"))
                {
                    mMinCoinsPerOrder = System.Convert.ToInt32(inJsonValue["min_coins_per_order"]);
                }
               
                // Max cook time
				if(inJsonValue.ContainsKey("max_cook_time"))
				{
					// The cook time is read as a 32-bit integer and then stored in the float
					// field, so it only ever holds whole numbers.
					mTotalCookTime = System.Convert.ToInt32(inJsonValue["max_cook_time"]);
				}

				// Unlocked Entities
				if(inJsonValue.ContainsKey("unlocked_entities"))
				{
					List<object> pUnlokedList = inJsonValue["unlocked_entities"] as List<object>;
					// Entity ids are appended to the existing list, which the constructor starts
					// empty.
					for(int i = 0; i < pUnlokedList.Count; i++)
					{
						mUnlockedEntities.Add(System.Convert.ToUInt32(pUnlokedList[i]));
					}
				}
			}
		}

		public uint GetLevelNumber()
		{
			return mLevelNumber;
		}

		public uint GetGoalXP()
		{
			return mGoalXP;
		}

		public void SetGoalXP(uint inXpVal)
		{
			mGoalXP = inXpVal;
		}
		
		/// <summary>
		/// Returns the internal list itself, so changes made by a caller are seen by this level.
		/// </summary>
		public List<uint> GetLevelUnlockedEntities()
		{
			return mUnlockedEntities;
		}

		public string GetChefLevel()
		{
			return mChefLevel;
		}

		public uint GetCashVal()
		{
			return mCashVal;
		}
		
		public uint GetCoinsVal()
		{
			return mCoinsVal;
		}

        public int GetMinOrders()
        {
            return mMinOrders;
        }

        public int GetMinXPPerOrder()
        {
            return mMinXPPerOrder;
        }

        public int GetMinCoinsPerOrder()
        {
            return mMinCoinsPerOrder;
        }

        public int GetMaxCoins()
        {
            return mMaxCoins;
        }
        
		public float GetTotalCookTime()
		{
			return mTotalCookTime;
		}
	}

	// Class to manage game levels
	public class SCGameLevelConfigManager
	{
		protected Dictionary<uint, SCGameLevel> mGameLevelMap;
        private static SCGameLevelConfigManager _instance = null;

		// Init:
        public SCGameLevelConfigManager()
		{
			mGameLevelMap = new Dictionary<uint, SCGameLevel>();
		}

        /// <summary>
        /// Created on first call and kept for the rest of the process; the map is empty until
        /// InitFromJSON is called.
        /// </summary>
        public static SCGameLevelConfigManager Instance()
        {
            if (_instance == null)
                _instance = new SCGameLevelConfigManager();

            return _instance;
        }

        private void DeleteInstance()
        {
            mGameLevelMap.Clear();
        }

		/// <summary>
		/// The map is cleared before parsing even when the input is null, so a null list leaves no
		/// levels. An element that is not a dictionary still produces a level, numbered 0 from the
		/// defaults. Dictionary.Add throws on a repeated level number, for example two entries that
		/// both have level_number 3.
		/// </summary>
		public void InitFromJSON(List<object> inJsonValue)
		{
            DeleteInstance();
            if (inJsonValue != null)
			{
				// Levels
				for(int i = 0; i < inJsonValue.Count; i++)
				{
					Dictionary<string, object> pObject = inJsonValue[i] as Dictionary<string, object>;
					SCGameLevel pLevel = new SCGameLevel();
					pLevel.InitFromJSON(pObject);
					mGameLevelMap.Add(pLevel.GetLevelNumber(), pLevel);
				}
			}
		}

		/// <summary>
		/// Returns null when no level with that number was loaded, so callers must check the
		/// result.
		/// </summary>
		public SCGameLevel GetDetailsOfLevel(uint inLevelNumber)
		{
			SCGameLevel pLevel = null;
			if(mGameLevelMap.ContainsKey(inLevelNumber))
				pLevel = mGameLevelMap[inLevelNumber];
			
			return pLevel;
		}
	}
}
