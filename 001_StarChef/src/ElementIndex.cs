namespace StarChef
{
	/// <summary>
	/// Values passed on and compared by SCUserInterfaceScene.16.cs.
	/// </summary>
	public enum ElementIndex
	{
		ELE_VALUE_1 = 1
	}
}
