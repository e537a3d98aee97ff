using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef hats packs of the in-app store, read from the "chef_hats_store" list of the inapp_details bundle, in
	/// the order the bundle lists them.
	/// </summary>
	public class SCChefHatsStoreConfigManager
	{
		private static SCChefHatsStoreConfigManager _instance;
		protected List<string> mPackIds = new List<string>();
		protected Dictionary<string, SCChefHatsStore> mPacks = new Dictionary<string, SCChefHatsStore>();

		public static SCChefHatsStoreConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCChefHatsStoreConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mPackIds.Clear();
			mPacks.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "chef_hats_store"))
			{
				SCChefHatsStore pack = new SCChefHatsStore();
				pack.InitFromJSON(entry);
				if (!mPacks.ContainsKey(pack.GetChefHatsStoreID()))
				{
					mPackIds.Add(pack.GetChefHatsStoreID());
					mPacks.Add(pack.GetChefHatsStoreID(), pack);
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
		public SCChefHatsStore GetChefHatsStoreDetailsForID(string inPackId)
		{
			SCChefHatsStore pack = null;
			if (inPackId != null)
			{
				mPacks.TryGetValue(inPackId, out pack);
			}
			return pack;
		}
	}
}
