namespace StarChef
{
	/// <summary>
	/// State machine of one waiter: it runs the walks and services SCWaiterManager queues for it.
	/// </summary>
	public class SCWaiterState : SCState
	{
		protected uint mWaiterID;

		public SCWaiterState(uint inWaiterID)
		{
			mWaiterID = inWaiterID;
		}

		public override void Exit()
		{
		}
	}
}
