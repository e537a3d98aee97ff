namespace StarChef
{
	public enum ElementIndex
	{
		ELE_VALUE_1 = 1
	}
}
