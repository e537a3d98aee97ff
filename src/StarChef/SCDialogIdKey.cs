namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCAdManager.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SCDialogIdKey
	{
		public const int recipe_inventory_dialog = 3200100;
		public const int store_dialog = 3200200;
	}
}
