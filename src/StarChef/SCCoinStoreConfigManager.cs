using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The coin packs of the in-app store, read from the "coin_store" list of the inapp_details bundle, in
	/// the order the bundle lists them.
	/// </summary>
	public class SCCoinStoreConfigManager
	{
		private static SCCoinStoreConfigManager _instance;
		protected List<string> mPackIds = new List<string>();
		protected Dictionary<string, SCCoinStore> mPacks = new Dictionary<string, SCCoinStore>();

		public static SCCoinStoreConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCCoinStoreConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mPackIds.Clear();
			mPacks.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "coin_store"))
			{
				SCCoinStore pack = new SCCoinStore();
				pack.InitFromJSON(entry);
				if (!mPacks.ContainsKey(pack.GetCoinStoreID()))
				{
					mPackIds.Add(pack.GetCoinStoreID());
					mPacks.Add(pack.GetCoinStoreID(), pack);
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
		public SCCoinStore GetCoinStoreDetailsForID(string inPackId)
		{
			SCCoinStore pack = null;
			if (inPackId != null)
			{
				mPacks.TryGetValue(inPackId, out pack);
			}
			return pack;
		}
	}
}
