/*
 * Holds the game's tunable variables as one key-to-value map loaded from a JSON dictionary, and
 * answers typed reads, currency conversions and threshold-table lookups from it. InitFromJSON
 * replaces the map and rebuilds the parsed time-price list. The segment-targeting loaders then
 * write their keys over that map in call order, so for a shared key the last one loaded wins, and
 * a later init discards every override. Every getter goes through GetValue, and the typed readers
 * turn a missing key into a default instead of failing. Table lookups re-read and filter the
 * stored list on each call, and the level-based ones ask the user-details singleton for the
 * player's current level.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The game variables of the config_variables bundle: one JSON object whose keys are the
	/// snake_case names of the getters below ("GetChefHatsLevel" reads "chef_hats_level"); a
	/// missing key reads as 0, false or empty. Tables by friend count or level are lists of
	/// objects in ascending order of their threshold field. Segment-targeting overrides replace
	/// values by key.
	/// </summary>
	public class SCGameVariablesConfigManager
	{
		/// <summary>
		/// The shared instance, created on first use by Instance(); the public constructor still
		/// allows separate instances with their own maps.
		/// </summary>
		private static SCGameVariablesConfigManager _instance;

		/// <summary>
		/// Replaced as a whole by InitFromJSON and changed key by key by ApplyOverride; every
		/// getter reads from it.
		/// </summary>
		private Dictionary<string, object> mVariables;
		/// <summary>
		/// Parsed "time_linear" entries, read only by GetEquivalentCashForTime. The list is built
		/// only in InitFromJSON, so an override that replaces "time_linear" in the map leaves
		/// cash-for-time prices unchanged until the next init.
		/// </summary>
		private List<SCTimeLinearInfo> mTimeLinearInfos;

		/// <summary>
		/// Both collections start empty, so before InitFromJSON every getter returns its default:
		/// false, 0, an empty string or an empty list.
		/// </summary>
		public SCGameVariablesConfigManager()
		{
			mVariables = new Dictionary<string, object>();
			mTimeLinearInfos = new List<SCTimeLinearInfo>();
		}

		/// <summary>
		/// Creates the instance on the first call with a plain null check and no locking.
		/// </summary>
		public static SCGameVariablesConfigManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCGameVariablesConfigManager();
			}
			return _instance;
		}

		/// <summary>
		/// Replaces all variables with the bundle's. The "time_linear" list gives the cash price
		/// of time: {"purpose" (SCTimeLinearType), "level", "base_minute", "cash_for_minute",
		/// "cash_for_hour", "cash_for_day", "cash_for_week"}.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			// Copies the incoming dictionary so that overrides applied here never write into the
			// caller's dictionary; a null bundle gives an empty map. The copy is shallow, so
			// nested lists and objects are shared with the caller.
			mVariables = (inJson != null) ? new Dictionary<string, object>(inJson) : new Dictionary<string, object>();
			// Cleared before refilling so entries from an earlier init do not linger beside the
			// new ones.
			mTimeLinearInfos.Clear();
			// Elements that are not JSON objects are dropped by GetTable, and any missing field
			// reads as 0 through TableInt.
			foreach (Dictionary<string, object> entry in GetTable("time_linear"))
			{
				SCTimeLinearInfo info = new SCTimeLinearInfo();
				info.mPType = (SCTimeLinearType)TableInt(entry, "purpose");
				info.mLevelNumber = TableInt(entry, "level");
				// Clamped to at least 1 so the per-block division in GetEquivalentCashForTime
				// never divides by zero; a missing or zero base_minute becomes blocks of one
				// minute.
				info.mBaseMinute = Math.Max(1, TableInt(entry, "base_minute"));
				info.mCashForMinute = TableInt(entry, "cash_for_minute");
				info.mCashForHour = TableInt(entry, "cash_for_hour");
				info.mCashForDay = TableInt(entry, "cash_for_day");
				info.mCashForWeek = TableInt(entry, "cash_for_week");
				mTimeLinearInfos.Add(info);
			}
		}

		/// <summary>
		/// The order-logic, order-now and sales loaders share ApplyOverride and write into the same
		/// map, so no override is kept apart from the others or from the base values.
		/// </summary>
		public void LoadSegTarOverrideForOrderLogic(Dictionary<string, object> inJson)
		{
			ApplyOverride(inJson);
		}

		public void LoadSegTarOverrideForOrderNow(Dictionary<string, object> inJson)
		{
			ApplyOverride(inJson);
		}

		public void LoadSegTarOverrideForSales(Dictionary<string, object> inJson)
		{
			ApplyOverride(inJson);
		}

		/// <summary>
		/// A shallow merge: each top-level key replaces the current value whole, so an overridden
		/// table or list is swapped, not merged entry by entry. Keys the override does not name
		/// keep their value, and a null override does nothing.
		/// </summary>
		void ApplyOverride(Dictionary<string, object> inJson)
		{
			if (inJson == null)
			{
				return;
			}
			foreach (KeyValuePair<string, object> pair in inJson)
			{
				mVariables[pair.Key] = pair.Value;
			}
		}

		#region Values
		/// <summary>
		/// TryGetValue leaves the value null on a miss, so an absent key and a key holding JSON
		/// null look the same to every typed reader.
		/// </summary>
		object GetValue(string inKey)
		{
			object value;
			mVariables.TryGetValue(inKey, out value);
			return value;
		}

		bool GetBool(string inKey)
		{
			object value = GetValue(inKey);
			// Convert.ToBoolean accepts booleans, numbers (nonzero is true) and the strings "True"
			// or "False"; any other string throws FormatException.
			return value != null && Convert.ToBoolean(value);
		}

		internal int GetInt(string inKey)
		{
			object value = GetValue(inKey);
			// Convert.ToInt32 rounds fractional values half to even, so 2.5 gives 2 and 3.5 gives
			// 4; values outside the int range throw OverflowException.
			return (value != null) ? Convert.ToInt32(value) : 0;
		}

		uint GetUInt(string inKey)
		{
			object value = GetValue(inKey);
			// A negative stored value throws OverflowException instead of wrapping around.
			return (value != null) ? Convert.ToUInt32(value) : 0;
		}

		double GetDouble(string inKey)
		{
			object value = GetValue(inKey);
			return (value != null) ? Convert.ToDouble(value) : 0;
		}

		float GetFloat(string inKey)
		{
			// Narrowed from double, so very large or very precise values lose precision.
			return (float)GetDouble(inKey);
		}

		string GetString(string inKey)
		{
			object value = GetValue(inKey);
			// A missing key gives an empty string, never null, so callers need no null check.
			return (value != null) ? Convert.ToString(value) : string.Empty;
		}

		List<int> GetIntList(string inKey)
		{
			List<int> list = new List<int>();
			// Only a List<object> is read; a value of any other shape gives an empty list, while
			// an element that cannot convert to int throws.
			List<object> values = GetValue(inKey) as List<object>;
			if (values != null)
			{
				foreach (object value in values)
				{
					list.Add(Convert.ToInt32(value));
				}
			}
			return list;
		}

		/// <summary>
		/// Builds a fresh list on each call, so callers may change it freely. Entries keep their
		/// order in the bundle, and the tier helpers depend on that order being ascending by
		/// threshold.
		/// </summary>
		List<Dictionary<string, object>> GetTable(string inKey)
		{
			List<Dictionary<string, object>> table = new List<Dictionary<string, object>>();
			List<object> values = GetValue(inKey) as List<object>;
			if (values != null)
			{
				foreach (object value in values)
				{
					Dictionary<string, object> entry = value as Dictionary<string, object>;
					if (entry != null)
					{
						table.Add(entry);
					}
				}
			}
			return table;
		}

		static int TableInt(Dictionary<string, object> inEntry, string inField)
		{
			object value;
			// A null entry, a missing field and a null field all read as 0, which lets callers
			// pass a null tier straight in and get 0.
			return (inEntry != null && inEntry.TryGetValue(inField, out value) && value != null) ? Convert.ToInt32(value) : 0;
		}

		/// <summary>
		/// The last entry whose threshold is at or below the value, or null.
		/// </summary>
		Dictionary<string, object> TierAt(string inKey, string inThresholdField, long inValue)
		{
			// Scans the whole list without stopping, so with ascending thresholds it keeps the
			// highest tier reached. With thresholds 0, 5 and 10, a value of 7 picks the 5 entry,
			// and -1 gives null, which TableInt reads as 0. On an unsorted table the result is the
			// last qualifying entry in list order, not the one with the largest threshold.
			Dictionary<string, object> found = null;
			foreach (Dictionary<string, object> entry in GetTable(inKey))
			{
				if (TableInt(entry, inThresholdField) <= inValue)
				{
					found = entry;
				}
			}
			return found;
		}

		/// <summary>
		/// The first entry whose threshold is above the value, or null.
		/// </summary>
		Dictionary<string, object> TierAfter(string inKey, string inThresholdField, long inValue)
		{
			// Stops at the first entry whose threshold is strictly above the value. With
			// thresholds 0, 5 and 10, a value of 5 gives the 10 entry, and any value of 10 or more
			// gives null.
			foreach (Dictionary<string, object> entry in GetTable(inKey))
			{
				if (TableInt(entry, inThresholdField) > inValue)
				{
					return entry;
				}
			}
			return null;
		}

		Dictionary<string, object> LastTier(string inKey)
		{
			// A missing or empty table gives null, which downstream reads turn into 0. The last
			// entry is the maximum only when the table is ascending.
			List<Dictionary<string, object>> table = GetTable(inKey);
			return (table.Count > 0) ? table[table.Count - 1] : null;
		}

		static long CurrentLevel()
		{
			// Asked on every call, so level-based results follow level-ups without reloading the
			// config.
			return SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
		}
		#endregion

		#region Prices
		/// <summary>
		/// Cash to skip the time for the purpose, from the purpose's time_linear entry with the
		/// highest level at or below the player's: under an hour each started block of
		/// base_minute minutes costs cash_for_minute, under a day each started hour costs
		/// cash_for_hour, under a week each started day cash_for_day, and beyond that each
		/// started week cash_for_week. No time costs nothing.
		/// </summary>
		public uint GetEquivalentCashForTime(uint inSeconds, SCTimeLinearType inPurpose)
		{
			// Zero seconds returns before the level lookup, so no time is free even when no entry
			// matches.
			if (inSeconds == 0)
			{
				return 0;
			}
			// Keeps the entry for the purpose with the highest level not above the player's.
			// Because the test is >=, the later entry in the list wins when two share a level.
			SCTimeLinearInfo info = null;
			long level = CurrentLevel();
			foreach (SCTimeLinearInfo candidate in mTimeLinearInfos)
			{
				if (candidate.mPType == inPurpose && candidate.mLevelNumber <= level
					&& (info == null || candidate.mLevelNumber >= info.mLevelNumber))
				{
					info = candidate;
				}
			}
			// No entry for this purpose at or below the player's level prices the time at nothing.
			if (info == null)
			{
				return 0;
			}
			// Converted to double so each division keeps its fraction and Math.Ceiling can count a
			// started block as a whole one.
			double seconds = inSeconds;
			if (seconds < SCUtilities.SC_SECONDS_PER_HOUR)
			{
				// For example, with base_minute 5 and cash_for_minute 2, a time of 11 minutes is
				// 2.2 blocks, rounded up to 3, for 6 cash.
				return (uint)(Math.Ceiling(seconds / (info.mBaseMinute * SCUtilities.SC_SECONDS_PER_MINUTE)) * info.mCashForMinute);
			}
			if (seconds < SCUtilities.SC_SECONDS_PER_DAY)
			{
				// Each bound is exclusive, so exactly one hour is priced here as 1 ×
				// cash_for_hour, not as minute blocks. A time of 1.2 hours rounds up to 2 hours.
				return (uint)(Math.Ceiling(seconds / SCUtilities.SC_SECONDS_PER_HOUR) * info.mCashForHour);
			}
			// Only times shorter than seven days are priced by the day; seven days or more fall
			// through to weekly pricing.
			if (seconds < 7 * SCUtilities.SC_SECONDS_PER_DAY)
			{
				return (uint)(Math.Ceiling(seconds / SCUtilities.SC_SECONDS_PER_DAY) * info.mCashForDay);
			}
			// A time of 8 days is about 1.14 weeks, rounded up to 2 × cash_for_week.
			return (uint)(Math.Ceiling(seconds / (7.0 * SCUtilities.SC_SECONDS_PER_DAY)) * info.mCashForWeek);
		}

		/// <summary>
		/// Goodies times "cash_per_goodie", rounded up.
		/// </summary>
		public uint GetEquivalentCashForGoodies(uint inGoodies)
		{
			// The rate may be fractional: 3 goodies at 0.5 gives 1.5, rounded up to 2. A missing
			// rate reads as 0 and makes goodies worth nothing.
			return (uint)Math.Ceiling(inGoodies * GetDouble("cash_per_goodie"));
		}

		/// <summary>
		/// Coins over "coins_per_cash", rounded up; nothing when the rate is not set.
		/// </summary>
		public uint GetEquivalentCashForCoins(uint inCoins)
		{
			double coinsPerCash = GetDouble("coins_per_cash");
			// The check also shields against a zero or negative rate; 250 coins at 100 coins per
			// cash is 2.5, rounded up to 3.
			return (coinsPerCash > 0) ? (uint)Math.Ceiling(inCoins / coinsPerCash) : 0;
		}

		/// <summary>
		/// Started minutes times "coins_per_minute".
		/// </summary>
		public uint GetEquivalentCoinsForTime(uint inSeconds)
		{
			// A started minute counts as a whole one before the rate is applied, so 61 seconds
			// pays for 2 minutes.
			return (uint)(Math.Ceiling(inSeconds / (double)SCUtilities.SC_SECONDS_PER_MINUTE) * GetDouble("coins_per_minute"));
		}

		/// <summary>
		/// Started minutes times "xp_per_minute".
		/// </summary>
		public uint GetEquivalentXPForTime(uint inSeconds)
		{
			// Rounded the same way as coins, so coin and XP rewards for one duration always cover
			// the same number of minutes.
			return (uint)(Math.Ceiling(inSeconds / (double)SCUtilities.SC_SECONDS_PER_MINUTE) * GetDouble("xp_per_minute"));
		}

		/// <summary>
		/// Seconds to refill the next goodie after inGeneratedCount were made: that entry of
		/// "goodies_refill_times", its last entry past the end.
		/// </summary>
		public uint GetGoodiesRefillTime(uint inGeneratedCount)
		{
			List<int> times = GetIntList("goodies_refill_times");
			if (times.Count == 0)
			{
				return 0;
			}
			// The index is clamped to the last entry. With times [60, 120, 300], a count of 1
			// gives 120, and counts of 2 and above all give 300. The check above keeps Count - 1
			// from going negative.
			return (uint)times[(int)Math.Min(inGeneratedCount, (uint)(times.Count - 1))];
		}
		#endregion

		#region Tables by friend count and level
		/// <summary>
		/// "chef_circle_send_gift_limits": {"friends", "limit"}.
		/// </summary>
		public int GetChefCircleSendGiftLimitForFriendCount(int inFriendCount)
		{
			// A friend count below the first threshold gives limit 0. With tiers {0 friends: 3}
			// and {10 friends: 5}, 9 friends give 3 and 10 friends give 5.
			return TableInt(TierAt("chef_circle_send_gift_limits", "friends", inFriendCount), "limit");
		}

		/// <summary>
		/// Whether more friends would raise the daily gift limit.
		/// </summary>
		public bool CanIncSendGftCntWithFrdCnt(int inFriendCount)
		{
			// False past the last tier and on an empty table, the same cases in which the two
			// "Next" methods below return 0.
			return TierAfter("chef_circle_send_gift_limits", "friends", inFriendCount) != null;
		}

		public int GetChefCircleNextSendGiftFrdCntForFriendCount(int inFriendCount)
		{
			// The friend threshold of the next tier; 0 when no tier lies above the count.
			return TableInt(TierAfter("chef_circle_send_gift_limits", "friends", inFriendCount), "friends");
		}

		public int GetChefCircleNextSendGiftLimitForFriendCount(int inFriendCount)
		{
			// Reads the same tier as the method above, so both always describe one step.
			return TableInt(TierAfter("chef_circle_send_gift_limits", "friends", inFriendCount), "limit");
		}

		/// <summary>
		/// "chef_circle_helper_gift_credits": {"level", "count"}.
		/// </summary>
		public int GetChefCircleHelperGiftCreditCount(int inLevel)
		{
			// A level below the first threshold gives 0 credits.
			return TableInt(TierAt("chef_circle_helper_gift_credits", "level", inLevel), "count");
		}

		/// <summary>
		/// "fb_chef_store_slots": {"friends", "slots"}, the slots unlocked by a friend count.
		/// </summary>
		public int GetFBChefStoreSlots(int inFriendCount)
		{
			return TableInt(TierAt("fb_chef_store_slots", "friends", inFriendCount), "slots");
		}

		public int GetMaxFBChefStoreSlots()
		{
			// Taken from the last list entry, so it is the maximum only when the table is
			// ascending.
			return TableInt(LastTier("fb_chef_store_slots"), "slots");
		}

		/// <summary>
		/// The friends needed for the next slot beyond the slot count, and that slot count; (0, 0)
		/// when every slot is unlocked.
		/// </summary>
		public KeyValuePair<int, int> GetNextFBChefStoreSlotInfo(int inSlotCount)
		{
			// Searches by "slots", not "friends". With tiers {0 friends, 1 slot}, {5, 2} and {15,
			// 3}, a slot count of 2 gives (15, 3).
			Dictionary<string, object> tier = TierAfter("fb_chef_store_slots", "slots", inSlotCount);
			return new KeyValuePair<int, int>(TableInt(tier, "friends"), TableInt(tier, "slots"));
		}

		/// <summary>
		/// "fb_help_requests": {"friends", "requests"}, daily help requests by friend count.
		/// </summary>
		public int GetFBHelpRequestsPerDay(int inFriendCount)
		{
			return TableInt(TierAt("fb_help_requests", "friends", inFriendCount), "requests");
		}

		/// <summary>
		/// The friend count of the next step and its requests per day; (0, 0) past the last step.
		/// </summary>
		public KeyValuePair<int, int> GetNextFBHelpRequestInfo(int inFriendCount)
		{
			// Both values come from one tier, so a missing tier gives (0, 0) rather than a mixed
			// pair.
			Dictionary<string, object> tier = TierAfter("fb_help_requests", "friends", inFriendCount);
			return new KeyValuePair<int, int>(TableInt(tier, "friends"), TableInt(tier, "requests"));
		}

		public int GetMaxFBHelpRequests()
		{
			return TableInt(LastTier("fb_help_requests"), "requests");
		}

		public int GetMaxFBFriendsRequiredForHelpRequests()
		{
			// The friend threshold of the final tier, the count past which more friends add no
			// requests.
			return TableInt(LastTier("fb_help_requests"), "friends");
		}

		/// <summary>
		/// "tapjoy_offers_reward_amounts": {"level", "amount"}.
		/// </summary>
		public int GetTapjoyOffersRewardAmount(int inLevel)
		{
			return TableInt(TierAt("tapjoy_offers_reward_amounts", "level", inLevel), "amount");
		}

		/// <summary>
		/// "max_items_in_order": {"level", "count"} at the player's level.
		/// </summary>
		public int GetMaxItemsInOrderForCurrentLevel()
		{
			// The level is a long, and TierAt compares thresholds as long, so no narrowing happens
			// here.
			return TableInt(TierAt("max_items_in_order", "level", CurrentLevel()), "count");
		}

		/// <summary>
		/// "help_request_serve_xp": {"level", "xp"} at the player's level.
		/// </summary>
		public int GetHelpRequestServeXPForLevel()
		{
			return TableInt(TierAt("help_request_serve_xp", "level", CurrentLevel()), "xp");
		}

		/// <summary>
		/// "goodies_max_limits": {"level", "limit"}; the next step above the player's level.
		/// </summary>
		public uint GetNextGoodiesMaxLimit()
		{
			// Past the last tier TierAfter gives null, and the limit reads as 0.
			return (uint)TableInt(TierAfter("goodies_max_limits", "level", CurrentLevel()), "limit");
		}

		public int GetNextGoodiesMaxLimitLevel()
		{
			// Reads the same tier as GetNextGoodiesMaxLimit, so the level and the limit always
			// belong together.
			return TableInt(TierAfter("goodies_max_limits", "level", CurrentLevel()), "level");
		}

		public uint GetLastGoodiesMaxLimitLevel()
		{
			// The last entry's threshold, cast to uint; a negative config value would wrap around.
			return (uint)TableInt(LastTier("goodies_max_limits"), "level");
		}
		#endregion

		#region Variables
		/// <summary>
		/// Each accessor below reads one key through the typed readers: a missing key gives false,
		/// 0, 0.0 or an empty string, while a value that cannot convert throws from Convert.
		/// </summary>
		public bool CanCheckAndDisableGrowOffers()
		{
			return GetBool("can_check_and_disable_grow_offers");
		}

		public bool CanContributeAfterCommunityEventCompletion()
		{
			return GetBool("can_contribute_after_community_event_completion");
		}

		public bool CanOverrideStarterPack()
		{
			return GetBool("can_override_starter_pack");
		}

		public bool CanShowTapjoyOfferWall()
		{
			return GetBool("can_show_tapjoy_offer_wall");
		}

		public bool CanSyncCommunityEventInfoImmediately()
		{
			return GetBool("can_sync_community_event_info_immediately");
		}

		public int GetAndroidUserGift()
		{
			return GetInt("android_user_gift");
		}

		public bool GetCanShowRateNow()
		{
			return GetBool("can_show_rate_now");
		}

		public uint GetCashInfoLevelCashToCredit()
		{
			return GetUInt("cash_info_level_cash_to_credit");
		}

		public uint GetCashInfoMaxCashLimit()
		{
			return GetUInt("cash_info_max_cash_limit");
		}

		public int GetCashInfoTimeInterval()
		{
			return GetInt("cash_info_time_interval");
		}

		public int GetCashToEmptyChefStoreSlot()
		{
			return GetInt("cash_to_empty_chef_store_slot");
		}

		public uint GetCashValueToIncreaseMaxLimit()
		{
			return GetUInt("cash_value_to_increase_max_limit");
		}

		public int GetCatBonusCoinFactor()
		{
			return GetInt("cat_bonus_coin_factor");
		}

		public int GetCatBonusXpFactor()
		{
			return GetInt("cat_bonus_xp_factor");
		}

		public int GetCatEvtCancelCashVal()
		{
			return GetInt("cat_evt_cancel_cash_val");
		}

		public int GetCatLocalNotifTriggerInPercent()
		{
			return GetInt("cat_local_notif_trigger_in_percent");
		}

		public int GetCatLocalNotifTriggerInSeconds()
		{
			return GetInt("cat_local_notif_trigger_in_seconds");
		}

		public double GetCatTimeExtensionVal()
		{
			return GetDouble("cat_time_extension_val");
		}

		public int GetCateringAreaUnlockLevel()
		{
			return GetInt("catering_area_unlock_level");
		}

		public int GetCateringCountToUnlockExtendedArea()
		{
			return GetInt("catering_count_to_unlock_extended_area");
		}

		public string GetCateringFirstEventName()
		{
			return GetString("catering_first_event_name");
		}

		public int GetCateringMaxRecipeCntPerContainer()
		{
			return GetInt("catering_max_recipe_cnt_per_container");
		}

		public int GetCateringUnlockGoodiesIncreamentLimit()
		{
			return GetInt("catering_unlock_goodies_increament_limit");
		}

		public int GetCateringVanCoolDownDuration()
		{
			return GetInt("catering_van_cool_down_duration");
		}

		public int GetChartboostLevel()
		{
			return GetInt("chartboost_level");
		}

		public int GetChefCircleCollectedGiftRemoveDuration()
		{
			return GetInt("chef_circle_collected_gift_remove_duration");
		}

		public int GetChefCircleGiftAmount()
		{
			return GetInt("chef_circle_gift_amount");
		}

		public int GetChefCircleGiftMaxCountPerDay()
		{
			return GetInt("chef_circle_gift_max_count_per_day");
		}

		public int GetChefCircleNotCollectedGiftRemoveDuration()
		{
			return GetInt("chef_circle_not_collected_gift_remove_duration");
		}

		public int GetChefHatPremiumGiftCount()
		{
			return GetInt("chef_hat_premium_gift_count");
		}

		public int GetChefHatStandardGiftCount()
		{
			return GetInt("chef_hat_standard_gift_count");
		}

		public int GetChefHatsLevel()
		{
			return GetInt("chef_hats_level");
		}

		public int GetChefStoreStatusCheckDuration()
		{
			return GetInt("chef_store_status_check_duration");
		}

		public int GetCommunityEventCounterAnimationDuration()
		{
			return GetInt("community_event_counter_animation_duration");
		}

		public int GetCommunityEventCounterMaxDifference()
		{
			return GetInt("community_event_counter_max_difference");
		}

		public int GetCommunityEventInfoFrequentRefreshInterval()
		{
			return GetInt("community_event_info_frequent_refresh_interval");
		}

		public float GetCommunityEventInfoRefreshInterval()
		{
			// The interval is stored as a double and narrowed to float by GetFloat.
			return GetFloat("community_event_info_refresh_interval");
		}

		/// <summary>
		/// Returns a new list on each call; a non-list value gives an empty list.
		/// </summary>
		public List<int> GetCommunityEventLoaderPartitions()
		{
			return GetIntList("community_event_loader_partitions");
		}

		public int GetCommunityEventStatusFrequentRefreshInterval()
		{
			return GetInt("community_event_status_frequent_refresh_interval");
		}

		public float GetCommunityEventStatusRefreshInterval()
		{
			return GetFloat("community_event_status_refresh_interval");
		}

		public float GetCommunityEventSyncCheckInterval()
		{
			return GetFloat("community_event_sync_check_interval");
		}

		public int GetCountOfContainersForHelpByFriends()
		{
			return GetInt("count_of_containers_for_help_by_friends");
		}

		public int GetDailyChallengeUnlockLevel()
		{
			return GetInt("daily_challenge_unlock_level");
		}

		public int GetDailyLoginMaxConsecutiveCount()
		{
			return GetInt("daily_login_max_consecutive_count");
		}

		public int GetDisableChefStoreDuration()
		{
			return GetInt("disable_chef_store_duration");
		}

		public string GetEventIAPCurrencyCode()
		{
			return GetString("event_iap_currency_code");
		}

		public int GetFBFrdAddGoodiesIncreamentLimit()
		{
			return GetInt("fb_frd_add_goodies_increament_limit");
		}

		public int GetFBFrdCntToIncGodyMaxLmt()
		{
			return GetInt("fb_frd_cnt_to_inc_gody_max_lmt");
		}

		public int GetFBLevelUpShareLevel()
		{
			return GetInt("fb_level_up_share_level");
		}

		public int GetFBLoginRemindLevel()
		{
			return GetInt("fb_login_remind_level");
		}

		public int GetFBNativeAdRefreshInterval()
		{
			return GetInt("fb_native_ad_refresh_interval");
		}

		public int GetFBNativeAdRequestInterval()
		{
			return GetInt("fb_native_ad_request_interval");
		}

		public int GetFBNativeAdRequestLimit()
		{
			return GetInt("fb_native_ad_request_limit");
		}

		public string GetFBShareLink()
		{
			return GetString("fb_share_link");
		}

		public int GetFBStarUpShareLevel()
		{
			return GetInt("fb_star_up_share_level");
		}

		public string GetFbAppPageURL()
		{
			return GetString("fb_app_page_url");
		}

		public int GetFbInterstitialLevel()
		{
			return GetInt("fb_interstitial_level");
		}

		public int GetFbLikeLeve()
		{
			return GetInt("fb_like_leve");
		}

		public string GetFbLikeURL()
		{
			return GetString("fb_like_url");
		}

		public int GetFriendInfoUpdateInterval()
		{
			return GetInt("friend_info_update_interval");
		}

		public int GetGCFriendsGiftType()
		{
			return GetInt("gc_friends_gift_type");
		}

		public int GetGameLocalSaveInterval()
		{
			return GetInt("game_local_save_interval");
		}

		public int GetGameSaveInterval()
		{
			return GetInt("game_save_interval");
		}

		public int GetGardenRestaurantGoodiesIncreamentLimit()
		{
			return GetInt("garden_restaurant_goodies_increament_limit");
		}

		public int GetGiftBoxChefHatsCount()
		{
			return GetInt("gift_box_chef_hats_count");
		}

		public int GetHelpReqTutLvl()
		{
			return GetInt("help_req_tut_lvl");
		}

		public int GetHelpRequestRefreshInterval()
		{
			return GetInt("help_request_refresh_interval");
		}

		public int GetHelpRequestRefreshIntervalForBot()
		{
			return GetInt("help_request_refresh_interval_for_bot");
		}

		public int GetHelpRequestUnlockLevel()
		{
			return GetInt("help_request_unlock_level");
		}

		public bool GetHideInAppGoodyPurchaseAlert()
		{
			return GetBool("hide_in_app_goody_purchase_alert");
		}

		public string GetInstagramAppPageURL()
		{
			return GetString("instagram_app_page_url");
		}

		public string GetInstagramPageURL()
		{
			return GetString("instagram_page_url");
		}

		public int GetJoeExtraPercentLevel()
		{
			return GetInt("joe_extra_percent_level");
		}

		public int GetJoeExtraPercentToAdd()
		{
			return GetInt("joe_extra_percent_to_add");
		}

		/// <summary>
		/// The key repeats the method name split into snake_case, odd word breaks included; a
		/// bundle key spelled otherwise reads as 0.
		/// </summary>
		public int GetLevelForFBorGPGSloginReminderBegin()
		{
			return GetInt("level_for_f_bor_gpg_slogin_reminder_begin");
		}

		public int GetLevelToShowOfferSale()
		{
			return GetInt("level_to_show_offer_sale");
		}

		public int GetMaxHelpRequestPerDay()
		{
			return GetInt("max_help_request_per_day");
		}

		public int GetMaxLevelForBotToHandleHelpRequest()
		{
			return GetInt("max_level_for_bot_to_handle_help_request");
		}

		public int GetMaxRandomFrndCnt()
		{
			return GetInt("max_random_frnd_cnt");
		}

		public int GetMaximumHelpRequestForBot()
		{
			return GetInt("maximum_help_request_for_bot");
		}

		public int GetMinimuFreeOrder()
		{
			return GetInt("minimu_free_order");
		}

		public double GetMinimumInAppPurchaseRequired()
		{
			return GetDouble("minimum_in_app_purchase_required");
		}

		public int GetMinimumLevelToShowDailyCalendarEvent()
		{
			return GetInt("minimum_level_to_show_daily_calendar_event");
		}

		public int GetNativeAdLevel()
		{
			return GetInt("native_ad_level");
		}

		public int GetNewsLetterUpdateInterval()
		{
			return GetInt("news_letter_update_interval");
		}

		public int GetOfferRemainingNotifTimePercent()
		{
			return GetInt("offer_remaining_notif_time_percent");
		}

		public int GetOrderNowBreakTime()
		{
			return GetInt("order_now_break_time");
		}

		public int GetOrderNowFreeServiceCount()
		{
			return GetInt("order_now_free_service_count");
		}

		public int GetOrderNowShortBreakTime()
		{
			return GetInt("order_now_short_break_time");
		}

		public int GetOrderNowUnlockLevel()
		{
			return GetInt("order_now_unlock_level");
		}

		public List<int> GetOrderSelectionClass()
		{
			return GetIntList("order_selection_class");
		}

		public int GetPlayInLuxuryIntroLevel()
		{
			return GetInt("play_in_luxury_intro_level");
		}

		public int GetPushNotifRemindLevel()
		{
			return GetInt("push_notif_remind_level");
		}

		public int GetRateNowGoodiesCount()
		{
			return GetInt("rate_now_goodies_count");
		}

		public int GetRecentlyCookedRecipeLevelSelectionPercent()
		{
			return GetInt("recently_cooked_recipe_level_selection_percent");
		}

		public int GetRecipeNoteCoinCreditMaxCount()
		{
			return GetInt("recipe_note_coin_credit_max_count");
		}

		public int GetRepeatIntervalForGPGSorFBloginReminder()
		{
			return GetInt("repeat_interval_for_gpg_sor_f_blogin_reminder");
		}

		public int GetRestaurantLikeMaximumListSize()
		{
			return GetInt("restaurant_like_maximum_list_size");
		}

		public int GetRestaurantVoteLevel()
		{
			return GetInt("restaurant_vote_level");
		}

		/// <summary>
		/// Read through GetInt, not GetBool, so a JSON true converts to 1 and a missing key gives
		/// 0.
		/// </summary>
		public int GetShouldCheckHelpAndChefStorePurOnMultitask()
		{
			return GetInt("should_check_help_and_chef_store_pur_on_multitask");
		}

		public int GetShouldShowAddFriend()
		{
			return GetInt("should_show_add_friend");
		}

		public int GetShouldShowFoodTruckDiscountPercent()
		{
			return GetInt("should_show_food_truck_discount_percent");
		}

		public int GetShouldShowOfferPacksTab()
		{
			return GetInt("should_show_offer_packs_tab");
		}

		public int GetStarterPack2Level()
		{
			return GetInt("starter_pack2_level");
		}

		public int GetStoreMaxPlusMinusCount()
		{
			return GetInt("store_max_plus_minus_count");
		}

		public int GetSuperSonicAddCountPerday()
		{
			return GetInt("super_sonic_add_count_perday");
		}

		public int GetTableCntToUnlktirdWaiter()
		{
			return GetInt("table_cnt_to_unlktird_waiter");
		}

		public int GetTapjoyAdCountPerDay()
		{
			return GetInt("tapjoy_ad_count_per_day");
		}

		public int GetTapjoyAdLimitPerDayForNonPayers()
		{
			return GetInt("tapjoy_ad_limit_per_day_for_non_payers");
		}

		public int GetTapjoyAdLimitPerDayForPayers()
		{
			return GetInt("tapjoy_ad_limit_per_day_for_payers");
		}

		public bool GetTapjoyFirstPriorityVideoStatus()
		{
			return GetBool("tapjoy_first_priority_video_status");
		}

		public int GetTapjoyOffersUnlockLevel()
		{
			return GetInt("tapjoy_offers_unlock_level");
		}

		public int GetTutorialCreamBuyCnt()
		{
			return GetInt("tutorial_cream_buy_cnt");
		}

		public string GetTwitterAppPageURL()
		{
			return GetString("twitter_app_page_url");
		}

		public string GetTwitterShareLink()
		{
			return GetString("twitter_share_link");
		}

		public int GetVideoAdShowLevel()
		{
			return GetInt("video_ad_show_level");
		}

		public string GetYoutubeAppPageURL()
		{
			return GetString("youtube_app_page_url");
		}

		public string GetYoutubePageURL()
		{
			return GetString("youtube_page_url");
		}

		public bool IsChefCircleFetchDisabled()
		{
			return GetBool("is_chef_circle_fetch_disabled");
		}

		public bool IsChefStoreDisabled()
		{
			return GetBool("is_chef_store_disabled");
		}

		public bool IsChristmasRecipeEnabled()
		{
			return GetBool("is_christmas_recipe_enabled");
		}

		public bool IsEnabledSpaclOccOffSale()
		{
			return GetBool("is_enabled_spacl_occ_off_sale");
		}

		public bool IsEventIAPPriceConversionEnabled()
		{
			return GetBool("is_event_iap_price_conversion_enabled");
		}

		public bool IsHelpRequestEnabled()
		{
			return GetBool("is_help_request_enabled");
		}

		public bool IsLocalyticsEnabled()
		{
			return GetBool("is_localytics_enabled");
		}

		public bool IsNativeAdEnabled()
		{
			return GetBool("is_native_ad_enabled");
		}

		public bool IsRestaurantLikeEnabled()
		{
			return GetBool("is_restaurant_like_enabled");
		}

		public bool IsSetTarEventsEnabled()
		{
			return GetBool("is_set_tar_events_enabled");
		}

		/// <summary>
		/// GetEquivalentCashForTime does not read this flag and prices time whether or not it is
		/// set.
		/// </summary>
		public bool IsSpeedUpFree()
		{
			return GetBool("is_speed_up_free");
		}

		public bool IsStrictPurchaseFromFoodTruck()
		{
			return GetBool("is_strict_purchase_from_food_truck");
		}

		public bool ShouldFetchOrderedItemFromServer()
		{
			return GetBool("should_fetch_ordered_item_from_server");
		}

		public bool ShouldSaveDataInstantly()
		{
			return GetBool("should_save_data_instantly");
		}

		public bool ShouldShowAllOrderGuyAnimation()
		{
			return GetBool("should_show_all_order_guy_animation");
		}

		public bool ShouldShowFreshDeskSupportPage()
		{
			return GetBool("should_show_fresh_desk_support_page");
		}

		public bool ShouldShowGDPRDialogToPlayer()
		{
			return GetBool("should_show_gdpr_dialog_to_player");
		}

		public bool ShouldShowLocalNotificationForEachDish()
		{
			return GetBool("should_show_local_notification_for_each_dish");
		}

		public bool ShouldShowSuperSonicVideoAds()
		{
			return GetBool("should_show_super_sonic_video_ads");
		}

		/// <summary>
		/// Every flag is read on each call, so an override loaded later changes the answer for all
		/// calls made after it.
		/// </summary>
		public bool ShouldShowVideoAds()
		{
			return GetBool("should_show_video_ads");
		}
		#endregion
	}
}
