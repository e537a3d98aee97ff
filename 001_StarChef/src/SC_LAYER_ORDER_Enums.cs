namespace StarChef
{
	public enum SC_LAYER_ORDER_Enums
	{
		DIALOG = 75,
		POPUP = 77
	}
}
