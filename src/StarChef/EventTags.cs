namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCCateringOrderScene.cs.
	/// </summary>
	public enum EventTags
	{
		BYPASSWITHCANCEL_NOCANCEL = 0,
		BYPASSREASON_CATERING = 11
	}
}
