using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The cash packs of the in-app store, read from the "cash_store" list of the inapp_details bundle, in
	/// the order the bundle lists them.
	/// </summary>
	public class SCCashStoreConfigManager
	{
		private static SCCashStoreConfigManager _instance;
		protected List<string> mPackIds = new List<string>();
		protected Dictionary<string, SCCashStore> mPacks = new Dictionary<string, SCCashStore>();

		public static SCCashStoreConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCCashStoreConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mPackIds.Clear();
			mPacks.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "cash_store"))
			{
				SCCashStore pack = new SCCashStore();
				pack.InitFromJSON(entry);
				if (!mPacks.ContainsKey(pack.GetCashStoreID()))
				{
					mPackIds.Add(pack.GetCashStoreID());
					mPacks.Add(pack.GetCashStoreID(), pack);
				}
			}
		}

		public List<string> GetAvailablePackIds()
		{
			return mPackIds;
		}

		/// <summary>
		/// Null for an id the bundle does not list.
		/// </summary>
		public SCCashStore GetCashStoreDetailsForID(string inPackId)
		{
			SCCashStore pack = null;
			if (inPackId != null)
			{
				mPacks.TryGetValue(inPackId, out pack);
			}
			return pack;
		}
	}
}
