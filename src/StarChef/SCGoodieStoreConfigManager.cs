using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The goodies packs of the in-app store, read from the "goodie_store" list of the inapp_details bundle, in
	/// the order the bundle lists them.
	/// </summary>
	public class SCGoodieStoreConfigManager
	{
		private static SCGoodieStoreConfigManager _instance;
		protected List<string> mPackIds = new List<string>();
		protected Dictionary<string, SCGoodieStore> mPacks = new Dictionary<string, SCGoodieStore>();

		public static SCGoodieStoreConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCGoodieStoreConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mPackIds.Clear();
			mPacks.Clear();
			foreach (Dictionary<string, object> entry in SCEconomyJSON.GetList(inJsonValue, "goodie_store"))
			{
				SCGoodieStore pack = new SCGoodieStore();
				pack.InitFromJSON(entry);
				if (!mPacks.ContainsKey(pack.GetGoodieStoreID()))
				{
					mPackIds.Add(pack.GetGoodieStoreID());
					mPacks.Add(pack.GetGoodieStoreID(), pack);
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
		public SCGoodieStore GetGoodieStoreDetailsForID(string inPackId)
		{
			SCGoodieStore pack = null;
			if (inPackId != null)
			{
				mPacks.TryGetValue(inPackId, out pack);
			}
			return pack;
		}
	}
}
