namespace StarChef
{
	/// <summary>
	/// Numbers of analytics event attributes.
	/// </summary>
	public static class SCEvents
	{
		/// <summary>
		/// Where a Facebook login started, as SCEventManager.SendFacebookLoginEvents numbers it:
		/// 1 the chef's circle, 2 a login dialog.
		/// </summary>
		public enum EvtFacebookLoginSource
		{
			eSCFacebookLoginSourceLoginPage = 2,
		}
	}
}
