namespace StarChef
{
	public static class SCDialogIdKey
	{
		public const int recipe_inventory_dialog = 2220010;
		public const int store_dialog = 2220020;
	}
}
