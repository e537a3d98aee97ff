namespace StarChef
{
	public enum EventTags
	{
		BYPASSREASON_CATERING = 0,
		BYPASSWITHCANCEL_NOCANCEL = 1
	}
}
