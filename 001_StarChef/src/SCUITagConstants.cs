namespace StarChef
{
	public enum SCUITagConstants
	{
		kSCOrderWheelDialogTagConstant = 2510010,
		kSCRecipeCookDialogTagConstant = 2510020
	}
}
