namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCUserInterfaceScene.4.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SC_RENDER_LAYERS
	{
		public const string eSC_RENDER_LAYER_BOTTOM_MENU = "BottomMenu";
		public const string eSC_RENDER_LAYER_TOP_MENU = "TopMenu";
		public const string eSC_RENDER_LAYER_UI_STORE_SCENE = "StoreScenes";
	}
}
