/*
 * Holds one booster pack's settings, filled either from its JSON entry by InitFromJSON or from
 * another pack by LoadFromInfo. After loading, only the offer source and its id can be changed.
 * IsOfType and IsPurchasable answer questions from the stored type list and currency type. The
 * static GetIconPath scans every loaded pack from the offer config manager for a type's icon.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A booster pack as the inapp_details bundle (or a segment message) defines it: the types it
	/// boosts, its multiplier, how long it is offered and how long it lasts once bought, and its
	/// price (an in-app product, or cash).
	/// </summary>
	public class SCBoosterPackInfo
	{
		protected int mId;
		protected string mPackId = string.Empty;
		protected string mName = string.Empty;
		protected string mEventName = string.Empty;
		protected string mDescription = string.Empty;
		protected string mActiveDescription = string.Empty;
		protected string mPurchasedDescription = string.Empty;
		protected string mMultiplierDescription = string.Empty;
		protected string mStatusHeader = string.Empty;
		protected string mIconPath = string.Empty;
		protected string mThumbnailPath = string.Empty;
		protected string mActivePanelPath = string.Empty;
		/// <summary>
		/// The pack types this booster applies to; InitFromJSON replaces this list and does not add
		/// to it.
		/// </summary>
		protected List<int> mTypes = new List<int>();
		protected int mMultiplier;
		protected int mActiveDuration;
		protected int mDisplayDuration;
		protected int mCurrencyType;
		protected int mCurrencyAmount;
		/// <summary>
		/// A double, read from "price", unlike the int amount in mCurrencyAmount.
		/// </summary>
		protected double mPackCost;
		protected int mOfferType;
		protected int mOfferSource;
		/// <summary>
		/// Starts at -1, and InitFromJSON passes the same -1 to SCEconomyJSON.GetInt as its third
		/// argument.
		/// </summary>
		protected int mOfferSourceId = -1;

		public int GetId() { return mId; }
		public string GetPackId() { return mPackId; }
		public string GetName() { return mName; }
		public string GetEventName() { return mEventName; }
		public string GetDescription() { return mDescription; }
		public string GetActiveDescription() { return mActiveDescription; }
		public string GetPurchasedDescription() { return mPurchasedDescription; }
		public string GetMultiplierDescription() { return mMultiplierDescription; }
		public string GetStatusHeader() { return mStatusHeader; }
		public string GetIconPath() { return mIconPath; }
		public string GetThumbnailPath() { return mThumbnailPath; }
		public string GetActivePanelPath() { return mActivePanelPath; }
		public int GetMultiplier() { return mMultiplier; }
		public int GetActiveDuration() { return mActiveDuration; }
		public int GetDisplayDuration() { return mDisplayDuration; }
		/// <summary>
		/// As SCBoosterPackCurrency: 1 an in-app product, 2 cash.
		/// </summary>
		public int GetCurrencyType() { return mCurrencyType; }
		public int GetCurrencyAmount() { return mCurrencyAmount; }
		public double GetPackCost() { return mPackCost; }
		public int GetOfferType() { return mOfferType; }
		public int GetOfferSource() { return mOfferSource; }
		public int GetOfferSourceId() { return mOfferSourceId; }
		/// <summary>
		/// Only the offer source and its id have setters; every other field changes only through
		/// InitFromJSON or LoadFromInfo.
		/// </summary>
		public void SetOfferSource(int inSource) { mOfferSource = inSource; }
		public void SetOfferSourceId(int inSourceId) { mOfferSourceId = inSourceId; }

		public bool IsOfType(long inType)
		{
			// The long is narrowed back to int before the search, because mTypes holds ints; the
			// static GetIconPath passes an int that widens to long on the way in.
			return mTypes.Contains((int)inType);
		}

		public bool IsPurchasable()
		{
			// Any other cur_type makes the pack not purchasable, including 0, the field's value
			// before loading.
			return mCurrencyType == (int)SCBoosterPackCurrency.eSCBoosterPackCurrencyIAP
				|| mCurrencyType == (int)SCBoosterPackCurrency.eSCBoosterPackCurrencyCash;
		}

		/// <summary>
		/// The icon of the first loaded booster pack of type inType; empty when none has it.
		/// </summary>
		public static string GetIconPath(int inType)
		{
			// The search follows the manager's list order; if packs at positions 2 and 5 both list
			// type 6, the icon of the pack at position 2 is returned.
			foreach (SCBoosterPackInfo info in SCInAppOfferConfigManager.Instance.GetBoosterPackInfos())
			{
				if (info.IsOfType(inType))
				{
					return info.GetIconPath();
				}
			}
			return string.Empty;
		}

		public void InitFromJSON(Dictionary<string, object> inJson)
		{
			mId = SCEconomyJSON.GetInt(inJson, "id");
			mPackId = SCEconomyJSON.GetString(inJson, "product_id");
			mName = SCEconomyJSON.GetString(inJson, "name");
			mEventName = SCEconomyJSON.GetString(inJson, "evt");
			mDescription = SCEconomyJSON.GetString(inJson, "desc");
			mActiveDescription = SCEconomyJSON.GetString(inJson, "act_desc");
			mPurchasedDescription = SCEconomyJSON.GetString(inJson, "pur_desc");
			mMultiplierDescription = SCEconomyJSON.GetString(inJson, "mul_desc");
			mStatusHeader = SCEconomyJSON.GetString(inJson, "status_hdr");
			mIconPath = SCEconomyJSON.GetString(inJson, "icon");
			mThumbnailPath = SCEconomyJSON.GetString(inJson, "thumb");
			mActivePanelPath = SCEconomyJSON.GetString(inJson, "act_panel");
			// The list GetIntList returns is stored as it is, replacing the list the field started
			// with.
			mTypes = SCEconomyJSON.GetIntList(inJson, "types");
			mMultiplier = SCEconomyJSON.GetInt(inJson, "mul");
			mActiveDuration = SCEconomyJSON.GetInt(inJson, "act_dur");
			mDisplayDuration = SCEconomyJSON.GetInt(inJson, "disp_dur");
			mCurrencyType = SCEconomyJSON.GetInt(inJson, "cur_type");
			mCurrencyAmount = SCEconomyJSON.GetInt(inJson, "cur_amt");
			mPackCost = SCEconomyJSON.GetDouble(inJson, "price");
			mOfferType = SCEconomyJSON.GetInt(inJson, "offer_type");
			mOfferSource = SCEconomyJSON.GetInt(inJson, "src");
			mOfferSourceId = SCEconomyJSON.GetInt(inJson, "src_id", -1);
		}

		/// <summary>
		/// Copies every setting of inInfo (the type list as a new copy).
		/// </summary>
		public void LoadFromInfo(SCBoosterPackInfo inInfo)
		{
			// Fields of the other instance are read directly, which C# allows within the same
			// class.
			mId = inInfo.mId;
			mPackId = inInfo.mPackId;
			mName = inInfo.mName;
			mEventName = inInfo.mEventName;
			mDescription = inInfo.mDescription;
			mActiveDescription = inInfo.mActiveDescription;
			mPurchasedDescription = inInfo.mPurchasedDescription;
			mMultiplierDescription = inInfo.mMultiplierDescription;
			mStatusHeader = inInfo.mStatusHeader;
			mIconPath = inInfo.mIconPath;
			mThumbnailPath = inInfo.mThumbnailPath;
			mActivePanelPath = inInfo.mActivePanelPath;
			// The type list is copied so that later changes to one pack's list leave the other's
			// untouched. The strings can be shared because they are immutable.
			mTypes = new List<int>(inInfo.mTypes);
			mMultiplier = inInfo.mMultiplier;
			mActiveDuration = inInfo.mActiveDuration;
			mDisplayDuration = inInfo.mDisplayDuration;
			mCurrencyType = inInfo.mCurrencyType;
			mCurrencyAmount = inInfo.mCurrencyAmount;
			mPackCost = inInfo.mPackCost;
			mOfferType = inInfo.mOfferType;
			mOfferSource = inInfo.mOfferSource;
			mOfferSourceId = inInfo.mOfferSourceId;
		}
	}
}
