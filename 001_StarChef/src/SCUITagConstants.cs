namespace StarChef
{
	public enum SCUITagConstants
	{
		kSCOrderWheelDialogTagConstant = 5300100,
		kSCRecipeCookDialogTagConstant = 5300200
	}
}
