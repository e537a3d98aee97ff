namespace StarChef
{
	public enum SC_PANELS_TYPE_Enums
	{
		STORE_FREEGOODIES = 0
	}
}
