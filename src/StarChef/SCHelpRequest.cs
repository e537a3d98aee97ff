namespace StarChef
{
	/// <summary>
	/// A request for a friend's help with one slot of a game object (a cooking slot, a crop, a
	/// catering container): what is asked, when, its state, and the friend who served it. The
	/// mongo id is the server's id for it, empty until the server has sent one.
	/// </summary>
	public class SCHelpRequest
	{
		public uint mGameObjectId;
		public int mSlotId;
		public int mRecipeId;
		public SCHelpRequestType mRequestType = SCHelpRequestType.eSCHelpRequestTypeNone;
		public SCHelpRequestState mRequestState = SCHelpRequestState.eSCHelpRequestStateEmpty;
		public double mRequestedTime;
		public string mMongoId = string.Empty;
		public string mServedFriendId = string.Empty;
		public string mServedFriendName = string.Empty;
		public int mLvl;
		public int mStar;
	}
}
