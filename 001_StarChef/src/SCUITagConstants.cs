namespace StarChef
{
	/// <summary>
	/// Tags read by SCCookingStationObject.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public enum SCUITagConstants
	{
		kSCOrderWheelDialogTagConstant = 5300100,
		kSCRecipeCookDialogTagConstant = 5300200
	}
}
