namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCUserInterfaceScene.10.cs.
	/// </summary>
	public enum SC_PANELS_TYPE_Enums
	{
		STORE_FREEGOODIES = 0
	}
}
