namespace StarChef
{
	/// <summary>
	/// The kinds of message box, used as the alert dialog's tag.
	/// </summary>
	public class CMessageBoxDialog
	{
		public enum DIALOG_TYPE
		{
			OK = 1,
			OKCANCEL = 2
		}
	}
}
