namespace StarChef
{
	public enum SC_BOTTOM_MENU_TOP_ICON_TAGS
	{
		SC_STORE_CLOSE_STATE_OFF_MESSAGE_LABEL = (int)UserInterfaceSceneTags.eStoreStateOffTagText
	}
}
