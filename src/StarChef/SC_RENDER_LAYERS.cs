namespace StarChef
{
	/// <summary>
	/// Sorting layer names that SCUserInterfaceScene.AdsAndUIBuild.cs puts its menus on.
	/// </summary>
	public static class SC_RENDER_LAYERS
	{
		public const string eSC_RENDER_LAYER_BOTTOM_MENU = "BottomMenu";
		public const string eSC_RENDER_LAYER_TOP_MENU = "TopMenu";
		public const string eSC_RENDER_LAYER_UI_STORE_SCENE = "StoreScenes";
	}
}
