namespace StarChef
{
	/// <summary>
	/// State machine of one cleaner: idle while it has no task, walking while it goes to a table,
	/// cleaning once there.
	/// </summary>
	public class SCCleanerState : SCState
	{
		protected uint mCleanerID;

		public SCCleanerState(uint inCleanerID)
		{
			mCleanerID = inCleanerID;
		}

		public override void Exit()
		{
		}

		public SCCleanerStateTypes GetPresentState()
		{
			int taskCount = GetTaskCount();
			if (taskCount == 0)
			{
				return SCCleanerStateTypes.eSCCleanerStateIdle;
			}
			return (taskCount > 1) ? SCCleanerStateTypes.eSCCleanerStateWalking : SCCleanerStateTypes.eSCCleanerStateCleaning;
		}
	}
}
