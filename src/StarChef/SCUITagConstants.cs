namespace StarChef
{
	/// <summary>
	/// Tags read by SCCookingStationObject.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCUITagConstants
	{
		kSCRecipeCookDialogTagConstant = (int)UserInterfaceSceneTags.eApplianceCookScene,
		kSCOrderWheelDialogTagConstant = (int)UserInterfaceSceneTags.eOrderView
	}
}
