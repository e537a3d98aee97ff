namespace StarChef
{
	/// <summary>
	/// The cleaners: one for each cleaner item placed in the kitchen, standing at it. A free
	/// cleaner takes the dirty tables the waiters would otherwise clean.
	/// </summary>
	public class SCCleanerManager : SCStaffManager
	{
		private static SCCleanerManager _instance;

		public static SCCleanerManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCCleanerManager();
				}
				return _instance;
			}
		}

		public void DeleteInstance()
		{
			_instance = null;
		}

		private static System.Collections.Generic.List<SCGameObject> GetCleanerItems()
		{
			return SCGameObjectManager.Instance.GetGameObjectsOfEntitySubType(SCGameEntityTypes.eSCGameEntityTypeFarmItems, (uint)SCFarmItemSubTypes.eSCFarmItemTypeCleaner, false);
		}

		public void CheckAndSpawnCleaners()
		{
			mStaff.RemoveAll(id => GetCharacter(id) == null);
			System.Collections.Generic.List<SCGameObject> items = GetCleanerItems();
			SCCharacterEntity entity = GetStaffEntity(0, SCCharacterRole.Cleaner);
			for (int i = mStaff.Count; i < items.Count && entity != null; i++)
			{
				SpawnStaff(entity, items[i].GetTilePosition(), id => new SCCleanerState(id));
			}
		}

		/// <summary>Idle cleaners go back to their items, which may have moved.</summary>
		public void RePositionCleaners()
		{
			CheckAndSpawnCleaners();
			System.Collections.Generic.List<SCGameObject> items = GetCleanerItems();
			for (int i = 0; i < mStaff.Count && i < items.Count; i++)
			{
				if (IsIdle(mStaff[i]))
				{
					SendToTile(mStaff[i], items[i].GetTilePosition());
				}
			}
		}

		/// <summary>Sends a free cleaner to clean the table; false when none is free.</summary>
		public bool SendFreeCleanerToTable(uint inTableID)
		{
			SCGameObject table = SCGameObjectManager.Instance.GetGameObjectFromId(inTableID);
			foreach (uint cleanerID in mStaff)
			{
				if (table != null && IsIdle(cleanerID) && SendToTile(cleanerID, table.GetTilePosition()))
				{
					GetState(cleanerID).QueueTask(new SCStaffActionTask(() => SCWaiterManager.CleanTable(inTableID)));
					return true;
				}
			}
			return false;
		}
	}
}
