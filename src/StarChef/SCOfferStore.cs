/*
 * Holds one store offer: its rewards, price, discount, unlock level, timing window, language keys
 * and device-family filter. InitFromJSON fills it from a parsed JSON dictionary, SaveToJSONWriter
 * writes the same keys back out, and SetOfferInfo copies another offer's values. The display
 * helpers all read the same three reward counts, in the same order of precedence: cash, then
 * coins, then goodies. IsActive compares the offer's stored window with the game clock.
 * DoesOfferExistsForFamilyType and DoesLanguageKeyExist check the two lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace StarChef
{
	public class SCOfferStore
	{
		/// <summary>
		/// Starts every field at the same defaults InitFromJSON resets to, except the source id,
		/// which starts at -1. Both lists are created here and are only cleared or replaced by
		/// copies afterwards, so they are never null.
		/// </summary>
		public SCOfferStore()
		{
			mOfferID = 0;
			mOfferStoreID = string.Empty;
			mOfferCashCount = 0;
			mOfferCoinsCount = 0;
			mOfferGoodiesCount = 0;
			mOfferCost = 0.0f;
			mOfferBoxName = string.Empty;
			mOfferPackDiscount = 0;
			mOfferPackImage = string.Empty;
			mOfferUnlocksAt = 0;
			mOfferDuration = 0;
			mShouldDisplay = false;
			mOfferType = 0;
			mIdleDuration = 0;
			mShouldLoop = false;
			mOfferSegmentID = string.Empty;
			mOfferActiveStartTime = 0;
			mOfferActiveDuration = 0;
			mOfferSource = 0;
			mOfferSourceId = -1;  // -1 means not set
			mOfferLanguageKeys = new List<string>();
			mOfferDeviceFamilyTypes = new List<int>();
		}
		~SCOfferStore() {}

		public int GetOfferID()	{ return mOfferID; }
		public string GetOfferStoreID()	{ return mOfferStoreID; }
		public UInt32 GetOfferCoinsCount()	{ return mOfferCoinsCount; }
		public UInt32 GetOfferCashCount()	{ return mOfferCashCount; }
		public UInt32 GetOfferGoodiesCount()	{ return mOfferGoodiesCount; }
		public float GetOfferCost()	{ return mOfferCost; }
		public string GetOfferBoxName()	{ return mOfferBoxName; }

		public int GetOfferSource() { return mOfferSource;}

		public int GetOfferSourceId () { return mOfferSourceId;}

		public void SetOfferSource(int offerSource){ mOfferSource = offerSource;}

		public void SetOfferSourceId(int offerSourceId){ mOfferSourceId = offerSourceId; }

		public string GetOfferPackImage()	{ return mOfferPackImage; }
		public UInt32 GetOfferPackDiscount() { return mOfferPackDiscount;	} 
		public UInt32 GetOfferPackUnlockAtLevel() {	return mOfferUnlocksAt;	}
		public UInt32 GetOfferDuration() { return mOfferDuration; }
		public bool GetOfferShouldDisplay() { return mShouldDisplay; }
		public UInt32 GetOfferType() { return mOfferType; }
		public int GetOfferIdleDuration() { return mIdleDuration; }
		public bool GetOfferShouldLoop() { return mShouldLoop; }
		public string GetOfferSegmentID() { return mOfferSegmentID; }
		public double GetOfferActiveStartTime() { return mOfferActiveStartTime; }
		public int GetOfferActiveDuration() { return mOfferActiveDuration; }	

		/// <summary>
		/// Returns the live list, so any change a caller makes also changes what
		/// DoesLanguageKeyExist sees.
		/// </summary>
		public List<string> GetOfferLanguageKeys() { return mOfferLanguageKeys; }
		public bool DoesLanguageKeyExist(string inKey) { return mOfferLanguageKeys.Contains(inKey); }
		public List<int>  GetOfferDeviceFamilyType() {return mOfferDeviceFamilyTypes;}
		
		public bool DoesOfferExistsForFamilyType(int inDeviceType)
		{
			// if there are no device type filters than offer is configure for all devices.
			if(mOfferDeviceFamilyTypes.Count == 0)
				return true;
			return mOfferDeviceFamilyTypes.Contains(inDeviceType);
		}
		
		protected int mOfferID;
		protected string mOfferStoreID;
		protected UInt32 mOfferCoinsCount;
		protected UInt32 mOfferCashCount;
		protected UInt32 mOfferGoodiesCount;
		protected float mOfferCost;
		protected string mOfferBoxName;
		protected string mOfferPackImage;
		protected UInt32 mOfferPackDiscount;
		protected UInt32 mOfferUnlocksAt;
		protected UInt32 mOfferDuration;
		protected bool mShouldDisplay;
		protected UInt32 mOfferType;
		protected int mIdleDuration;
		protected bool mShouldLoop;
		protected string mOfferSegmentID;
		protected double mOfferActiveStartTime;
		protected int mOfferActiveDuration;
		protected int mOfferSource; // 0-server 1-everyplay	
		protected int mOfferSourceId;
		protected List<string> mOfferLanguageKeys; 
		protected List<int>   mOfferDeviceFamilyTypes; 			
		/// <summary>
		/// Does nothing on null input. Otherwise it resets the fields and then reads each key that
		/// is present, so absent keys leave the defaults. The exceptions are src and src_id, which
		/// are not reset here and keep whatever values they held before. String fields read with
		/// "as string" become null if the value is not a string.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue != null)
			{
				mOfferID = 0;
				mOfferStoreID = string.Empty;
				mOfferBoxName = string.Empty;
				mOfferCoinsCount = 0;
				mOfferCashCount = 0;
				mOfferGoodiesCount = 0;
				mOfferCost = 0.0f;
				mOfferPackDiscount = 0;
				mOfferPackImage = string.Empty;
				mOfferUnlocksAt = 0;
				mOfferDuration = 0;
				mShouldDisplay = false;
				mOfferType = 0;
				mIdleDuration = 0;
				mShouldLoop = false;
				mOfferSegmentID = string.Empty;
				mOfferActiveStartTime = 0;
				mOfferActiveDuration = 0;	
				mOfferLanguageKeys.Clear();
				mOfferDeviceFamilyTypes.Clear();
				
				if (inJsonValue.ContainsKey("id"))
				{
					mOfferID = Convert.ToInt32(inJsonValue["id"]);
				}
				if (inJsonValue.ContainsKey("product_id"))
				{
					mOfferStoreID = inJsonValue["product_id"] as string;
				}
				if (inJsonValue.ContainsKey("name"))
				{
					mOfferBoxName = inJsonValue["name"] as string;
				}
				if (inJsonValue.ContainsKey("coin_count"))
				{
					mOfferCoinsCount = Convert.ToUInt32(inJsonValue["coin_count"]);
				}
				if (inJsonValue.ContainsKey("cash_count"))
				{
					mOfferCashCount = Convert.ToUInt32(inJsonValue["cash_count"]);
				}
				if (inJsonValue.ContainsKey("goodies_count"))
				{
					mOfferGoodiesCount = Convert.ToUInt32(inJsonValue["goodies_count"]);
				}		
				if (inJsonValue.ContainsKey("price"))
				{
					mOfferCost = (float)Convert.ToDouble(inJsonValue["price"]);
				}
				if (inJsonValue.ContainsKey("disc"))
				{
					mOfferPackDiscount = Convert.ToUInt32(inJsonValue["disc"]);
				}
				if (inJsonValue.ContainsKey("img"))
				{
					mOfferPackImage = inJsonValue["img"] as string;
				}		
				if (inJsonValue.ContainsKey("unlocks_at"))
				{
					mOfferUnlocksAt = Convert.ToUInt32(inJsonValue["unlocks_at"]);
				}
				if (inJsonValue.ContainsKey("duration"))
				{
					mOfferDuration = Convert.ToUInt32(inJsonValue["duration"]);
				}
				if (inJsonValue.ContainsKey("display"))
				{
					// Any nonzero value counts as shown, so 1 and 2 both give true and 0 gives
					// false.
					mShouldDisplay = Convert.ToUInt32(inJsonValue["display"]) == 0 ? false : true;
				}
				if (inJsonValue.ContainsKey("type"))
				{
					mOfferType = Convert.ToUInt32(inJsonValue["type"]);
				}		
				if (inJsonValue.ContainsKey("idle_dur"))
				{
					mIdleDuration = Convert.ToInt32(inJsonValue["idle_dur"]);
				}
				if (inJsonValue.ContainsKey("shld_loop"))
				{
					mShouldLoop = Convert.ToUInt32(inJsonValue["shld_loop"]) == 0 ? false : true;
				}
				if (inJsonValue.ContainsKey("tar_id"))
				{
					mOfferSegmentID = inJsonValue["tar_id"] as string;
				}
				if (inJsonValue.ContainsKey("ds_t"))
				{
					mOfferActiveStartTime = Convert.ToDouble(inJsonValue["ds_t"]);
				}
				if (inJsonValue.ContainsKey("d_d"))
				{
					mOfferActiveDuration = Convert.ToInt32(inJsonValue["d_d"]);
				}
				if(inJsonValue.ContainsKey("src"))
				{
					mOfferSource = Convert.ToInt32(inJsonValue["src"]);
				}
				if(inJsonValue.ContainsKey("src_id"))
				{
					mOfferSourceId = Convert.ToInt32(inJsonValue["src_id"]);
				}
				
				mOfferLanguageKeys.Clear();				
				if (inJsonValue.ContainsKey("keys"))
				{
					List<object> keyslist = inJsonValue["keys"] as List<object>;
					for(int i=0;i<keyslist.Count;i++)
					{
                        mOfferLanguageKeys.Add(keyslist[i] as string);	
					}				
				}							
				// Each entry is converted to int. For example, [1, 3] lets only device types 1 and
				// 3 pass DoesOfferExistsForFamilyType, while a missing key leaves the list empty
				// and every type passes.
				if (inJsonValue.ContainsKey("d_ts"))
				{
					List<object> deviceFamilytypelist = inJsonValue["d_ts"] as List<object>;
					for(int i=0;i<deviceFamilytypelist.Count;i++)
					{
						DebugLog.Log("Device type d_ts"+Convert.ToInt32(deviceFamilytypelist[i]));
                        mOfferDeviceFamilyTypes.Add(Convert.ToInt32(deviceFamilytypelist[i]));	
					}				
				}				
			}
		}

		// Used by offers ios
		public void StartSaveToJSONWriter(Dictionary<string, object> inWriter)
		{

		}

		/// <summary>
		/// Uses Dictionary.Add, so the writer must not already contain any of these keys, or an
		/// ArgumentException is thrown. The key names match the ones InitFromJSON reads.
		/// </summary>
		public void SaveToJSONWriter(Dictionary<string, object> inWriter)
		{
			inWriter.Add("id", GetOfferID());
			inWriter.Add("product_id", GetOfferStoreID());
			inWriter.Add("name", GetOfferBoxName());
			inWriter.Add("coin_count", GetOfferCoinsCount());
			inWriter.Add("cash_count", GetOfferCashCount());
			inWriter.Add("goodies_count", GetOfferGoodiesCount());
			inWriter.Add("price", GetOfferCost());
			inWriter.Add("disc", GetOfferPackDiscount());
			inWriter.Add("img", GetOfferPackImage());
			inWriter.Add("unlocks_at", GetOfferPackUnlockAtLevel());
			inWriter.Add("duration", GetOfferDuration());
			// The flag is written as a bool, which Convert.ToUInt32 in InitFromJSON turns back
			// into 1 or 0.
			inWriter.Add("display", GetOfferShouldDisplay());
			inWriter.Add("type", GetOfferType());
			inWriter.Add("idle_dur", GetOfferIdleDuration());
			inWriter.Add("shld_loop", GetOfferShouldLoop());
			inWriter.Add("tar_id", GetOfferSegmentID());
			inWriter.Add("ds_t", GetOfferActiveStartTime());
			inWriter.Add("d_d", GetOfferActiveDuration());	
			inWriter.Add("src", GetOfferSource());
			inWriter.Add("src_id", GetOfferSourceId());

			// The lists are copied into new arrays, so the writer holds a snapshot rather than the
			// offer's live lists.
			List<string> languageKeys = new List<string>();
			foreach(string key in mOfferLanguageKeys)
                languageKeys.Add(key);			
			inWriter.Add("keys", languageKeys.ToArray());

			List<int> types = new List<int>();
			foreach(int type in mOfferDeviceFamilyTypes)
                types.Add(type);			
			inWriter.Add("d_ts", types.ToArray());
		}

		public void EndSaveToJSONWriter(Dictionary<string, object> inWriter)
		{

		}

		public void OverrideSwrveABTestValuesForOfferStore()
		{
		}

		/// <summary>
		/// Copies every field from inOfferInfo except mOfferSource and mOfferSourceId, which stay
		/// as they were.
		/// </summary>
		public void SetOfferInfo(SCOfferStore inOfferInfo)
		{
			mOfferID = inOfferInfo.GetOfferID();
			mOfferStoreID = inOfferInfo.GetOfferStoreID();

			mOfferCoinsCount = inOfferInfo.GetOfferCoinsCount();
			mOfferCashCount = inOfferInfo.GetOfferCashCount();
			mOfferGoodiesCount = inOfferInfo.GetOfferGoodiesCount();

			mOfferCost = inOfferInfo.GetOfferCost();

			mOfferBoxName = inOfferInfo.GetOfferBoxName();
			mOfferPackImage = inOfferInfo.GetOfferPackImage();

			mOfferPackDiscount = inOfferInfo.GetOfferPackDiscount();
			mOfferUnlocksAt = inOfferInfo.GetOfferPackUnlockAtLevel();
			mOfferDuration = inOfferInfo.GetOfferDuration();

			mShouldDisplay = inOfferInfo.GetOfferShouldDisplay();
			mOfferType = inOfferInfo.GetOfferType();

			mIdleDuration = inOfferInfo.GetOfferIdleDuration();
			mShouldLoop = inOfferInfo.GetOfferShouldLoop();
			
			mOfferSegmentID = inOfferInfo.GetOfferSegmentID();
			mOfferActiveStartTime = inOfferInfo.GetOfferActiveStartTime();
			mOfferActiveDuration = inOfferInfo.GetOfferActiveDuration();

			// Clear empties the old list object itself, so a reference handed out by an earlier
			// GetOfferLanguageKeys call also becomes empty. The new list is a copy, independent of
			// inOfferInfo's list.
			mOfferLanguageKeys.Clear();
            mOfferLanguageKeys = new List<string>(inOfferInfo.GetOfferLanguageKeys());	
			
			mOfferDeviceFamilyTypes.Clear();
            mOfferDeviceFamilyTypes = new List<int>(inOfferInfo.GetOfferDeviceFamilyType());				

		}

		// no cash, coins, goodies - 0, cash - 1, coins - 2,goodies
		public int GetOfferRewardType()
		{
			// Only the first nonzero count decides the type. For example, cash 10 with coins 500
			// gives 1, and coins 0 with goodies 3 gives 3.
			int rewardType = 0;
			if(GetOfferCashCount() > 0)
				rewardType = 1;
			else if(GetOfferCoinsCount() > 0)
				rewardType = 2;
			else if(GetOfferGoodiesCount() > 0)
				rewardType = 3;
			return rewardType;			
		}
		
		public float GetOfferOriginalCost()
		{
			// Undoes the percentage discount. For example, price 4.99 with disc 50 gives
			// 4.99*100/50 = 9.98, and disc 0 returns the price unchanged. At disc 100 the divisor
			// is zero, so the float result is infinity.
			float originalCost = GetOfferCost()*100/((100.0f-(float)GetOfferPackDiscount())*1.0f);
			return originalCost;		
		}
		
		public string GetOfferRewardDescription()
		{
			// Follows the same precedence as GetOfferRewardType, so a combo offer describes only
			// one category, and an offer with no rewards gives an empty string.
			string rewardString = string.Empty;
			if(GetOfferCashCount() > 0)
				rewardString = GetOfferCashCount()+ " "+CLocalizationManager.Instance().GetLocalizedStringForKey("CASH");
			else if(GetOfferCoinsCount() > 0)
				rewardString = GetOfferCoinsCount()+ " "+CLocalizationManager.Instance().GetLocalizedStringForKey("COINS");
			else if(GetOfferGoodiesCount() > 0)
				rewardString = GetOfferGoodiesCount()+ " "+CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_HEAD");
			
			return rewardString;
		}
		
		public string GetOfferCostString()
		{
		    // Uses the float's default formatting for the current culture, so 5 becomes "$ 5" with
		    // no fixed decimals.
		    return string.Format("$ {0}", GetOfferCost());
		}
		
		public string GetOfferOriginalCostString()
		{
		    return string.Format("$ {0}", GetOfferOriginalCost());
		}
		
		public bool IsComboOffer()
		{
			// Counts how many of the three counts are nonzero. For example, cash 10 and coins 200
			// gives 2, which makes it a combo.
			int noOfRewardTypes = ((GetOfferCashCount() > 0) ? 1 : 0) + ((GetOfferCoinsCount() > 0) ? 1 : 0) + ((GetOfferGoodiesCount() > 0) ? 1 : 0);
            return noOfRewardTypes > 1;
		}

		public bool IsActive()
		{
			bool bActive = true;
			// The window is checked only when both the start time and the duration are positive; a
			// zero for either leaves the offer always active.
			if (GetOfferActiveStartTime() > 0 && GetOfferActiveDuration() > 0)
			{
			    double currTime = SCGameTimeManager.Instance().GetCurrentTime();
				double activeTime = SCUtilities.GetLocalTime(GetOfferActiveStartTime());
				// Both ends are inclusive and the duration is added directly to the converted
				// start. For example, start 1000 and duration 3600 give active from 1000 through
				// 4600.
				if (activeTime <= currTime && currTime <= (activeTime + GetOfferActiveDuration()))
					bActive = true;
				else
					bActive = false;
			}
			return bActive;
		}
	};
}
