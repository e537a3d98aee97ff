namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCUserInterfaceScene.CateringDialogsAndCurrencyAnimations.cs.
	/// </summary>
	public enum ElementIndex
	{
		ELE_VALUE_1 = 1
	}
}
