namespace StarChef
{
	public static class SCActionButtonTags
	{
		public const int kSCActionButtonRecipeCookBackTagConstant = 2800100;
	}
}
