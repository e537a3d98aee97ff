namespace StarChef
{
	/// <summary>
	/// A dialog's own handler that SCDialogScene calls in place of its default one.
	/// </summary>
	public delegate bool CanCloseDialogOverride();
}
