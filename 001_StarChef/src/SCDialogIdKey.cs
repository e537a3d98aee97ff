namespace StarChef
{
	public static class SCDialogIdKey
	{
		public const int recipe_inventory_dialog = 3200100;
		public const int store_dialog = 3200200;
	}
}
