namespace StarChef
{
	/// <summary>
	/// Help request types of the social events (SCEventManager.SendSocialRequestForHelpEvent).
	/// </summary>
	public static class SocialScene
	{
		public enum EventSpecialRules
		{
			eSocialSceneEventTypeCatering = 3
		}
	}
}
