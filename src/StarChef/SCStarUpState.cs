namespace StarChef
{
	/// <summary>
	/// Counts kept when a star-up goal starts, so that the goal measures what the player did
	/// since: friends added, chefs hired, decorations and tables installed, plots unlocked.
	/// </summary>
	public class SCStarUpState
	{
		public int mAddedFriendCount;
		public int mHiredCheffCount;
		public int mInstalledFarmDecoCount;
		public int mInstalledGardenDecoCount;
		public int mInstalledKitcDecoCount;
		public int mInstalledRestDecoCount;
		public int mInstalledTableCount;
		public int mUnlockedTerrainPlotsCount;
	}
}
