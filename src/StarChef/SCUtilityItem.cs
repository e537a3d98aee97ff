/*
 * Reads an item's layout and state data from JSON on top of the tiled entity fields. This covers
 * animation places, output places, a character offset, sub-items, slot settings, storage upgrade
 * stages, entry and exit regions, and per-tag animation sequences and image paths. A special-type
 * entity with no slot_info gets generated slots instead. The getters hand back the stored
 * collections themselves, so callers that modify them change this item's data.
 */
using System;
using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	public class SCUtilityItem : SCTiledGameEntity
	{
		protected CPoint mCharacterPositionOffset;
		protected List<SCAnimationPlaceInfo> mAnimPlaceInfos;
		/// <summary>
		/// Maps an output place name to its list of tags; every name read from JSON gets a list,
		/// possibly empty, and AddOutputPlace relies on that.
		/// </summary>
		protected Dictionary<string, List<int>> mOutputPlaces;
		protected List<SCSubItemInfo> mSubItems;

		protected List<SCSlotInfo> mSlotInfos;
		protected List<uint> mAssociatedCollectibles;
		protected List<SCStorageUpgrade> mStorageUpgradeStates;

		/// <summary>
		/// Maps a tag to a list of animation sequences, each a list of ints, read from
		/// states.anim_seq_info.
		/// </summary>
		protected Dictionary<int, List<List<int>>> mAnimSeqInfos;
		protected Dictionary<int, string> mExtendedImagePaths;

		/// <summary>
		/// These are item-level entry and exit regions, separate from the per-slot ones in
		/// SCSlotInfo.
		/// </summary>
		private int mEntryRegion;
		private int mExitRegion;

		private bool mIsSpecialEventItem;

		/// <summary>
		/// Serves both as the number of generated slots and as each generated slot's initial
		/// capacity.
		/// </summary>
		public const int kCookingStationMaxSlot = 4;

		// Constructor
		public SCUtilityItem()
		{
			mIsSpecialEventItem = false;
			mAnimPlaceInfos = new List<SCAnimationPlaceInfo>();
			mOutputPlaces = new Dictionary<string, List<int>>();
			mSubItems = new List<SCSubItemInfo>();
			mSlotInfos = new List<SCSlotInfo>();
			mAssociatedCollectibles = new List<uint>();
			mStorageUpgradeStates = new List<SCStorageUpgrade>();
			mCharacterPositionOffset = new CPoint(0, 0);
			mAnimSeqInfos = new Dictionary<int, List<List<int>>>();
			mExtendedImagePaths = new Dictionary<int, string>();
		}

		/// <summary>
		/// inJsonValue must not be null: the base call skips null, but the lookups below would
		/// throw. Entries are appended to existing collections, so calling this twice duplicates
		/// list entries and throws on the first repeated output_place key.
		/// </summary>
		public override void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			base.InitFromJSON(inJsonValue);

			if (inJsonValue.ContainsKey("animation_place_info"))
			{
				List<object> animPinfos = inJsonValue["animation_place_info"] as List<object>;
				for (int i = 0; i < animPinfos.Count; i++)
				{
					// Each element must be a JSON object; a missing key keeps the default set just
					// below, and an absent idx leaves mIndex as the new instance had it.
					Dictionary<string, object> animPlace = animPinfos[i] as Dictionary<string, object>;

					SCAnimationPlaceInfo animPinfo = new SCAnimationPlaceInfo();
					animPinfo.mIsPreloaded = false;
					animPinfo.mAnimName = string.Empty;

					if (animPlace.ContainsKey("pre_loaded"))
					{
						animPinfo.mIsPreloaded = Convert.ToBoolean(animPlace["pre_loaded"]);
					}

					if (animPlace.ContainsKey("anim_name"))
					{
						animPinfo.mAnimName = animPlace["anim_name"] as string;
					}

					if (animPlace.ContainsKey("idx"))
					{
						animPinfo.mIndex = Convert.ToInt32(animPlace["idx"]);
					}

					if (animPlace.ContainsKey("places"))
					{
						List<object> places = animPlace["places"] as List<object>;
						for (int jj = 0; jj < places.Count; jj++)
						{
							// Tags are appended to mTags, which must already exist on the new
							// SCAnimationPlaceInfo.
							animPinfo.mTags.Add(Convert.ToInt32(places[jj]));
						}
					}

					mAnimPlaceInfos.Add(animPinfo);
				}
			}

			// out put places
			if (inJsonValue.ContainsKey("output_place"))
			{
				Dictionary<string, object> outputPlaces = inJsonValue["output_place"] as Dictionary<string, object>;
				foreach (var kvp in outputPlaces)
				{
					List<int> looks = new List<int>();
					List<object> lookies = kvp.Value as List<object>;
					// A null, non-list or empty value still yields an empty list, so every output
					// place name read here gets an entry.
					if (lookies != null && lookies.Count > 0)
					{
						for (int i = 0; i < lookies.Count; i++)
						{
							looks.Add(Convert.ToInt32(lookies[i]));
						}
					}

					mOutputPlaces.Add(kvp.Key, looks);
				}
			}

			// character pos
			if (inJsonValue.ContainsKey("character_pos"))
			{
				mCharacterPositionOffset = CGeometry.CPointFromString(inJsonValue["character_pos"] as string);
			}

			// sub items
			if (inJsonValue.ContainsKey("sub_item_places"))
			{
				List<object> subItems = inJsonValue["sub_item_places"] as List<object>;
				for (int i = 0; i < subItems.Count; i++)
				{
					Dictionary<string, object> subItem = subItems[i] as Dictionary<string, object>;
					// These defaults (id 0, origin position, not flipped) apply when the matching
					// key is absent.
					SCSubItemInfo subItmInfo = new SCSubItemInfo();
					subItmInfo.mItemID = 0;
					subItmInfo.mItemPlace = CGeometry.CPointMake(0, 0);
					subItmInfo.mIsRotated = false;

					if (subItem.ContainsKey("item_id"))
					{
						subItmInfo.mItemID = Convert.ToUInt32(subItem["item_id"]);
					}

					if (subItem.ContainsKey("item_pos"))
					{
						subItmInfo.mItemPlace = CGeometry.CPointFromString(subItem["item_pos"] as string);
					}

					if (subItem.ContainsKey("flip"))
					{
						subItmInfo.mIsRotated = Convert.ToBoolean(subItem["flip"]);
					}

					mSubItems.Add(subItmInfo);
				}
			}

			// slot info
			if (inJsonValue.ContainsKey("slot_info"))
			{
				List<object> slotInfos = inJsonValue["slot_info"] as List<object>;
				for (int i = 0; i < slotInfos.Count; i++)
				{
					Dictionary<string, object> slotDic = slotInfos[i] as Dictionary<string, object>;
					SCSlotInfo slotInfo = new SCSlotInfo();

					slotInfo.mInitialCapacity = 0;
					slotInfo.mUnlockLevel = 0;
					slotInfo.mUnlockCash = 0;

					if (slotDic.ContainsKey("initial_capacity"))
					{
						slotInfo.mInitialCapacity = Convert.ToUInt32(slotDic["initial_capacity"]);
					}

					if (slotDic.ContainsKey("unlock_level"))
					{
						slotInfo.mUnlockLevel = Convert.ToUInt32(slotDic["unlock_level"]);
					}

					if (slotDic.ContainsKey("early_unlock_cash"))
					{
						slotInfo.mUnlockCash = Convert.ToUInt32(slotDic["early_unlock_cash"]);
					}

					// This default applies when the key is missing; time_reduction_percent feeds
					// mCookTimeReduction, while cook_time_percent feeds mCookTimeReductionPercent
					// below.
					slotInfo.mCookTimeReduction = 10;
					if (slotDic.ContainsKey("time_reduction_percent"))
					{
						slotInfo.mCookTimeReduction = Convert.ToUInt32(slotDic["time_reduction_percent"]);
					}

					// Must follow the initial_capacity read: without max_capacity, the maximum
					// equals the initial capacity, so an initial capacity of 2 gives a maximum of
					// 2.
					slotInfo.mMaxCapacity = slotInfo.mInitialCapacity;
					if (slotDic.ContainsKey("max_capacity"))
					{
						slotInfo.mMaxCapacity = Convert.ToUInt32(slotDic["max_capacity"]);
					}

					// Defaults for absent keys: servings unlock cash 1, cash increase 10 percent,
					// cook time 10 percent, max limit 0, regions 0.
					slotInfo.mServingsUnlockCash = 1;
					if (slotDic.ContainsKey("serving_unlock_cash"))
					{
						slotInfo.mServingsUnlockCash = Convert.ToInt32(slotDic["serving_unlock_cash"]);
					}

					slotInfo.mServingsUnlockCashIncresePercent = 10;
					if (slotDic.ContainsKey("cash_increase_percent"))
					{
						slotInfo.mServingsUnlockCashIncresePercent = Convert.ToInt32(slotDic["cash_increase_percent"]);
					}

					slotInfo.mCookTimeReductionPercent = 10;
					if (slotDic.ContainsKey("cook_time_percent"))
					{
						slotInfo.mCookTimeReductionPercent = Convert.ToInt32(slotDic["cook_time_percent"]);
					}

					slotInfo.mMaxLimit = 0;
					if (slotDic.ContainsKey("max_limit"))
					{
						slotInfo.mMaxLimit = Convert.ToUInt32(slotDic["max_limit"]);
					}

					slotInfo.mEntryRegion = 0;
					if (slotDic.ContainsKey("entry_reg"))
					{
						slotInfo.mEntryRegion = Convert.ToInt32(slotDic["entry_reg"]);
					}

					slotInfo.mExitRegion = 0;
					if (slotDic.ContainsKey("exit_reg"))
					{
						slotInfo.mExitRegion = Convert.ToInt32(slotDic["exit_reg"]);
					}

					mSlotInfos.Add(slotInfo);
				}
			}

			// Special-type entities with no slot_info get kCookingStationMaxSlot generated slots.
			// Slot i gets unlock level i, unlock cash 20+10i, cook time reduction 10+10i and max
			// limit 100+50i, so i = 2 yields 2, 40, 30 and 200. Max capacity and the servings and
			// percent fields stay 0. An initial capacity of 4 keeps these slots out of
			// GetDefaultSlotInfos.
			if (GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeSpecial && mSlotInfos.Count == 0)
			{
				for (int i = 0 ; i < kCookingStationMaxSlot; ++i)
				{
					SCSlotInfo slotInfo = new SCSlotInfo();
					slotInfo.mInitialCapacity = kCookingStationMaxSlot;
					slotInfo.mUnlockLevel = (uint)i;
					slotInfo.mUnlockCash = (uint)(20 + i*10);
					slotInfo.mCookTimeReduction = (uint)(10 + i*10);
					slotInfo.mMaxLimit = (uint)(100 + i*50);
					slotInfo.mEntryRegion = 0;
					slotInfo.mExitRegion = 0;
					mSlotInfos.Add(slotInfo);
				}
			}


			// upgrade info
			if (inJsonValue.ContainsKey("upgrade_info"))
			{
				if (mAssociatedCollectibles == null)
				{
					mAssociatedCollectibles = new List<uint>();
				}

				if (mStorageUpgradeStates == null)
				{
					mStorageUpgradeStates = new List<SCStorageUpgrade>();
				}

				// upgrade_info must be a JSON object; req_collectibles ids are appended to the
				// required collectible list.
				Dictionary<string, object> upgradeDic = inJsonValue["upgrade_info"] as Dictionary<string, object>;
				if (upgradeDic.ContainsKey("req_collectibles"))
				{
					List<object> collectibles = upgradeDic["req_collectibles"] as List<object>;
					for (int i = 0; i < collectibles.Count; i++)
					{
						mAssociatedCollectibles.Add(Convert.ToUInt32(collectibles[i]));
					}

				}

				// upgrade stages info
				if (upgradeDic.ContainsKey("upgrade_stages"))
				{
					List<object> upgradeStages = upgradeDic["upgrade_stages"] as List<object>;
					for (int i = 0; i < upgradeStages.Count; i++)
					{
						Dictionary<string, object> upgradeStage = upgradeStages[i] as Dictionary<string, object>;
						SCStorageUpgrade storageUpgrade = new SCStorageUpgrade();

						if (upgradeStage.ContainsKey("capacity"))
						{
							storageUpgrade.mCapacity = Convert.ToUInt32(upgradeStage["capacity"]);
						}

						if (upgradeStage.ContainsKey("threshold_level"))
						{
							storageUpgrade.mThresholdLevel = Convert.ToUInt32(upgradeStage["threshold_level"]);
						}

						if (upgradeStage.ContainsKey("collectibles"))
						{
							List<object> collectibles = upgradeStage["collectibles"] as List<object>;
							for (int j = 0; j < collectibles.Count; j++)
							{
								storageUpgrade.mCollectiblesRequired.Add(Convert.ToUInt32(collectibles[j]));
							}

							// A stage is added only when it has a collectibles key, so a stage
							// with just capacity and threshold_level is not stored; an absent
							// capacity or threshold_level leaves 0.
							mStorageUpgradeStates.Add(storageUpgrade);
						}
					}
				}
			}

			// Both regions are reset on every call, so JSON without entry_reg or exit_reg clears a
			// value set earlier through SetEntryRegion or SetExitRegion.
			mEntryRegion = 0;
			if (inJsonValue.ContainsKey("entry_reg"))
			{
				mEntryRegion = Convert.ToInt32(inJsonValue["entry_reg"]);
			}

			mExitRegion = 0;
			if (inJsonValue.ContainsKey("exit_reg"))
			{
				mExitRegion = Convert.ToInt32(inJsonValue["exit_reg"]);
			}

			if (inJsonValue.ContainsKey("states"))
			{
				Dictionary<string, object> stateInfo = inJsonValue["states"] as Dictionary<string, object>;

				if (stateInfo.ContainsKey("anim_seq_info"))
				{
					Dictionary<string , object> animSeqInfos = stateInfo["anim_seq_info"] as Dictionary<string , object>;
					foreach (var kpv in animSeqInfos)
					{
						List<object> animSeqs = kpv.Value as List<object>;
						List<List<int>> animSeq = new List<List<int>>();
						for (int i = 0; i < animSeqs.Count; i++)
						{
							List<object> animTags = animSeqs[i] as List<object>;
							List<int> animTagList = new List<int>();
							for (int j = 0; j < animTags.Count; j++)
							{
								animTagList.Add(Convert.ToInt32(animTags[j]));
							}

							animSeq.Add(animTagList);
						}

						// JSON keys are strings converted to int tags, and the indexer overwrites
						// any earlier entry; for example, {"3": [[1,2],[4]]} stores tag 3 with the
						// two sequences [1,2] and [4].
						mAnimSeqInfos[Convert.ToInt32(kpv.Key)] = animSeq;
					}
				}

				if (stateInfo.ContainsKey("ext_img_path"))
				{
					Dictionary<string , object> extImgs = stateInfo["ext_img_path"] as Dictionary<string , object>;
					foreach (var kpv in extImgs)
					{
						// Add throws if two keys convert to the same int, such as "1" and "01"; a
						// non-string value is stored as null.
						mExtendedImagePaths.Add(Convert.ToInt32(kpv.Key), kpv.Value as string);
					}
				}

				if (stateInfo.ContainsKey("spl_evnt_itm"))
				{
					mIsSpecialEventItem = Convert.ToBoolean(stateInfo["spl_evnt_itm"]);
				}
			}
		}
		/// <summary>
		/// Returns the stored list itself, not a copy, or a new empty list when the tag is missing
		/// or inIndex is at or past the count. inIndex must not be negative, because a negative
		/// value passes the bound check and the list indexer then throws.
		/// </summary>
		public List<int> GetAnimSequence(int inTag, int inIndex)
		{
			List<int> animSeq = new List<int>();
			if (mAnimSeqInfos.ContainsKey(inTag))
			{
				var animInfos = mAnimSeqInfos[inTag];
				if (inIndex < animInfos.Count)
				{
					animSeq = animInfos[inIndex];
				}
			}

			return animSeq;
		}

		public int GetAnimSequenceCount(int inTag)
		{
			int count = 0;
			if (mAnimSeqInfos.ContainsKey(inTag))
			{
				count = mAnimSeqInfos[inTag].Count;
			}

			return count;
		}

		/// <summary>
		/// A tag mapped to an empty sequence list gives false here, while GetAnimSequenceCount
		/// gives 0.
		/// </summary>
		public bool HasAnimSequence(int inTag)
		{
			return mAnimSeqInfos.ContainsKey(inTag) && mAnimSeqInfos[inTag].Count > 0;
		}

		/// <summary>
		/// Returns an empty string when no path is stored for the tag; a stored null comes back as
		/// null.
		/// </summary>
		public string GetExtendedImagePath(int inTag)
		{
			string ret = string.Empty;
			if (mExtendedImagePaths.ContainsKey(inTag))
			{
				ret = mExtendedImagePaths[inTag];
			}

			return ret;
		}

		/// <summary>
		/// Returns the slots with initial capacity 0, in list order, as the same objects held in
		/// mSlotInfos.
		/// </summary>
		public List<SCSlotInfo> GetDefaultSlotInfos()
		{
			List<SCSlotInfo> defaultSlotInfos = new List<SCSlotInfo>();
			foreach (SCSlotInfo slotInfo in mSlotInfos)
			{
				SCSlotInfo info = slotInfo;
				if (info != null && info.mInitialCapacity == 0)
				{
					defaultSlotInfos.Add(info);
				}
			}
			return defaultSlotInfos;
		}

		/// <summary>
		/// inPlace must already be a key read from output_place, or the lookup throws
		/// KeyNotFoundException; the tag goes into the stored list, so GetOutputPlaces shows it.
		/// </summary>
		public void AddOutputPlace(string inPlace, int inPlaceTag)
		{
			List<int> placeList = mOutputPlaces[inPlace];
			placeList.Add(inPlaceTag);
		}

		public List<SCAnimationPlaceInfo> GetAnimationPlaceInfos()
		{
			return mAnimPlaceInfos;
		}

		public Dictionary<string, List<int>> GetOutputPlaces()
		{
			return mOutputPlaces;
		}

		public List<SCSubItemInfo> GetSubItems()
		{
			return mSubItems;
		}

		public List<SCSlotInfo> GetSlotInfos()
		{
			return mSlotInfos;
		}

		public CPoint GetCharacterPositionOffset()
		{
			return mCharacterPositionOffset;
		}

		/// <summary>
		/// Counts sub-item places, so three sub_item_places entries give a capacity of 3 whatever
		/// their ids.
		/// </summary>
		public uint GetCustomerCapacity()
		{
			return (uint)mSubItems.Count;
		}

		public List<uint> GetRequiredCollectibleItems()
		{
			return mAssociatedCollectibles;
		}

		public List<SCStorageUpgrade> GetUpgradeStates()
		{
			return mStorageUpgradeStates;
		}

		public int GetEntryRegion()
		{
			return mEntryRegion;
		}

		public void SetEntryRegion(int inRegion)
		{
			mEntryRegion = inRegion;
		}

		public int GetExitRegion()
		{
			return mExitRegion;
		}

		public void SetExitRegion(int inRegion)
		{
			mExitRegion = inRegion;
		}

		public bool IsSpecialEventItem()
		{
			return mIsSpecialEventItem;
		}
	}
}
