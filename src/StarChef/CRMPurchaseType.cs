namespace StarChef
{
	/// <summary>
	/// Purchase categories of the floor items for SCEventManager.SendSimplePurchaseEvent, numbered as its switch: backyard decor is 9, restaurant floor decor is 6.
	/// </summary>
	public static class CRMPurchaseType
	{
		public const int BACKYARD_FLOOR = 9;
		public const int FLOOR_LIBRARY = 6;
	}
}
