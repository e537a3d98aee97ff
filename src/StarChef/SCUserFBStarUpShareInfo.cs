namespace StarChef
{
	/// <summary>
	/// The player's last star up share on Facebook: the star rating and level it was for, and
	/// whether it was posted.
	/// </summary>
	public class SCUserFBStarUpShareInfo
	{
		protected int mStar;
		protected int mLevel;
		protected bool mIsPosted;

		public void SetStar(int inStar) { mStar = inStar; }
		public void SetLevel(int inLevel) { mLevel = inLevel; }
		public void SetPosted(bool inPosted) { mIsPosted = inPosted; }
	}
}
