namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCUserInterfaceScene.OffersAndCreditDialogs.cs.
	/// </summary>
	public enum SC_PANELS_TYPE_Enums
	{
		STORE_FREEGOODIES = 0
	}
}
