namespace StarChef
{
	/// <summary>
	/// State machine of the caterer standing at the catering truck.
	/// </summary>
	public class SCCatererState : SCState
	{
		protected int mCatererID;

		public SCCatererState(int inCatererID)
		{
			mCatererID = inCatererID;
		}

		public override void Exit()
		{
		}
	}
}
