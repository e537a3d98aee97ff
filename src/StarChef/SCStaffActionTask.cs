using System;

namespace StarChef
{
	/// <summary>
	/// A staff task that does one thing once the walks queued before it are done (take the order
	/// of a table, clean a table) and completes.
	/// </summary>
	public class SCStaffActionTask : SCTask
	{
		private Action mAction;

		public SCStaffActionTask(Action inAction)
		{
			mAction = inAction;
		}

		public override void Activate()
		{
			mAction();
			SetStatus(SCTaskStatus.eTaskCompleted);
		}

		public override SCTaskStatus Execute(float inDelta)
		{
			ActivateIfInactive();
			return GetStatus();
		}
	}
}
