using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The tables and appliances of the restaurant: which are placed, which table has guests,
	/// which chef works at which appliance. While not paused, each free table is given a party of
	/// customers, as many as its chairs at most, every kCustomerSpawnInterval seconds. The chef
	/// associations are saved with the profile under "tables_info".
	/// </summary>
	public class SCRestaurentManager
	{
		private const float kCustomerSpawnInterval = 5.0f;

		private static SCRestaurentManager _instance;

		private List<uint> mTables = new List<uint>();
		private List<uint> mOccupiedTables = new List<uint>();
		private List<uint> mAppliances = new List<uint>();
		private Dictionary<uint, int> mChefAssociations = new Dictionary<uint, int>();
		private bool mIsPaused;
		private float mSpawnAccum;
		private bool mIsDataUpdated;
		private bool mIsSentToServer;
		private double mUpdateToken;

		public static SCRestaurentManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCRestaurentManager();
				}
				return _instance;
			}
		}

		public void DeleteInstance()
		{
			_instance = null;
		}

		public bool GetIsPaused()
		{
			return mIsPaused;
		}

		public void SetIsPaused(bool inIsPaused)
		{
			mIsPaused = inIsPaused;
		}

		// ---- tables ----

		public void RegisterTable(uint inTableID)
		{
			if (!mTables.Contains(inTableID))
			{
				mTables.Add(inTableID);
			}
		}

		public void UnregisterTable(uint inTableID)
		{
			mTables.Remove(inTableID);
			mOccupiedTables.Remove(inTableID);
		}

		public List<uint> GetRegisteredTables()
		{
			return mTables;
		}

		private static bool IsGardenTable(uint inTableID)
		{
			SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);
			return table != null && table.GetGameEntityRef() != null
				&& table.GetGameEntityRef().GetEntitySubType() == (uint)SCGameEntityDataReader.eSCTableSubTypes.eSCTableSubTypeGarden;
		}

		public int GetRegisteredRestaurantTables()
		{
			return mTables.FindAll(t => !IsGardenTable(t)).Count;
		}

		public int GetRegisteredGardenRestaurantTables()
		{
			return mTables.FindAll(t => IsGardenTable(t)).Count;
		}

		/// <summary>The first restaurant table whose points wait to be collected, or 0.</summary>
		public uint GetRegisteredRestaurantTableWithPoints()
		{
			foreach (uint tableID in mTables)
			{
				SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(tableID);
				if (table != null && table.PointsNeedToBeCollected() && !IsGardenTable(tableID))
				{
					return tableID;
				}
			}
			return 0;
		}

		/// <summary>A customer reached its table: the table counts as occupied.</summary>
		public void CustomerEnteredToTheTable(uint inCustomerID)
		{
			SCCharacterObject customer = SCGameObjectManager.Instance.GetGameObjectFromId(inCustomerID) as SCCharacterObject;
			if (customer != null && !mOccupiedTables.Contains(customer.GetTableID()))
			{
				mOccupiedTables.Add(customer.GetTableID());
			}
		}

		public void CustomerExitedFromTable(uint inTableID)
		{
			mOccupiedTables.Remove(inTableID);
		}

		private bool IsTableFree(uint inTableID)
		{
			SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);
			return table != null && !mOccupiedTables.Contains(inTableID) && !table.IsReserved()
				&& table.GetCustomersInArea().Count == 0 && table.GetTableOrder() == null && !table.PointsNeedToBeCollected();
		}

		/// <summary>Sends a party of customers to the first free table every kCustomerSpawnInterval seconds.</summary>
		public void UpdateRestaurent(float inDelta)
		{
			if (mIsPaused)
			{
				return;
			}
			mSpawnAccum += inDelta;
			if (mSpawnAccum < kCustomerSpawnInterval)
			{
				return;
			}
			mSpawnAccum = 0;
			foreach (uint tableID in mTables)
			{
				// A party is two customers at least, each at a chair of the table.
				uint chairs = IsTableFree(tableID) ? (uint)SCGameObjectManager.Instance.GetGameObjectFromId(tableID).GetSubObjects().Count : 0;
				if (chairs >= 2)
				{
					SCGameObjectManager.Instance.GetGameObjectFromId(tableID).ReserveForCustomer();
					SCCustomerManager.Instance.SpawnNewCustomerGroup(tableID, chairs);
					break;
				}
			}
		}

		/// <summary>Tables that hold guests but have no order get one.</summary>
		public void PlaceAnyMissingOrders()
		{
			foreach (uint tableID in mTables)
			{
				SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(tableID);
				if (table != null && table.GetCustomersInArea().Count > 0 && table.GetTableOrder() == null)
				{
					if (IsGardenTable(tableID))
					{
						SCOrderManager.Instance.GenerateOrderForGardenTable(tableID);
					}
					else
					{
						SCOrderManager.Instance.GenerateOrderForTable(tableID);
					}
				}
			}
		}

		/// <summary>An order of a recipe the player has not unlocked yet is ordered anew.</summary>
		public void CheckForLockedRecipesInOrders()
		{
			uint level = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			foreach (uint tableID in mTables)
			{
				SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(tableID);
				SCOrder order = (table != null) ? table.GetTableOrder() as SCOrder : null;
				if (order == null)
				{
					continue;
				}
				foreach (SCDeliverableItem details in order.GetOrderDetails())
				{
					SCGameEntity recipe = SCGameEntityManager.Instance.GetGameEntity(details.mRecipeID);
					if (recipe != null && recipe.GetUnlockLevel() > level)
					{
						SCOrderManager.Instance.RemoveOrderOfTable(tableID);
						SCOrderManager.Instance.GenerateOrderForTable(tableID);
						break;
					}
				}
			}
		}

		// ---- appliances ----

		public void RegisterAppliance(uint inApplianceID)
		{
			if (!mAppliances.Contains(inApplianceID))
			{
				mAppliances.Add(inApplianceID);
			}
		}

		private SCCookingStationObject GetAppliance(uint inApplianceID)
		{
			return SCGameObjectManager.Instance.GetGameObjectFromId(inApplianceID) as SCCookingStationObject;
		}

		public void CheckAndUnlockApplianceSlots()
		{
			foreach (uint applianceID in mAppliances)
			{
				SCCookingStationObject appliance = GetAppliance(applianceID);
				if (appliance != null)
				{
					appliance.CheckAndUnlockSlots();
				}
			}
		}

		/// <summary>Appliances that have a chef keep cooking.</summary>
		public void SetAppliancesAsWorking()
		{
			foreach (uint applianceID in mAppliances)
			{
				SCCookingStationObject appliance = GetAppliance(applianceID);
				if (appliance != null && GetChefAssociationFor(applianceID) > 1)
				{
					appliance.SetAsAlwaysCooking();
				}
			}
		}

		/// <summary>
		/// A chef (entity id) is put to work at an appliance, where it stands; inIsNew marks a change the
		/// profile must save. A loaded one stands there once the whole game is loaded (LoadSavedTablesInfo).
		/// </summary>
		public void AssociateChefForAppliance(uint inChefEntityID, uint inApplianceID, bool inIsNew)
		{
			mChefAssociations[inApplianceID] = (int)inChefEntityID;
			if (inIsNew)
			{
				SpawnChefAt(inApplianceID);
				mIsDataUpdated = true;
			}
		}

		/// <summary>The chef associated with a registered appliance that has none standing there comes to it.</summary>
		private void SpawnChefAt(uint inApplianceID)
		{
			SCCookingStationObject appliance = mAppliances.Contains(inApplianceID) ? GetAppliance(inApplianceID) : null;
			if (appliance != null && appliance.GetAssociatedChef() == null && GetChefAssociationFor(inApplianceID) > 0)
			{
				SCChefManager.Instance.SpawnNewChefForAppliance(GetChefAssociationFor(inApplianceID), appliance);
			}
		}

		/// <summary>The chef entity id of an appliance, or 0.</summary>
		public int GetChefAssociationFor(uint inApplianceID)
		{
			int chefEntityID;
			return mChefAssociations.TryGetValue(inApplianceID, out chefEntityID) ? chefEntityID : 0;
		}

		public bool IsAssociatedApplianceCooking(SCCharacterObject inChef)
		{
			foreach (uint applianceID in mAppliances)
			{
				SCCookingStationObject appliance = GetAppliance(applianceID);
				if (appliance != null && appliance.GetAssociatedChef() == inChef)
				{
					return appliance.IsCooking();
				}
			}
			return false;
		}

		/// <summary>An appliance that has no line cook yet, or the one this cook has; 0 when none.</summary>
		public uint GetFreeApplianceForLineCook(uint inLineCookID)
		{
			foreach (uint applianceID in mAppliances)
			{
				SCCookingStationObject appliance = GetAppliance(applianceID);
				if (appliance == null)
				{
					continue;
				}
				SCCharacterObject lineCook = appliance.GetAssociatedLineCook();
				if (lineCook == null || lineCook.GetObjectID() == inLineCookID)
				{
					return applianceID;
				}
			}
			return 0;
		}

		// ---- save and load ----

		public void SaveTablesInfoToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			if (mIsDataUpdated || mIsSentToServer || inOnlyUpdated == false)
			{
				Dictionary<string, object> chefs = new Dictionary<string, object>();
				foreach (KeyValuePair<uint, int> association in mChefAssociations)
				{
					chefs[association.Key.ToString()] = association.Value;
				}
				Dictionary<string, object> tablesInfo = new Dictionary<string, object>();
				tablesInfo["chefs"] = chefs;
				inWriter["tables_info"] = tablesInfo;
				inWriter["tables_cnt"] = mTables.Count;
				mIsDataUpdated = false;
				mIsSentToServer = true;
				mUpdateToken = inToken;
			}
		}

		public void UpdatedToServer(double inToken)
		{
			if (mIsSentToServer == true && (int)inToken == (int)mUpdateToken)
			{
				mIsSentToServer = false;
			}
		}

		public void LoadSavedTablesInfo(Dictionary<string, object> inJson)
		{
			object value;
			object chefs;
			if (inJson != null && inJson.TryGetValue("tables_info", out value) && value is Dictionary<string, object>
				&& ((Dictionary<string, object>)value).TryGetValue("chefs", out chefs) && chefs is Dictionary<string, object>)
			{
				foreach (KeyValuePair<string, object> association in (Dictionary<string, object>)chefs)
				{
					mChefAssociations[uint.Parse(association.Key)] = Convert.ToInt32(association.Value);
				}
			}
			// The chefs come after the objects: one made while they load would take the id of a
			// saved object loaded after it, which then takes its place.
			foreach (uint applianceID in mAppliances)
			{
				SpawnChefAt(applianceID);
			}
		}
	}
}
