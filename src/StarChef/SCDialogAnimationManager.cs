namespace StarChef
{
	/// <summary>
	/// How dialogs animate in and out. SCDialogManager.SetupAndShowDialog animates a dialog whose
	/// load parameter has bit 1 set, so every pattern is odd.
	/// </summary>
	public static class SCDialogAnimationManager
	{
		public enum eSCDialogAnimationPattern
		{
			eFadeOut = 1,
			eDepthOut = 3,
			eSlideLeft = 5
		}
	}
}
