using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The seasonal special event (goals of the spl_evnt_goal bundle) and the player's progress
	/// in it.
	/// </summary>
	public class SCSpecialEventGoalManager : SCGoalEventManager
	{
		private static SCSpecialEventGoalManager _instance;

		public static SCSpecialEventGoalManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SCSpecialEventGoalManager();
				}
				return _instance;
			}
		}

		SCSpecialEventGoalManager() : base(SCSpecialEventGoalConfigManager.Instance, "spl_evnt_goal")
		{
		}

		public int GetSpecialEventGoalId()
		{
			return GetCurrentEventId();
		}

		public void GenerateSpecialEventGoalDetails(int inEventId)
		{
			GenerateGoalDetails(inEventId);
		}

		public void RemoveSpecialEventGoalDetailsForId(int inEventId)
		{
			RemoveGoalDetailsForId(inEventId);
		}

		public int GetDecorIdForEventId(int inEventId)
		{
			return mConfig.GetDecorRewardIdForEvent(inEventId);
		}

		public void SaveSpecialEventGoalDetailsToJSONWriter(Dictionary<string, object> inWriter, bool inOnlyUpdated, double inToken)
		{
			SaveGoalDetailsToJSONWriter(inWriter, inOnlyUpdated, inToken);
		}

		public void LoadSavedSpecialEventGoalDetails(Dictionary<string, object> inJson)
		{
			LoadSavedGoalDetails(inJson);
		}
	}
}
