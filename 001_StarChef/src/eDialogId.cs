namespace StarChef
{
	public enum eDialogId
	{
		SC_DIALOG_ENTITY_COLLECTION = 60010
	}
}
