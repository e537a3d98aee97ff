using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The waiters and the tables waiting for them: a table whose guests sat down waits for its
	/// order to be taken, a table whose order is cooked waits to be served, a table left with
	/// dirty dishes waits to be cleaned (by a cleaner when there is one). Each update gives the
	/// next table to a waiter with nothing to do, serving first.
	/// </summary>
	public class SCWaiterManager : SCStaffManager
	{
		private static SCWaiterManager _instance;

		private List<uint> mTablesToAttend = new List<uint>();
		private List<uint> mTablesToServe = new List<uint>();
		private List<uint> mTablesToClean = new List<uint>();

		public static SCWaiterManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCWaiterManager();
				}
				return _instance;
			}
		}

		public void DeleteInstance()
		{
			_instance = null;
		}

		private static CPoint GetWaiterPosition(uint inEntityID)
		{
			if (inEntityID == (uint)SCGameEntityId.eSCGameEntityIdFatWaiter)
			{
				return SCDefaults.SC_WAITER_DEFAULT_POS1;
			}
			if (inEntityID == (uint)SCGameEntityId.eSCGameEntityIdGardenWaiter)
			{
				return SCDefaults.SC_WAITER_GR_DEFAULT_POS;
			}
			if (inEntityID == (uint)SCGameEntityId.eSCGameEntityIdThirdWaiter)
			{
				return SCDefaults.SC_WAITER_3_DEFAULT_POS1;
			}
			return SCDefaults.SC_WAITER_DEFAULT_POS;
		}

		/// <summary>Spawns the waiter of entity inEntityID (0: the default waiter) unless one is there.</summary>
		public void SpawnNewWaiter(uint inEntityID)
		{
			uint entityID = (inEntityID > 0) ? inEntityID : (uint)SCGameEntityId.eSCGameEntityIdDefaultWaiter;
			if (SCGameObjectManager.Instance.GetGameObjectsOfEntityId(entityID).Count > 0)
			{
				return;
			}
			SCCharacterEntity entity = GetStaffEntity(entityID, SCCharacterRole.Waiter);
			if (entity != null)
			{
				SpawnStaff(entity, GetWaiterPosition(entityID), id => new SCWaiterState(id));
			}
		}

		public void AddToTablesToAttend(uint inTableID)
		{
			if (!mTablesToAttend.Contains(inTableID))
			{
				mTablesToAttend.Add(inTableID);
			}
		}

		public void AddToTablesToServe(uint inTableID)
		{
			if (!mTablesToServe.Contains(inTableID))
			{
				mTablesToServe.Add(inTableID);
			}
		}

		public void AddToTablesToClean(uint inTableID)
		{
			if (!mTablesToClean.Contains(inTableID))
			{
				mTablesToClean.Add(inTableID);
			}
		}

		/// <summary>A waiter with nothing to do, or 0. Every waiter serves every order wheel.</summary>
		public uint GetFreeWaiterID(SCApplianceSubTypes inOrderWheelType)
		{
			return GetFreeWaiter();
		}

		private uint GetFreeWaiter()
		{
			foreach (uint waiterID in mStaff)
			{
				if (IsIdle(waiterID))
				{
					return waiterID;
				}
			}
			return 0;
		}

		public void UpdateTablesToAttend()
		{
			mStaff.RemoveAll(id => GetCharacter(id) == null);
			for (int i = mTablesToClean.Count - 1; i >= 0; i--)
			{
				if (SCCleanerManager.Instance.SendFreeCleanerToTable(mTablesToClean[i]))
				{
					mTablesToClean.RemoveAt(i);
				}
			}
			uint waiterID = GetFreeWaiter();
			if (waiterID == 0)
			{
				return;
			}
			if (mTablesToServe.Count > 0)
			{
				uint tableID = TakeFirst(mTablesToServe);
				if (SendToTable(waiterID, tableID))
				{
					GetState(waiterID).QueueTask(new SCServeTableTask(waiterID, tableID));
				}
			}
			else if (mTablesToAttend.Count > 0)
			{
				uint tableID = TakeFirst(mTablesToAttend);
				// A table queued again whose order is already taken needs no waiter.
				if (!SCOrderManager.Instance.GetPendingOrders(SCApplianceSubTypes.eSCApplianceOrderWheel).Exists(inOrder => inOrder.GetAreaID() == tableID) && SendToTable(waiterID, tableID))
				{
					GetState(waiterID).QueueTask(new SCStaffActionTask(() => TakeOrderOfTable(tableID)));
					// The order is taken to the order wheel.
					List<SCGameObject> orderWheels = SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeAppliance, (uint)SCApplianceSubTypes.eSCApplianceOrderWheel, false);
					if (orderWheels.Count > 0 && SendToTile(waiterID, orderWheels[0].GetTilePosition()))
					{
						GetState(waiterID).QueueTask(new SCStaffActionTask(SCTutorialManager.Instance().GetTutorialHandler().WaiterReachedOrderWheelCallback));
					}
				}
			}
			else if (mTablesToClean.Count > 0)
			{
				uint tableID = TakeFirst(mTablesToClean);
				if (SendToTable(waiterID, tableID))
				{
					GetState(waiterID).QueueTask(new SCStaffActionTask(() => CleanTable(tableID)));
				}
			}
		}

		private static uint TakeFirst(List<uint> inTables)
		{
			uint tableID = inTables[0];
			inTables.RemoveAt(0);
			return tableID;
		}

		private static bool SendToTable(uint inStaffID, uint inTableID)
		{
			SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);
			return table != null && SendToTile(inStaffID, table.GetTilePosition());
		}

		/// <summary>The table's order joins the pending orders (the order wheel shows it) and its guests wait for their food.</summary>
		private static void TakeOrderOfTable(uint inTableID)
		{
			SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);
			if (table != null && table.GetTableOrder() == null)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().CreateOrderForTable(inTableID);
				foreach (uint customerID in table.GetCustomersInArea())
				{
					SCMessageDispatcher.Instance().DispatchMessage(SCMessagesID.eSCMessageOrderReceived, inTableID, customerID, 0.0, null);
				}
			}
		}

		/// <summary>The dirty dishes leave the table.</summary>
		public static void CleanTable(uint inTableID)
		{
			SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);
			if (table != null)
			{
				table.SetContainsUncleanDishes(false);
				table.ShowPlatesOnTable(false);
			}
		}

		/// <summary>Orders on their way to a table go back to the pending orders, so a save keeps them.</summary>
		public void SavePendingOrdersWithAllTheWaiters()
		{
			foreach (uint tableID in mTablesToServe)
			{
				SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(tableID);
				SCOrder order = (table != null) ? table.GetTableOrder() as SCOrder : null;
				if (order != null)
				{
					SCOrderManager.Instance.AddOrderToPendingWithWaiterList(order);
				}
			}
		}
	}
}
