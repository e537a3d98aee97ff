namespace StarChef
{
	/// <summary>
	/// Tags and constants read by SCCookingStationObject.cs.
	/// A tag that names an element of a screen's own tag enum takes that enum's number; the
	/// others have numbers of their own, unique in this class.
	/// </summary>
	public static class SCActionButtonTags
	{
		public const int kSCActionButtonRecipeCookBackTagConstant = 2800100;
	}
}
