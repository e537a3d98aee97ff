namespace StarChef
{
	/// <summary>
	/// The tag under which dialogs of the UI scene show (SCDialogManager.ShowEntityCollectionDialog's default).
	/// </summary>
	public static class SCSceneManager
	{
		public const int UI_SCENE_ID = 30008;
	}
}
