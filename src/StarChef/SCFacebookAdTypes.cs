namespace StarChef
{
	/// <summary>
	/// Facebook ad formats, as sent with ad interaction events.
	/// </summary>
	public static class SCFacebookAdTypes
	{
		public const int eSCFacebookAdNativeType = 1;
	}
}
