using System;
using System.Collections.Generic;
using Prime31;

namespace StarChef
{
	/// <summary>
	/// The Play in Luxury subscription: its benefits (value and description key of each
	/// PlayInLuxuryBenifitType, the "pil" part of the inapp_details bundle), which count only
	/// while the store reports the subscription product as bought.
	/// </summary>
	public class SCPlayInLuxuryManager
	{
		private static SCPlayInLuxuryManager _instance;
		protected string mProductId = string.Empty;
		protected Dictionary<int, int> mBenefitValues = new Dictionary<int, int>();
		protected Dictionary<int, string> mBenefitDescKeys = new Dictionary<int, string>();

		public static SCPlayInLuxuryManager Instance()
		{
			if (_instance == null)
			{
				_instance = new SCPlayInLuxuryManager();
			}
			return _instance;
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			Dictionary<string, object> pil = null;
			if (inJsonValue != null && inJsonValue.ContainsKey("pil"))
			{
				pil = inJsonValue["pil"] as Dictionary<string, object>;
			}
			mProductId = SCEconomyJSON.GetString(pil, "product_id");
			mBenefitValues.Clear();
			mBenefitDescKeys.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(pil, "benefits"))
			{
				int type = SCEconomyJSON.GetInt(entry, "type");
				mBenefitValues[type] = SCEconomyJSON.GetInt(entry, "value");
				mBenefitDescKeys[type] = SCEconomyJSON.GetString(entry, "desc");
			}
		}

		/// <summary>
		/// True only when the store's purchase list holds the subscription product as bought.
		/// </summary>
		public bool IsSubscriptionActive()
		{
			if (mProductId.Length == 0 || !IAP.m_receivedProductList)
			{
				return false;
			}
			foreach (GooglePurchase purchase in IAP.androidPurchasedItems)
			{
				if (purchase.productId == mProductId && purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
				{
					return true;
				}
			}
			return false;
		}

		public int GetBenifitValueForBenifitType(PlayInLuxuryBenifitType inType)
		{
			int value;
			return mBenefitValues.TryGetValue((int)inType, out value) ? value : 0;
		}

		public string GetDescForBenifitType(PlayInLuxuryBenifitType inType)
		{
			string key;
			return mBenefitDescKeys.TryGetValue((int)inType, out key) ? CLocalizationManager.Instance().GetLocalizedStringForKey(key) : string.Empty;
		}
	}
}
