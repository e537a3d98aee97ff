namespace StarChef
{
	/// <summary>
	/// The player's state (an SCFBRewardState number) for one Facebook reward offer.
	/// </summary>
	public class SCUserFBRewardInfo
	{
		public const int FBREWARDSTATEENUM_CLAIMED = (int)SCFBRewardState.eSCFBRewardStateClaimed;

		protected int mState = (int)SCFBRewardState.eSCFBRewardStateNone;

		public int GetState() { return mState; }
		public void SetState(int inState) { mState = inState; }
	}
}
