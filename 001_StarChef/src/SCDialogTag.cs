namespace StarChef
{
	public enum SCDialogTag
	{
		TAG_LIKE_CHEF_DIALOG = 3400100
	}
}
