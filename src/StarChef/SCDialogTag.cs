namespace StarChef
{
	/// <summary>
	/// Tags read by SCGameCenterManager.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCDialogTag
	{
		TAG_LIKE_CHEF_DIALOG = (int)UserInterfaceSceneTags.eRestaurantLikeDialog
	}
}
