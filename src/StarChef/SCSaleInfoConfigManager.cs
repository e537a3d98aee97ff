/*
 * LoadFromJson puts four new lists in place on each call, so a reload replaces the earlier config
 * and does not merge with it. Every lookup by segment goes through GetSaleInfo, which scans the
 * matching list once. The duration and frequency getters read one field of that result and never
 * get null.
 */
using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Sales of appliances and decoratives, per in-app segment group, from the "appl_sales" and
	/// "deco_sales" lists of the inapp_details bundle: how often a sale starts, how long it lasts,
	/// its discount range, and the entity ids that go on sale ("appl_sale_ids", "deco_sale_ids").
	/// A segment with no entry uses segment 0.
	/// </summary>
	public class SCSaleInfoConfigManager
	{
		private static SCSaleInfoConfigManager _instance;
		protected List<SCOfferSaleInfo> mApplianceSaleInfos = new List<SCOfferSaleInfo>();
		protected List<SCOfferSaleInfo> mDecorativeSaleInfos = new List<SCOfferSaleInfo>();
		protected List<int> mApplianceSaleIds = new List<int>();
		protected List<int> mDecorativeSaleIds = new List<int>();

		public static SCSaleInfoConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCSaleInfoConfigManager();
				}
				return _instance;
			}
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mApplianceSaleInfos = ReadSaleInfos(inJsonValue, "appl_sales");
			mDecorativeSaleInfos = ReadSaleInfos(inJsonValue, "deco_sales");
			mApplianceSaleIds = SCEconomyJSON.GetIntList(inJsonValue, "appl_sale_ids");
			mDecorativeSaleIds = SCEconomyJSON.GetIntList(inJsonValue, "deco_sale_ids");
		}

		protected List<SCOfferSaleInfo> ReadSaleInfos(Dictionary<string, object> inJsonValue, string inKey)
		{
			List<SCOfferSaleInfo> infos = new List<SCOfferSaleInfo>();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, inKey))
			{
				SCOfferSaleInfo info = new SCOfferSaleInfo();
				info.mSaleSeg = SCEconomyJSON.GetInt(entry, "seg");
				info.mSaleFreq = SCEconomyJSON.GetInt(entry, "freq");
				info.mSaleDur = SCEconomyJSON.GetInt(entry, "dur");
				info.mSaleMinPerc = SCEconomyJSON.GetInt(entry, "min");
				info.mSaleMaxPerc = SCEconomyJSON.GetInt(entry, "max");
				infos.Add(info);
			}
			return infos;
		}

		public SCOfferSaleInfo GetApplSaleInfoForSegment(int inSegment) { return GetSaleInfo(mApplianceSaleInfos, inSegment); }
		public SCOfferSaleInfo GetDecoSaleInfoForSegment(int inSegment) { return GetSaleInfo(mDecorativeSaleInfos, inSegment); }
		public List<int> GetApplianceSaleIds() { return mApplianceSaleIds; }
		public List<int> GetDecorativeSaleIds() { return mDecorativeSaleIds; }

		/// <summary>
		/// Each of these four getters repeats the segment scan on every call.
		/// </summary>
		public int GetApplDuraForSegment(int inSegment) { return GetApplSaleInfoForSegment(inSegment).mSaleDur; }
		public int GetApplFreqForSegment(int inSegment) { return GetApplSaleInfoForSegment(inSegment).mSaleFreq; }
		public int GetDecoDuraForSegment(int inSegment) { return GetDecoSaleInfoForSegment(inSegment).mSaleDur; }
		public int GetDecoFreqForSegment(int inSegment) { return GetDecoSaleInfoForSegment(inSegment).mSaleFreq; }

		/// <summary>
		/// Returns the first entry whose segment equals inSegment. Otherwise it returns the last
		/// segment-0 entry in the list, or the new default object. With segments [0, 3, 5]: asking
		/// for 5 returns the third entry; asking for 2 scans the whole list and returns the
		/// segment-0 entry; asking for 0 returns the first segment-0 entry through the exact-match
		/// branch. An empty list returns the default.
		/// </summary>
		protected SCOfferSaleInfo GetSaleInfo(List<SCOfferSaleInfo> inInfos, int inSegment)
		{
			// Made before the loop, so a list with neither a match nor a segment-0 entry still
			// yields an object rather than null.
			SCOfferSaleInfo fallback = new SCOfferSaleInfo();
			foreach (SCOfferSaleInfo info in inInfos)
			{
				if (info.mSaleSeg == inSegment)
				{
					return info;
				}
				if (info.mSaleSeg == 0)
				{
					fallback = info;
				}
			}
			return fallback;
		}
	}
}
