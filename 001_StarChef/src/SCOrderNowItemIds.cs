namespace StarChef
{
	public enum SCOrderNowItemIds
	{
		eOrderNowItemNone = 0
	}
}
