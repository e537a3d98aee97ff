using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef store settings of the chef_store_info bundle ("chef_store"): how many sale slots a
	/// player starts with, and the cash that unlocks another.
	/// </summary>
	public class SCChefStoreConfigManager
	{
		private static SCChefStoreConfigManager _instance;
		protected int mInitialUnlockedSlotCount;
		protected int mSlotUnlockCash;

		public static SCChefStoreConfigManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCChefStoreConfigManager();
				}
				return _instance;
			}
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			Dictionary<string, object> chefStore = null;
			if (inJsonValue != null && inJsonValue.ContainsKey("chef_store"))
			{
				chefStore = inJsonValue["chef_store"] as Dictionary<string, object>;
			}
			mInitialUnlockedSlotCount = SCEconomyJSON.GetInt(chefStore, "init_slots");
			mSlotUnlockCash = SCEconomyJSON.GetInt(chefStore, "slot_cash");
		}

		public int GetInitialUnlockedSlotCount() { return mInitialUnlockedSlotCount; }
		public int GetSlotUnlockCash() { return mSlotUnlockCash; }
	}
}
