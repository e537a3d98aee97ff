using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Sales on appliances and decoratives. A sale puts the configured entities of its kind on
	/// sale, each at a discount drawn from the segment's range, for the segment's duration; when
	/// it ends, the next can start once the segment's frequency has passed. The discounts and
	/// times are kept in SCUserDetailsManager.
	/// </summary>
	public class SCSalesManager
	{
		private static SCSalesManager _instance;

		public static SCSalesManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCSalesManager();
				}
				return _instance;
			}
		}

		protected int GetSegment()
		{
			return SCGameConfigManager.Instance().GetInAppSegGroupId();
		}

		/// <summary>
		/// Starts a sale of each kind that has none running and whose wait has passed.
		/// </summary>
		public void InitializeAllOffers()
		{
			StartApplianceSale(false);
			StartDecorativeSale(false);
		}

		/// <summary>
		/// A special occasion sale: as InitializeAllOffers, every item at the top discount.
		/// </summary>
		public void InitializeSplOccationOffers()
		{
			StartApplianceSale(true);
			StartDecorativeSale(true);
		}

		protected void StartApplianceSale(bool inTopDiscount)
		{
			SCUserDetailsManager user = SCUserDetailsManager.Instance;
			SCOfferSaleInfo info = SCSaleInfoConfigManager.Instance.GetApplSaleInfoForSegment(GetSegment());
			if (StartSale(user.GetApplianceOfferInfoList(), SCSaleInfoConfigManager.Instance.GetApplianceSaleIds(), info,
				user.GetApplianceFreqStartTime(), inTopDiscount))
			{
				user.SetApplianceOfferStartTime(SCGameTimeManager.Instance().GetCurrentTime());
				user.SetApplianceOfferSegId(GetSegment());
				user.SetApplianceOfferDuration(info.mSaleDur);
			}
		}

		protected void StartDecorativeSale(bool inTopDiscount)
		{
			SCUserDetailsManager user = SCUserDetailsManager.Instance;
			SCOfferSaleInfo info = SCSaleInfoConfigManager.Instance.GetDecoSaleInfoForSegment(GetSegment());
			if (StartSale(user.GetDecorativeOfferInfoList(), SCSaleInfoConfigManager.Instance.GetDecorativeSaleIds(), info,
				user.GetDecorativeFreqStartTime(), inTopDiscount))
			{
				user.SetDecorativeOfferStartTime(SCGameTimeManager.Instance().GetCurrentTime());
				user.SetDecorativeOfferSegId(GetSegment());
				user.SetDecorativeOfferDuration(info.mSaleDur);
			}
		}

		/// <summary>
		/// Fills ioOffers (entity id to discount percent) when it is empty, the sale lasts, and
		/// the wait since inFreqStartTime has passed. True when a sale started.
		/// </summary>
		protected bool StartSale(Dictionary<int, int> ioOffers, List<int> inIds, SCOfferSaleInfo inInfo, double inFreqStartTime, bool inTopDiscount)
		{
			double now = SCGameTimeManager.Instance().GetCurrentTime();
			if (ioOffers.Count > 0 || inIds.Count == 0 || inInfo.mSaleDur <= 0
				|| (inFreqStartTime > 0 && now < inFreqStartTime + inInfo.mSaleFreq))
			{
				return false;
			}
			foreach (int id in inIds)
			{
				ioOffers[id] = inTopDiscount ? inInfo.mSaleMaxPerc : UnityEngine.Random.Range(inInfo.mSaleMinPerc, inInfo.mSaleMaxPerc + 1);
			}
			return true;
		}

		public bool HasAnyOffersForAppliances()
		{
			return SCUserDetailsManager.Instance.GetApplianceOfferInfoList().Count > 0;
		}

		public bool HasAnyOffersForDecorative()
		{
			return SCUserDetailsManager.Instance.GetDecorativeOfferInfoList().Count > 0;
		}

		public bool HasAnyOffersForApplianceWithId(int inEntityId)
		{
			return SCUserDetailsManager.Instance.GetApplianceOfferInfoList().ContainsKey(inEntityId);
		}

		public bool HasAnyOffersForDecorativeWithId(int inEntityId)
		{
			return SCUserDetailsManager.Instance.GetDecorativeOfferInfoList().ContainsKey(inEntityId);
		}

		/// <summary>
		/// The discount percent of the entity; 0 when it is not on sale.
		/// </summary>
		public int GetOfferPercentForApplianceWithId(int inEntityId)
		{
			int percent;
			return SCUserDetailsManager.Instance.GetApplianceOfferInfoList().TryGetValue(inEntityId, out percent) ? percent : 0;
		}

		public int GetOfferPercentForDecorativeWithId(int inEntityId)
		{
			int percent;
			return SCUserDetailsManager.Instance.GetDecorativeOfferInfoList().TryGetValue(inEntityId, out percent) ? percent : 0;
		}

		/// <summary>
		/// Ends the sale of one appliance (it was bought at the discount).
		/// </summary>
		public void RemoveApplianceOfferWithId(int inEntityId)
		{
			SCUserDetailsManager.Instance.GetApplianceOfferInfoList().Remove(inEntityId);
		}

		/// <summary>
		/// Ends the appliance sale; the wait for the next starts now.
		/// </summary>
		public void RemoveAllApplianceOffers()
		{
			SCUserDetailsManager.Instance.GetApplianceOfferInfoList().Clear();
			SCUserDetailsManager.Instance.SetApplianceFreqStartTime(SCGameTimeManager.Instance().GetCurrentTime());
		}

		public void RemoveAllDecorativeOffers()
		{
			SCUserDetailsManager.Instance.GetDecorativeOfferInfoList().Clear();
			SCUserDetailsManager.Instance.SetDecorativeFreqStartTime(SCGameTimeManager.Instance().GetCurrentTime());
		}

		/// <summary>
		/// The wait is over: the next InitializeAllOffers may start an appliance sale.
		/// </summary>
		public void ResetApplianceOfferFreq()
		{
			SCUserDetailsManager.Instance.SetApplianceFreqStartTime(0);
		}

		public void ResetDecorativeOfferFreq()
		{
			SCUserDetailsManager.Instance.SetDecorativeFreqStartTime(0);
		}

		/// <summary>
		/// Reminds the player before a running sale ends, an hour before or at once when less is
		/// left, when the reminder text has a translation.
		/// </summary>
		public void AddAnyOfferSalesNotification()
		{
			if (!HasAnyOffersForAppliances() && !HasAnyOffersForDecorative())
			{
				return;
			}
			string message = CLocalizationManager.Instance().GetLocalizedStringForKey("LOC_NOTI_SALE_END");
			if (message == "LOC_NOTI_SALE_END")
			{
				return;
			}
			double now = SCGameTimeManager.Instance().GetCurrentTime();
			double end = HasAnyOffersForAppliances()
				? SCUserDetailsManager.Instance.GetApplianceOfferStartTime() + SCSaleInfoConfigManager.Instance.GetApplDuraForSegment(GetSegment())
				: SCUserDetailsManager.Instance.GetDecorativeOfferStartTime() + SCSaleInfoConfigManager.Instance.GetDecoDuraForSegment(GetSegment());
			int delay = (int)Math.Max(0, end - now - 3600);
			if (end > now)
			{
				SCLocalNotificationManager.Instance.GenerateLocalNotification(message, delay, 0);
			}
		}
	}
}
