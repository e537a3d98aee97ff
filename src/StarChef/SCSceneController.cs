namespace StarChef
{
	/// <summary>
	/// Show priorities of queued dialogs (SCDialogManager.SetupAndShowDialog's inShowPriority).
	/// </summary>
	public static class SCSceneController
	{
		public const int SC_SCENE_TAG_2 = 2;
	}
}
