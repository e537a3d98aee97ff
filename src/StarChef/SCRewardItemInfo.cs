namespace StarChef
{
	/// <summary>
	/// A reward item (mystery reward item) that also carries the state of its handing out, such
	/// as a fortune hut chest going from generated to selected to credited.
	/// </summary>
	public class SCRewardItemInfo : SCMysteryRewardItemInfo
	{
		protected int mState;

		public int GetState()
		{
			return mState;
		}

		public void SetState(int inState)
		{
			mState = inState;
		}

		/// <summary>
		/// Copies the item's fields, and its state when it has one.
		/// </summary>
		public override void LoadFromInfo(SCMysteryRewardItemInfo inInfo)
		{
			base.LoadFromInfo(inInfo);
			SCRewardItemInfo aInfo = inInfo as SCRewardItemInfo;
			if (aInfo != null)
			{
				mState = aInfo.GetState();
			}
		}
	}
}
