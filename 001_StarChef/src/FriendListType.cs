namespace StarChef
{
	/// <summary>
	/// Chef circle tabs passed to ShowChefCircleScene; the chef circle list is its default tab, 1.
	/// </summary>
	public static class FriendListType
	{
		public const int CHEFCIRCLE = 1;
	}
}
